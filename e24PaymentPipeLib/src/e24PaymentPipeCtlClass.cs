/*
 * Wraps a COM payment component for managed callers. Calls on e24PaymentPipeCtlClass run its two
 * transaction methods in the component and return a short result. The component's StatusMessage
 * events arrive through e24PaymentPipeEvents, and the sink helper relays them to a managed
 * delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace e24PaymentPipeLib
{
	[ComImport, Guid("78EEF9ED-38E9-11D5-9B13-00E0B8184571"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface Ie24PaymentPipeCtl
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		short PerformTransaction();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		short PerformInitTransaction();
	}

	[TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, ComSourceInterfaces("e24PaymentPipeLib.e24PaymentPipeEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("78EEF9EE-38E9-11D5-9B13-00E0B8184571")]
	public class e24PaymentPipeCtlClass : Ie24PaymentPipeCtl, e24PaymentPipeCtl, e24PaymentPipeEvents_Event
	{
		/// <summary>
		/// DispIds 1 and 21 match those on Ie24PaymentPipeCtl, so dispatch calls through either
		/// type reach the same members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern short PerformTransaction();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern short PerformInitTransaction();
	}

	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("78EEF9EF-38E9-11D5-9B13-00E0B8184571")]
	public interface e24PaymentPipeEvents
	{
		/// <summary>
		/// PreserveSig keeps the signature as declared, with no HRESULT turned into an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void StatusMessage([MarshalAs(UnmanagedType.BStr)] ref string Msg);
	}

	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class e24PaymentPipeEvents_SinkHelper : e24PaymentPipeEvents
	{
		public e24PaymentPipeEvents_StatusMessageEventHandler m_StatusMessageDelegate;

		public int m_dwCookie;

		/// <summary>
		/// The string is passed by reference, so any change the handler makes reaches the caller;
		/// with no delegate set, the event is ignored.
		/// </summary>
		public void StatusMessage([MarshalAs(UnmanagedType.BStr)] ref string a)
		{
			if (this.m_StatusMessageDelegate != null)
			{
				this.m_StatusMessageDelegate(ref a);
				return;
			}
		}

		internal e24PaymentPipeEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_StatusMessageDelegate = null;
		}
	}

	[ComVisible(false)]
	public delegate void e24PaymentPipeEvents_StatusMessageEventHandler([MarshalAs(UnmanagedType.BStr)] ref string Msg);
}

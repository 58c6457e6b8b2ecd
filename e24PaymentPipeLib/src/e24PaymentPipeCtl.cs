using System.Runtime.InteropServices;

namespace e24PaymentPipeLib
{
	/// <summary>
	/// The coclass interface: what <c>new e24PaymentPipeCtl()</c> creates is an e24PaymentPipeCtlClass.
	/// </summary>
	[ComImport, Guid("78EEF9ED-38E9-11D5-9B13-00E0B8184571"), CoClass(typeof(e24PaymentPipeCtlClass))]
	public interface e24PaymentPipeCtl : Ie24PaymentPipeCtl, e24PaymentPipeEvents_Event
	{
	}
}

/*
 * Defines a public driver class in the oracle.jdbc package that extends
 * oracle.jdbc.driver.OracleDriver and also implements java.sql.Driver. Before the class is used,
 * its static constructor runs the base class's static initialization. The getParentLogger
 * implementation always throws AbstractMethodError, so callers asking for a parent logger get an
 * error instead of a Logger.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.sql;
using java.util;
using java.util.logging;
using oracle.jdbc.driver;
using EditorBrowsable = System.ComponentModel.EditorBrowsableAttribute;
using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;
using ExcludeFromCodeCoverage = System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;
using Serializable = System.SerializableAttribute;

namespace oracle.jdbc
{
	public class OracleDriver : driver.OracleDriver, Driver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public new static void initializeClass()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(264)]
		public OracleDriver()
			: base()
		{
		}

		[HideFromJava]
		static OracleDriver()
		{
			// Runs the base class's static setup first, so any state it prepares is ready before
			// an instance of this subclass is created.
			oracle.jdbc.driver.OracleDriver.__clinit();
		}

		[HideFromJava]
		Logger Driver.getParentLogger()
		{
			throw new AbstractMethodError("oracle.jdbc.OracleDriver.getParentLogger()Ljava.util.logging.Logger;");
		}
	}
}

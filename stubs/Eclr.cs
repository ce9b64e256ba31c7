// Stand-in for the PLC runtime's class library, which no registry serves: only the members that
// src/ and the start use. IoDevices stands in for the devices on the fieldbus.
using System;
using System.Collections.Generic;

namespace Eclr
{
	public class Native : Attribute
	{
	}

	public abstract class DcgNonGeneric
	{
		public abstract bool Prolog (Object o);
		public abstract void Change (Object o);
		public abstract void Epilog (Object o);
	}

	public static class IoDevices
	{
		// Each device's data records by device ID and record INDEX.
		public static readonly Dictionary<(UInt32, Int16), byte[]> Records = new ();
	}
}

namespace System.Iec61131Lib
{
	public class FUNCTION_BLOCK : Attribute
	{
	}

	public class VAR_INPUT : Attribute
	{
		public VAR_INPUT (String type)
		{
		}
	}

	public class VAR_OUTPUT : Attribute
	{
		public VAR_OUTPUT (String type)
		{
		}
	}

	public class VAR_IN_OUT : Attribute
	{
		public VAR_IN_OUT (String type)
		{
		}
	}

	public unsafe struct Any
	{
		public UInt32 nLength;
		public UIntPtr pRuntimeTypeHandle;
		public void* pValue;
	}
}

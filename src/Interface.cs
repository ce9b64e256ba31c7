using System;
using Eclr;
using System.Iec61131Lib;

namespace RenbeTo
{
	 	[FUNCTION_BLOCK]
	 	public class RDREC: DcgNonGeneric
	 	{
			[VAR_INPUT ("BOOL")] public bool REQ;
			[VAR_INPUT ("DWORD")] public uint ID;
			[VAR_INPUT ("INT")] public short INDEX;
			[VAR_INPUT ("INT")] public short MLEN;
			[VAR_IN_OUT ("ANY")] public Any RECORD;
			[VAR_OUTPUT("BOOL")] public bool VALID;
			[VAR_OUTPUT ("BOOL")] public bool BUSY;
			[VAR_OUTPUT ("BOOL")] public bool ERROR;
			[VAR_OUTPUT ("DWORD")] public uint STATUS;
			[VAR_OUTPUT ("INT")] public short LEN;

			private C_RdRec CRdRec;


			public RDREC ()
			{
				// All results start cleared, so VALID, BUSY and ERROR read false and STATUS and
				// LEN read zero until the first Process.
				CRdRec = new C_RdRec ();
				CRdRec.Valid = false;
				CRdRec.Busy = false;
				CRdRec.Error = false;
				CRdRec.Status = 0;
				CRdRec.Len = 0;
			}

			public void __Init ()
			{
			}

			/// <summary>
			/// Inputs are copied into CRdRec before Process runs, and outputs are read back only
			/// after it, so each cycle reports the result of that cycle's own call.
			/// </summary>
			public unsafe void __Process ()
			{
				CRdRec.Req = REQ;
				CRdRec.Id = ID;
				CRdRec.Index = INDEX;
				CRdRec.Mlen = MLEN;
				// The RECORD length, type handle and value pointer are handed over again on every
				// cycle, so Process always works on the record currently bound to this call.
				CRdRec.RecordTypLen = RECORD.nLength;
				CRdRec.RecordTypPtr = RECORD.pRuntimeTypeHandle;
				CRdRec.pRecord = RECORD.pValue;
				CRdRec.Process ();
				VALID = CRdRec.Valid;
				BUSY = CRdRec.Busy;
				ERROR = CRdRec.Error;
				STATUS = CRdRec.Status;
				LEN = CRdRec.Len;

			}
			
			
			public override bool Prolog (Object o)
			{
				return CRdRec.Prolog (o);
			}
			
			
			public override void Change (Object o)
			{
				CRdRec.Change (o);
			
			}
			
	
			public override void Epilog (Object o)
			{
				CRdRec.Epilog (o);
			}
	 	}

	 [Native]
	 public class C_RdRec
	 {
		 public unsafe void* pRecord;
		 public UIntPtr RecordTypPtr;
		 public UInt32 RecordTypLen;
		 public UInt32 Id;
		 public UInt32 Status;
		 public Int16 Index;
		 public Int16 Mlen;
		 public Int16 Len;
		 public bool Req;
		 public bool Valid;
		 public bool Busy;
		 public bool Error;

		 public C_RdRec ()
		 {
		 }

		 ~C_RdRec ()
		 {
		 }

		 public unsafe void Process ()
		 {
		 	// The devices' stand-in answers within the call, so Busy stays false.
		 	Busy = false;
		 	Valid = false;
		 	Error = false;
		 	if (!Req)
		 		return;
		 	if (IoDevices.Records.TryGetValue ((Id, Index), out byte[] data))
		 	{
		 		Len = (Int16) Math.Min (data.Length, Math.Min (Mlen, RecordTypLen));
		 		data.AsSpan (0, Len).CopyTo (new Span<byte> (pRecord, Len));
		 		Status = 0;
		 		Valid = true;
		 	}
		 	else
		 	{
		 		Len = 0;
		 		Status = 0xDE80B000;
		 		Error = true;
		 	}
		 }


		 public bool Prolog (Object o)
		 {
		 	return true;
		 }


		 public void Change (Object o)
		 {
		 }

		 public void Epilog (Object o)
		 {
		 }
	 }

}

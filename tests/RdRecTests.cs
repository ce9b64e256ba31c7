using System;
using Eclr;
using System.Iec61131Lib;
using Xunit;

namespace RenbeTo
{
	public class RdRecTests
	{
		[Fact]
		public unsafe void ReadsTheRecordCutAtMlenAndRecordSizeAndReportsAMissingIndex ()
		{
			IoDevices.Records[(7, 1)] = new byte[] { 1, 2, 3, 4, 5 };
			RDREC block = new RDREC ();
			block.Prolog (null);
			block.__Init ();
			byte[] buffer = new byte[4];
			fixed (byte* p = buffer)
			{
				block.RECORD = new Any { nLength = (UInt32) buffer.Length, pValue = p };
				block.REQ = true;
				block.ID = 7;
				block.INDEX = 1;
				block.MLEN = 2;
				block.__Process ();
				Assert.True (block.VALID);
				Assert.Equal (2, block.LEN);
				Assert.Equal (new byte[] { 1, 2, 0, 0 }, buffer);
				// MLEN 10 exceeds the 4-byte RECORD, so LEN is cut at 4 although the stored record
				// has 5 bytes.
				block.MLEN = 10;
				block.__Process ();
				Assert.Equal (4, block.LEN);
				Assert.Equal (new byte[] { 1, 2, 3, 4 }, buffer);
				block.INDEX = 3;
				block.__Process ();
				Assert.True (block.ERROR);
				Assert.False (block.VALID);
				Assert.Equal (0xDE80B000, block.STATUS);
				// Dropping REQ clears the ERROR left by the missing index.
				block.REQ = false;
				block.__Process ();
				Assert.False (block.ERROR);
			}
		}
	}
}

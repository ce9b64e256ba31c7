using System;
using Eclr;
using System.Iec61131Lib;

namespace RenbeTo
{
	// Does the PLC runtime's part for one cycle: args are ID INDEX MLEN, stdin lines ID INDEX HEXBYTES.
	public class Host
	{
		public static unsafe void Main (String[] args)
		{
			String line;
			while ((line = Console.ReadLine ()) != null)
			{
				String[] f = line.Split (' ');
				// Records are loaded, keyed by ID and INDEX, before the block runs once.
				IoDevices.Records[(UInt32.Parse (f[0]), Int16.Parse (f[1]))] = Convert.FromHexString (f[2]);
			}
			RDREC block = new RDREC ();
			block.Prolog (null);
			block.__Init ();
			block.REQ = true;
			block.ID = UInt32.Parse (args[0]);
			block.INDEX = Int16.Parse (args[1]);
			block.MLEN = Int16.Parse (args[2]);
			byte[] buffer = new byte[64];
			// pValue is valid only while the buffer is pinned, so __Process must run inside this
			// block.
			fixed (byte* p = buffer)
			{
				block.RECORD = new Any { nLength = (UInt32) buffer.Length, pValue = p };
				block.__Process ();
			}
			block.Epilog (null);
			Console.WriteLine ("VALID={0} BUSY={1} ERROR={2} STATUS=16#{3:X8} LEN={4} RECORD={5}", block.VALID, block.BUSY, block.ERROR, block.STATUS, block.LEN, Convert.ToHexString (buffer, 0, block.LEN));
		}
	}
}

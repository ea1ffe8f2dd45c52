// Stands in for part of the unit SBConstants that the repo lacks: the byte-array constant the code
// writes as a string of byte-sized chars.
namespace SBConstants
{
	internal class TByteArrayConst
	{
		private readonly byte[] FBytes;

		private TByteArrayConst(byte[] Bytes) { FBytes = Bytes; }

		public static implicit operator TByteArrayConst(string S)
		{
			var b = new byte[S.Length];
			for (int i = 0; i < S.Length; i++)
				b[i] = (byte)S[i];
			return new TByteArrayConst(b);
		}

		public static explicit operator TByteArrayConst(char C) => new TByteArrayConst(new[] { (byte)C });

		public static explicit operator byte[](TByteArrayConst C) => C == null ? null : (byte[])C.FBytes.Clone();
	}
}

// Stands in for the unit SBChSConvBase, which the repo lacks: the charset base classes that the
// cs* and SBChSCJK units derive from, with only the members they call. A charset converts through
// the System.Text.Encoding that its aliases name (an encoding name or a code page number).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SBChSConvBase
{
	internal partial class __Global
	{
		public static void RegisterCharset(TPlCharset.MetaClass a1) { } // no SB unit looks a registered charset up
	}

	// The bytes a charset writes, and the stream reader that can give one byte back.
	internal class TPlBuffer
	{
		public readonly MemoryStream Output = new MemoryStream();
		int FLast = -1;
		bool FReturned;
		public void Put(byte[] a1, int a2, int a3) => Output.Write(a1, a2, a3);
		public byte GetByte(Stream a1, ref bool a2)
		{
			if (FReturned) FReturned = false; else FLast = a1.ReadByte();
			a2 = FLast >= 0;
			return a2 ? (byte)FLast : (byte)0;
		}
		public void ReturnByte() => FReturned = true;
	}

	internal class TPlCharset
	{
		protected internal TPlBuffer Buffer = new TPlBuffer();
		Encoding FEncoding;
		public TPlCharset() { }
		public TPlCharset(int Shift) { }
		public TPlCharset(bool NoInit) { }
		protected internal virtual string GetAliases() => "";
		public virtual string GetCategory() => "";
		public virtual string GetDescription() => "";
		public virtual MetaClass GetMetaClass() => MetaClass.fInstance;

		protected Encoding Encoding
		{
			get
			{
				if (FEncoding == null)
					foreach (var a in GetAliases().Split(','))
						try
						{
							FEncoding = int.TryParse(a, out var cp) ? Encoding.GetEncoding(cp, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback)
								: Encoding.GetEncoding(a, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
							break;
						}
						catch (ArgumentException) { }
						catch (NotSupportedException) { }
				return FEncoding;
			}
		}

		public virtual bool CanConvert(uint Char)
		{
			try { Encoding.GetBytes(char.ConvertFromUtf32((int)Char)); return true; }
			catch (EncoderFallbackException) { return false; }
		}

		public virtual int ConvertFromUCS(uint Char)
		{
			var b = Encoding.GetBytes(char.ConvertFromUtf32((int)Char));
			Buffer.Put(b, 0, b.Length);
			return b.Length;
		}

		public virtual int ConvertBufferToUCS(byte[] Buffer, int Offset, int Count, bool IsLastChunk, out uint Char)
		{
			for (int n = 1; n <= Math.Min(Count, 4); n++)
				try { Char = (uint)char.ConvertToUtf32(Encoding.GetString(Buffer, Offset, n), 0); return n; }
				catch (DecoderFallbackException) { }
			Char = 65533U;
			return 0;
		}

		public virtual int ConvertToUCS(Stream Stream, out uint Char)
		{
			var b = new List<byte>();
			bool ok = false;
			while (b.Count < 4)
			{
				b.Add(Buffer.GetByte(Stream, ref ok));
				if (!ok) break;
				int r = ConvertBufferToUCS(b.ToArray(), 0, b.Count, true, out Char);
				if (r > 0) return r;
			}
			Char = 65533U;
			return 0;
		}

		public class MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			public static MetaClass Instance => fInstance;
			public virtual Type ActualType => typeof(TPlCharset);
			public virtual object @new() => Activator.CreateInstance(ActualType);
			public virtual object @new(int Shift) => Activator.CreateInstance(ActualType, Shift);
			public virtual object @new(bool NoInit) => Activator.CreateInstance(ActualType, NoInit);
		}
	}

	internal class TPlASCII : TPlCharset
	{
		public TPlASCII() { }
		public TPlASCII(int Shift) : base(Shift) { }
		public TPlASCII(bool NoInit) : base(NoInit) { }
		protected internal override string GetAliases() => "us-ascii";
		public override TPlCharset.MetaClass GetMetaClass() => MetaClass.fInstance;
		new public class MetaClass : TPlCharset.MetaClass
		{
			internal static new readonly MetaClass fInstance = new MetaClass();
			new public static MetaClass Instance => fInstance;
			public override Type ActualType => typeof(TPlASCII);
		}
	}

	internal class TPlISO_8859_1 : TPlCharset
	{
		public TPlISO_8859_1() { }
		public TPlISO_8859_1(int Shift) : base(Shift) { }
		public TPlISO_8859_1(bool NoInit) : base(NoInit) { }
		protected internal override string GetAliases() => "iso-8859-1";
		public override TPlCharset.MetaClass GetMetaClass() => MetaClass.fInstance;
		new public class MetaClass : TPlCharset.MetaClass
		{
			internal static new readonly MetaClass fInstance = new MetaClass();
			new public static MetaClass Instance => fInstance;
			public override Type ActualType => typeof(TPlISO_8859_1);
		}
	}

	internal class TPlTableCharset : TPlCharset
	{
		public TPlTableCharset() { }
		public TPlTableCharset(int Shift) : base(Shift) { }
		public TPlTableCharset(bool NoInit) : base(NoInit) { }
		new public class MetaClass : TPlCharset.MetaClass
		{
			public override Type ActualType => typeof(TPlTableCharset);
		}
	}

	internal class TPlConvertingCharset : TPlCharset
	{
		public TPlConvertingCharset() { }
		public TPlConvertingCharset(int Shift) : base(Shift) { }
		public TPlConvertingCharset(bool NoInit) : base(NoInit) { }
		protected internal virtual void ConvertFrom(ref int C1, ref int C2) { }
		protected internal virtual TPlCharset.MetaClass GetBaseCharsetClass() => null;
		new public class MetaClass : TPlCharset.MetaClass
		{
			public override Type ActualType => typeof(TPlConvertingCharset);
		}
	}

	// Several charsets in one; each character goes to the first that can take it.
	internal class TPlMixedCharset : TPlCharset
	{
		protected internal int FCount;
		protected internal TPlCharset[] FCharsets = new TPlCharset[0];
		public TPlMixedCharset() { Init(); }
		public TPlMixedCharset(int Shift) : base(Shift) { Init(); }
		public TPlMixedCharset(bool NoInit) : base(NoInit) { }
		void Init()
		{
			FCount = GetCharsetsCount();
			FCharsets = new TPlCharset[FCount];
			for (int i = 0; i < FCount; i++)
			{
				FCharsets[i] = (TPlCharset)GetCharsetClass(i).@new(GetCharsetShift(i));
				FCharsets[i].Buffer = Buffer;
			}
		}
		protected internal virtual TPlCharset.MetaClass GetCharsetClass(int Index) => null;
		protected internal virtual int GetCharsetsCount() => 0;
		protected internal virtual int GetCharsetShift(int Index) => 0;

		public override bool CanConvert(uint Char)
		{
			for (int i = 0; i < FCount; i++) if (FCharsets[i].CanConvert(Char)) return true;
			return false;
		}

		public override int ConvertFromUCS(uint Char)
		{
			for (int i = 0; i < FCount; i++) if (FCharsets[i].CanConvert(Char)) return FCharsets[i].ConvertFromUCS(Char);
			return 0;
		}

		public override int ConvertBufferToUCS(byte[] Buffer, int Offset, int Count, bool IsLastChunk, out uint Char)
		{
			Char = 65533U;
			for (int i = 0; i < FCount; i++)
			{
				int r = FCharsets[i].ConvertBufferToUCS(Buffer, Offset, Count, IsLastChunk, out Char);
				if (r > 0) return r;
			}
			return 0;
		}

		new public class MetaClass : TPlCharset.MetaClass
		{
			public override Type ActualType => typeof(TPlMixedCharset);
		}
	}

	internal class TPlCustomEUCCharset : TPlMixedCharset
	{
		public TPlCustomEUCCharset() { }
		public TPlCustomEUCCharset(int Shift) : base(Shift) { }
		public TPlCustomEUCCharset(bool NoInit) : base(NoInit) { }
		new public class MetaClass : TPlMixedCharset.MetaClass
		{
			public override Type ActualType => typeof(TPlCustomEUCCharset);
		}
	}

	internal class TPlCustomISO_2022Charset : TPlMixedCharset
	{
		public TPlCustomISO_2022Charset() { }
		public TPlCustomISO_2022Charset(int Shift) : base(Shift) { }
		public TPlCustomISO_2022Charset(bool NoInit) : base(NoInit) { }
		protected internal virtual byte[] GetCharsetDesignationString(int Index) => new byte[0];
		protected internal virtual int GetCharsetGroup(int Index) => 0;
		protected internal virtual int GetGroupsCount() => 0;
		protected internal virtual byte[] GetGroupShiftString(int GroupIndex) => new byte[0];
		new public class MetaClass : TPlMixedCharset.MetaClass
		{
			public override Type ActualType => typeof(TPlCustomISO_2022Charset);
		}
	}
}

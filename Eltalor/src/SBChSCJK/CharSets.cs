/*
 * Defines the Traditional Chinese and Korean multibyte charsets by combining simpler charsets.
 * Each charset is paired with a nested MetaClass singleton that reports its type and builds
 * instances. Most composites only supply their parts through GetCharsetClass, GetCharsetsCount and
 * GetCharsetShift, plus designation and shift sequences for ISO-2022-KR, and leave the conversion
 * to their base classes. TPlCNS_11643 is the exception: it overrides conversion to choose a plane
 * from a one-byte prefix, and TPlEUC_TW then lists it as one of its parts. Johab is split into a
 * Hangul range check and a row/cell remap of KS X 1001 for everything else.
 */
using System;
using SBChSConvBase;
using SBConstants;

namespace SBChSCJK
{
	/// <summary>
	/// Combines the eight CNS 11643 plane charsets in planeCharsets, all shifted by 128. Each
	/// encoded character is marked with a lead byte that names its plane.
	/// </summary>
	internal class TPlCNS_11643 : TPlMixedCharset
	{
		new public class MetaClass : TPlMixedCharset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlCNS_11643);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlCNS_11643();
			}
			public override object @new(int Shift)
			{
				return new TPlCNS_11643(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlCNS_11643(NoInit);
			}
		}

		/// <summary>
		/// Order matters here. Positions 0..6 are written and read as lead bytes 161..167, and
		/// position 7 as 175, by the conversion methods below.
		/// </summary>
		private static readonly TPlCharset.MetaClass[] planeCharsets = new TPlCharset.MetaClass[] {csCNS_11643_1.TPlCNS_11643_1.MetaClass.Instance, csCNS_11643_2.TPlCNS_11643_2.MetaClass.Instance, csCNS_11643_3.TPlCNS_11643_3.MetaClass.Instance, csCNS_11643_4.TPlCNS_11643_4.MetaClass.Instance, csCNS_11643_5.TPlCNS_11643_5.MetaClass.Instance, csCNS_11643_6.TPlCNS_11643_6.MetaClass.Instance, csCNS_11643_7.TPlCNS_11643_7.MetaClass.Instance, csCNS_11643_F.TPlCNS_11643_F.MetaClass.Instance};


		/// <summary>
		/// Index is not range-checked, so a value outside 0..7 throws IndexOutOfRangeException.
		/// </summary>
		protected internal override TPlCharset.MetaClass GetCharsetClass(int Index)
		{
			return planeCharsets[Index];
		}

		protected internal override int GetCharsetsCount()
		{
			return 8;
		}

		protected internal override int GetCharsetShift(int Index)
		{
			// Every plane uses a shift of 128, whatever the Index.
			return 128;
		}

		/// <summary>
		/// Tries the loaded planes in order and encodes with the first one whose CanConvert accepts
		/// the character, writing that plane's prefix to Buffer first. If no plane accepts the
		/// character, nothing is written and 0 is returned. Otherwise the result is whatever the
		/// plane's ConvertFromUCS returns.
		/// </summary>
		public override int ConvertFromUCS(uint Char)
		{
			byte[] prefix = new byte[1];
			int result = 0;
			for (int index = 0; index < FCount; index++)
			{
				if (FCharsets[index].CanConvert(Char))
				{
					if (index < 7)
					{
						// Planes 0..6 get prefixes 161..167; for example, index 2 gives prefix
						// 163.
						prefix[0] = (byte)(161 + index);
					}
					else
					{
						// The last plane does not continue the sequence (161 + 7 would be 168) and
						// uses 175 instead.
						prefix[0] = 175;
					}
					// The prefix must go into Buffer before the call below, so that it comes ahead
					// of the plane's own bytes.
					this.Buffer.Put(prefix, 0, 1);
					result = FCharsets[index].ConvertFromUCS(Char);
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads one lead byte from Stream and, if it is a plane prefix, lets that plane decode the
		/// bytes that follow. If the lead byte is not a prefix, ReturnByte pushes it back, the
		/// result is 0 and Char is U+FFFD.
		/// </summary>
		public override int ConvertToUCS(System.IO.Stream Stream, out uint Char)
		{
			bool status = false;
			byte lead = this.Buffer.GetByte(Stream, ref status);
			int result;
			if ((lead >= 161 && lead <= 167) || lead == 175)
			{
				// This reverses the prefix from ConvertFromUCS. Bytes 161..167 map to 0..6, while
				// 175 gives 14, which the clamp below turns into 7.
				int index = lead - 161;
				if (index > 7)
				{
					index = 7;
				}
				result = FCharsets[index].ConvertToUCS(Stream, out Char);
				// When the plane decodes nothing, the prefix byte is returned as well, so the
				// whole attempt consumes no input.
				if (result == 0)
				{
					this.Buffer.ReturnByte();
				}
			}
			else
			{
				this.Buffer.ReturnByte();
				result = 0;
				Char = 65533U;
			}
			return result;
		}

		/// <summary>
		/// Uses the same prefix dispatch as ConvertToUCS, but reads from the bytes Buffer[Offset]
		/// through Buffer[Offset + Count - 1]. The plane receives only the bytes after the prefix,
		/// so a positive result is raised by one to count the prefix too. For example, a plane that
		/// uses 2 bytes yields 3, while a plane result of 0 stays 0. Empty input or a non-prefix
		/// lead byte gives 0 and U+FFFD.
		/// </summary>
		public override int ConvertBufferToUCS(byte[] Buffer, int Offset, int Count, bool IsLastChunk, out uint Char)
		{
			int result;
			if (Count > 0)
			{
				byte lead = Buffer[Offset];
				if ((lead >= 161 && lead <= 167) || lead == 175)
				{
					int index = lead - 161;
					if (index > 7)
					{
						index = 7;
					}
					result = FCharsets[index].ConvertBufferToUCS(Buffer, Offset + 1, Count - 1, IsLastChunk, out Char);
					if (result > 0)
					{
						result++;
					}
				}
				else
				{
					result = 0;
					Char = 65533U;
				}
			}
			else
			{
				result = 0;
				Char = 65533U;
			}
			return result;
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlCNS_11643.MetaClass.fInstance;
		}
		public TPlCNS_11643() {}
		public TPlCNS_11643(int Shift) : base(Shift) {}
		public TPlCNS_11643(bool NoInit) : base(NoInit) {}
	}

	/// <summary>
	/// EUC-TW is built from three parts: ASCII unshifted, CNS 11643 plane 1 shifted by 128, and the
	/// prefixed multi-plane TPlCNS_11643 unshifted.
	/// </summary>
	internal class TPlEUC_TW : TPlCustomEUCCharset
	{
		new public class MetaClass : TPlCustomEUCCharset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlEUC_TW);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlEUC_TW();
			}
			public override object @new(bool NoInit)
			{
				return new TPlEUC_TW(NoInit);
			}
			public override object @new(int Shift)
			{
				return new TPlEUC_TW(Shift);
			}
		}

		private static readonly TPlCharset.MetaClass[] charsetClasses = new TPlCharset.MetaClass[] {TPlASCII.MetaClass.Instance, csCNS_11643_1.TPlCNS_11643_1.MetaClass.Instance, TPlCNS_11643.MetaClass.Instance};
		/// <summary>
		/// Holds the shift for each entry of charsetClasses at the same index. Both arrays must
		/// keep the length that GetCharsetsCount returns, here 3.
		/// </summary>
		private static readonly int[] charsetShifts = new int[] {0, 128, 0};

		/// <summary>
		/// Runs once before the type is first used and registers the metaclass singleton with
		/// __Global. The other registering charsets below use the same pattern.
		/// </summary>
		static TPlEUC_TW()
		{
			__Global.RegisterCharset(TPlEUC_TW.MetaClass.Instance);
		}

		protected internal override TPlCharset.MetaClass GetCharsetClass(int Index)
		{
			return charsetClasses[Index];
		}

		protected internal override int GetCharsetsCount()
		{
			return 3;
		}

		protected internal override int GetCharsetShift(int Index)
		{
			return charsetShifts[Index];
		}

		/// <summary>
		/// Comma-separated list of the names this charset is known by.
		/// </summary>
		protected internal override string GetAliases()
		{
			return "euc-tw,euc_tw,euctw,csEUCTW";
		}

		public override string GetCategory()
		{
			return "Chinese";
		}

		public override string GetDescription()
		{
			return "Chinese Traditional (EUC-TW)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlEUC_TW.MetaClass.fInstance;
		}
		public TPlEUC_TW() {}
		public TPlEUC_TW(bool NoInit) : base(NoInit) {}
		public TPlEUC_TW(int Shift) : base(Shift) {}
	}

	/// <summary>
	/// CP949 combines KS X 1001 (shift 128) with UHC and ISO 8859-1 (both unshifted). Both arrays
	/// are read by index, so their order and the count of 3 must change together.
	/// </summary>
	internal class TPlCP949 : TPlMixedCharset
	{
		new public class MetaClass : TPlMixedCharset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlCP949);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlCP949();
			}
			public override object @new(int Shift)
			{
				return new TPlCP949(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlCP949(NoInit);
			}
		}

		private static readonly TPlCharset.MetaClass[] charsetClasses = new TPlCharset.MetaClass[] {csKS_X_1001.TPlKS_X_1001.MetaClass.Instance, csUHC.TPlUHC.MetaClass.Instance, TPlISO_8859_1.MetaClass.Instance};
		private static readonly int[] charsetShifts = new int[] {128, 0, 0};

		static TPlCP949()
		{
			__Global.RegisterCharset(TPlCP949.MetaClass.Instance);
		}

		protected internal override TPlCharset.MetaClass GetCharsetClass(int Index)
		{
			return charsetClasses[Index];
		}

		protected internal override int GetCharsetsCount()
		{
			return 3;
		}

		protected internal override int GetCharsetShift(int Index)
		{
			return charsetShifts[Index];
		}

		protected internal override string GetAliases()
		{
			return "ks_c_5601-1987,csKSC56011987,iso-ir-149,korean,ks_c_5601,ks_c_5601_1987,ks_c_5601-1989,KSC_5601,KSC5601,cp949,949";
		}

		public override string GetCategory()
		{
			return "Korean";
		}

		public override string GetDescription()
		{
			return "Korean (CP949)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlCP949.MetaClass.fInstance;
		}
		public TPlCP949() {}
		public TPlCP949(int Shift) : base(Shift) {}
		public TPlCP949(bool NoInit) : base(NoInit) {}
	}

	/// <summary>
	/// Johab combines the Hangul range check, the KS X 1001 remap for non-Hangul characters, and
	/// ISO 8859-1, with a shift of 0 for every Index.
	/// </summary>
	internal class TPlJohab : TPlMixedCharset
	{
		new public class MetaClass : TPlMixedCharset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlJohab);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlJohab();
			}
			public override object @new(int Shift)
			{
				return new TPlJohab(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlJohab(NoInit);
			}
		}

		/// <summary>
		/// Hangul comes before non-Hangul, so a character both can convert goes to the Hangul
		/// table.
		/// </summary>
		private static readonly TPlCharset.MetaClass[] charsetClasses = new TPlCharset.MetaClass[] {TPlJohabHangul.MetaClass.Instance, TPlJohabNonHangul.MetaClass.Instance, TPlISO_8859_1.MetaClass.Instance};

		static TPlJohab()
		{
			__Global.RegisterCharset(TPlJohab.MetaClass.Instance);
		}

		protected internal override TPlCharset.MetaClass GetCharsetClass(int Index)
		{
			return charsetClasses[Index];
		}

		protected internal override int GetCharsetsCount()
		{
			return 3;
		}

		protected internal override int GetCharsetShift(int Index)
		{
			return 0;
		}

		protected internal override string GetAliases()
		{
			return "Johab,cp1361,1361";
		}

		public override string GetCategory()
		{
			return "Korean";
		}

		public override string GetDescription()
		{
			return "Korean (Johab)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlJohab.MetaClass.fInstance;
		}
		public TPlJohab() {}
		public TPlJohab(int Shift) : base(Shift) {}
		public TPlJohab(bool NoInit) : base(NoInit) {}
	}

	/// <summary>
	/// The code shown here only decides which characters belong to this charset, through
	/// CanConvert.
	/// </summary>
	internal class TPlJohabHangul : TPlCharset
	{
		new public class MetaClass : TPlCharset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlJohabHangul);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlJohabHangul();
			}
			public override object @new(int Shift)
			{
				return new TPlJohabHangul(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlJohabHangul(NoInit);
			}
		}
		/// <summary>
		/// Accepts U+AC00..U+D7A3 (44032..55203) and three jamo runs: U+1100..U+1112,
		/// U+1160..U+1175 and U+11A8..U+11C2. Any other character, for example U+1113, is refused.
		/// </summary>
		public override bool CanConvert(uint Char)
		{
			return (Char >= 44032U && Char <= 55203U)
				|| (Char >= 4352U && Char <= 4370U)
				|| (Char >= 4448U && Char <= 4469U)
				|| (Char >= 4520U && Char <= 4546U);
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlJohabHangul.MetaClass.fInstance;
		}
		public TPlJohabHangul() {}
		public TPlJohabHangul(int Shift) : base(Shift) {}
		public TPlJohabHangul(bool NoInit) : base(NoInit) {}
	}

	/// <summary>
	/// Non-Hangul Johab, derived from KS X 1001. ConvertFrom turns a KS X 1001 row/cell pair into a
	/// Johab lead/trail pair, and MapTo reverses the trail mapping.
	/// </summary>
	internal class TPlJohabNonHangul : TPlConvertingCharset
	{
		new public class MetaClass : TPlConvertingCharset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlJohabNonHangul);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlJohabNonHangul();
			}
			public override object @new(int Shift)
			{
				return new TPlJohabNonHangul(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlJohabNonHangul(NoInit);
			}
		}
		/// <summary>
		/// Both inputs are expected in the 7-bit range 33..126. Two consecutive KS rows share one
		/// Johab lead byte: the row's parity decides whether its cells take the low or the high
		/// trail range. Rows 73 and 126 share lead 216 in the same way. Every rejected pair leaves
		/// C1 set to -1.
		/// </summary>
		protected internal override void ConvertFrom(ref int C1, ref int C2)
		{
			if (C2 < 33 || C2 > 126)
			{
				C1 = -1;
			}
			else if (C1 == 73)
			{
				MapFrom(ref C2, false);
				C1 = 216;
			}
			else if (C1 == 126)
			{
				MapFrom(ref C2, true);
				C1 = 216;
			}
			else if (C1 >= 33 && C1 <= 44)
			{
				MapFrom(ref C2, C1 % 2 == 0);
				// Rows 33..44 give leads 217..222. For example, with C1 = 35 and C2 = 40, 35 is
				// odd so the trail is low and 40 becomes 56, and the lead is ((35 - 33) >> 1) +
				// 217 = 218. The subtraction is done before the shift because - binds tighter than
				// >>.
				C1 = (C1 - 33 >> 1) + 217;
			}
			else if (C1 >= 74 && C1 <= 125)
			{
				// Here odd rows take the high trail, the opposite of rows 33..44, and rows 74..125
				// give leads 224..249. For example, C1 = 75 is odd, so its trail is high and its
				// lead is ((75 - 74) >> 1) + 224 = 224.
				MapFrom(ref C2, (C1 % 2 > 0));
				C1 = (C1 - 74 >> 1) + 224;
			}
			else
			{
				C1 = -1;
			}
		}

		/// <summary>
		/// ConvertFrom operates on the code pairs of this base charset.
		/// </summary>
		protected internal override TPlCharset.MetaClass GetBaseCharsetClass()
		{
			return csKS_X_1001.TPlKS_X_1001.MetaClass.Instance;
		}

		/// <summary>
		/// Maps a trail byte in 33..126 to Johab. The high range gives 161..254 (C2 + 128). The low
		/// range gives 49..126 for inputs 33..110 (C2 + 16) and 145..160 for inputs 111..126 (C2 +
		/// 34), so 127..144 is never produced.
		/// </summary>
		protected internal void MapFrom(ref int C2, bool HighC2)
		{
			if (HighC2)
			{
				C2 = C2 - 32 + 160;
			}
			else if (C2 > 110)
			{
				C2 = C2 - 110 + 144;
			}
			else
			{
				C2 = C2 - 32 + 48;
			}
		}

		/// <summary>
		/// Reverses MapFrom on the trail byte. Values above 160 have 128 subtracted and C1 is
		/// replaced by HighC1; values 145..160 return to 111..126; values up to 144 have 16
		/// subtracted. C1 then gets 32 added whether or not it was replaced. For example, C2 = 161
		/// with HighC1 = 2 yields C1 = 34 and C2 = 33.
		/// </summary>
		protected internal void MapTo(ref int C1, ref int C2, int HighC1)
		{
			if (!(C2 > 160))
			{
				if (!(C2 > 144))
				{
					C2 = C2 - 48 + 32;
				}
				else
				{
					C2 = C2 - 144 + 110;
				}
			}
			else
			{
				C1 = HighC1;
				C2 = C2 - 160 + 32;
			}
			C1 = C1 + 32;
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlJohabNonHangul.MetaClass.fInstance;
		}
		public TPlJohabNonHangul() {}
		public TPlJohabNonHangul(int Shift) : base(Shift) {}
		public TPlJohabNonHangul(bool NoInit) : base(NoInit) {}
	}

	/// <summary>
	/// EUC-KR uses ASCII unshifted and KS X 1001 shifted by 128. charsetShifts is indexed alongside
	/// charsetClasses, and GetCharsetsCount must equal their length of 2.
	/// </summary>
	internal class TPlEUC_KR : TPlCustomEUCCharset
	{
		new public class MetaClass : TPlCustomEUCCharset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlEUC_KR);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlEUC_KR();
			}
			public override object @new(bool NoInit)
			{
				return new TPlEUC_KR(NoInit);
			}
			public override object @new(int Shift)
			{
				return new TPlEUC_KR(Shift);
			}
		}

		private static readonly TPlCharset.MetaClass[] charsetClasses = new TPlCharset.MetaClass[] {TPlASCII.MetaClass.Instance, csKS_X_1001.TPlKS_X_1001.MetaClass.Instance};
		private static readonly int[] charsetShifts = new int[] {0, 128};

		static TPlEUC_KR()
		{
			__Global.RegisterCharset(TPlEUC_KR.MetaClass.Instance);
		}

		protected internal override TPlCharset.MetaClass GetCharsetClass(int Index)
		{
			return charsetClasses[Index];
		}

		protected internal override int GetCharsetsCount()
		{
			return 2;
		}

		protected internal override int GetCharsetShift(int Index)
		{
			return charsetShifts[Index];
		}

		protected internal override string GetAliases()
		{
			return "euc-kr,euc_kr,euckr,csEUCKR,51949";
		}

		public override string GetCategory()
		{
			return "Korean";
		}

		public override string GetDescription()
		{
			return "Korean (EUC)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlEUC_KR.MetaClass.fInstance;
		}
		public TPlEUC_KR() {}
		public TPlEUC_KR(bool NoInit) : base(NoInit) {}
		public TPlEUC_KR(int Shift) : base(Shift) {}
	}

	/// <summary>
	/// ISO-2022-KR is built from ISO 8859-1 and KS X 1001, each in its own group, and is switched
	/// with designation and shift sequences.
	/// </summary>
	internal class TPlISO_2022_KR : TPlCustomISO_2022Charset
	{
		new public class MetaClass : TPlCustomISO_2022Charset.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}

			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TPlISO_2022_KR);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlISO_2022_KR();
			}
			public override object @new(bool NoInit)
			{
				return new TPlISO_2022_KR(NoInit);
			}
			public override object @new(int Shift)
			{
				return new TPlISO_2022_KR(Shift);
			}
		}

		private static readonly TPlCharset.MetaClass[] charsetClasses = new TPlCharset.MetaClass[] {TPlISO_8859_1.MetaClass.Instance, csKS_X_1001.TPlKS_X_1001.MetaClass.Instance};
		/// <summary>
		/// KS X 1001 is announced with the ESC $ ) C designation sequence. Entries follow
		/// charsetClasses by index.
		/// </summary>
		private static readonly TByteArrayConst[] designationStrings = new TByteArrayConst[] {(TByteArrayConst)"", (TByteArrayConst)"\x001B$)C"};
		/// <summary>
		/// The group index selects the shift byte: SI (0x0F) for group 0 and SO (0x0E) for group 1.
		/// </summary>
		private static readonly TByteArrayConst[] shiftStrings = new TByteArrayConst[] {(TByteArrayConst)'\x000F', (TByteArrayConst)'\x000E'};

		static TPlISO_2022_KR()
		{
			__Global.RegisterCharset(TPlISO_2022_KR.MetaClass.Instance);
		}

		protected internal override TPlCharset.MetaClass GetCharsetClass(int Index)
		{
			return charsetClasses[Index];
		}

		protected internal override int GetCharsetsCount()
		{
			return 2;
		}

		protected internal override byte[] GetCharsetDesignationString(int Index)
		{
			return (byte[])designationStrings[Index];
		}

		/// <summary>
		/// The mapping is the identity: charset 0 is in group 0 and charset 1 in group 1, matching
		/// the group count of 2.
		/// </summary>
		protected internal override int GetCharsetGroup(int Index)
		{
			return Index;
		}

		protected internal override int GetGroupsCount()
		{
			return 2;
		}

		protected internal override byte[] GetGroupShiftString(int GroupIndex)
		{
			return (byte[])shiftStrings[GroupIndex];
		}

		protected internal override string GetAliases()
		{
			return "iso-2022-kr,iso-2022_kr,iso_2022_kr,csISO2022KR,50225";
		}

		public override string GetCategory()
		{
			return "Korean";
		}

		public override string GetDescription()
		{
			return "Korean (ISO-2022-KR)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlISO_2022_KR.MetaClass.fInstance;
		}
		public TPlISO_2022_KR() {}
		public TPlISO_2022_KR(bool NoInit) : base(NoInit) {}
		public TPlISO_2022_KR(int Shift) : base(Shift) {}
	}
}

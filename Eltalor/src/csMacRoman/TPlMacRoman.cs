/*
 * Declares the Mac Roman charset as a TPlASCII subclass that adds only its identity: aliases, a
 * category and a description. It also has a MetaClass singleton that builds instances and a static
 * constructor that registers that singleton with __Global before the type is first used. The three
 * constructors pass Shift or NoInit unchanged to TPlASCII.
 */
using System;
using SBChSConvBase;

namespace csMacRoman
{
	internal class TPlMacRoman : TPlASCII
	{
		new public class MetaClass : TPlASCII.MetaClass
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
					return typeof(TPlMacRoman);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlMacRoman();
			}
			public override object @new(int Shift)
			{
				return new TPlMacRoman(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlMacRoman(NoInit);
			}
		}
		static TPlMacRoman()
		{
			__Global.RegisterCharset(MetaClass.Instance);
		}
		/// <summary>
		/// Comma-separated list of aliases, including a numeric form.
		/// </summary>
		protected internal override string GetAliases()
		{
			return "macintosh,x-mac-roman,csMacintosh,mac,macroman,applemac,10000";
		}

		public override string GetCategory()
		{
			return "Western European";
		}

		public override string GetDescription()
		{
			return "Roman (Mac)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlMacRoman.MetaClass.fInstance;
		}
		public TPlMacRoman() {}
		public TPlMacRoman(int Shift) : base(Shift) {}
		public TPlMacRoman(bool NoInit) : base(NoInit) {}
	}
}

/*
 * Declares the Mac Romanian charset as a TPlASCII subclass that adds only its identity: aliases, a
 * category and a description. It also has a MetaClass singleton that builds instances and a static
 * constructor that registers that singleton with __Global before the type is first used. The three
 * constructors pass Shift or NoInit unchanged to TPlASCII.
 */
using System;
using SBChSConvBase;

namespace csMacRomanian
{
	internal class TPlMacRomanian : TPlASCII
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
					return typeof(TPlMacRomanian);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlMacRomanian();
			}
			public override object @new(int Shift)
			{
				return new TPlMacRomanian(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlMacRomanian(NoInit);
			}
		}
		static TPlMacRomanian()
		{
			__Global.RegisterCharset(MetaClass.Instance);
		}
		/// <summary>
		/// Comma-separated list of aliases, including a numeric form.
		/// </summary>
		protected internal override string GetAliases()
		{
			return "x-mac-romanian,10010,macromania";
		}

		public override string GetCategory()
		{
			return "South European";
		}

		public override string GetDescription()
		{
			return "Romanian (Mac)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlMacRomanian.MetaClass.fInstance;
		}
		public TPlMacRomanian() {}
		public TPlMacRomanian(int Shift) : base(Shift) {}
		public TPlMacRomanian(bool NoInit) : base(NoInit) {}
	}
}

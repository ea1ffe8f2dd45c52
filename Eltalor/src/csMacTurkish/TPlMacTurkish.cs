/*
 * Declares the Mac Turkish charset as a TPlASCII subclass that adds only its identity: aliases, a
 * category and a description. It also has a MetaClass singleton that builds instances and a static
 * constructor that registers that singleton with __Global before the type is first used. The three
 * constructors pass Shift or NoInit unchanged to TPlASCII.
 */
using System;
using SBChSConvBase;

namespace csMacTurkish
{
	internal class TPlMacTurkish : TPlASCII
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
					return typeof(TPlMacTurkish);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlMacTurkish();
			}
			public override object @new(int Shift)
			{
				return new TPlMacTurkish(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlMacTurkish(NoInit);
			}
		}
		static TPlMacTurkish()
		{
			__Global.RegisterCharset(MetaClass.Instance);
		}
		/// <summary>
		/// Comma-separated list of aliases, including a numeric form.
		/// </summary>
		protected internal override string GetAliases()
		{
			return "x-mac-turkish,10081,macturkish";
		}

		public override string GetCategory()
		{
			return "South European";
		}

		public override string GetDescription()
		{
			return "Turkish (Mac)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlMacTurkish.MetaClass.fInstance;
		}
		public TPlMacTurkish() {}
		public TPlMacTurkish(int Shift) : base(Shift) {}
		public TPlMacTurkish(bool NoInit) : base(NoInit) {}
	}
}

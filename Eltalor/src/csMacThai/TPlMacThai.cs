/*
 * Declares the Mac Thai charset as a TPlASCII subclass that adds only its identity: aliases, a
 * category and a description. It also has a MetaClass singleton that builds instances and a static
 * constructor that registers that singleton with __Global before the type is first used. The
 * constructors pass Shift or NoInit unchanged to TPlASCII.
 */
using System;
using SBChSConvBase;

namespace csMacThai
{
	internal class TPlMacThai : TPlASCII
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
					return typeof(TPlMacThai);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlMacThai();
			}
			public override object @new(int Shift)
			{
				return new TPlMacThai(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlMacThai(NoInit);
			}
		}
		static TPlMacThai()
		{
			__Global.RegisterCharset(MetaClass.Instance);
		}
		/// <summary>
		/// Comma-separated list of aliases, including a numeric form.
		/// </summary>
		protected internal override string GetAliases()
		{
			return "x-mac-thai,10021,macthai";
		}

		public override string GetCategory()
		{
			return "South-West Asian";
		}

		public override string GetDescription()
		{
			return "Thai (Mac)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlMacThai.MetaClass.fInstance;
		}
		public TPlMacThai() {}
		public TPlMacThai(int Shift) : base(Shift) {}
		public TPlMacThai(bool NoInit) : base(NoInit) {}
	}
}

/*
 * Declares the VISCII charset as a TPlTableCharset subclass that adds only its identity: aliases,
 * a category and a description. It also has a MetaClass singleton that builds instances and a
 * static constructor that registers that singleton with __Global before the type is first used.
 * The constructors pass Shift or NoInit unchanged to the base.
 */
using System;
using SBChSConvBase;

namespace csVISCII
{
	internal class TPlVISCII : TPlTableCharset
	{
		new public class MetaClass : TPlTableCharset.MetaClass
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
					return typeof(TPlVISCII);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlVISCII();
			}
			public override object @new(int Shift)
			{
				return new TPlVISCII(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlVISCII(NoInit);
			}
		}
		static TPlVISCII()
		{
			__Global.RegisterCharset(MetaClass.Instance);
		}
		/// <summary>
		/// Comma-separated list of the names this charset is known by.
		/// </summary>
		protected internal override string GetAliases()
		{
			return "viscii,csVISCII,viscii1.1-1";
		}

		public override string GetCategory()
		{
			return "South-West Asian";
		}

		public override string GetDescription()
		{
			return "Vietnamese (VISCII)";
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlVISCII.MetaClass.fInstance;
		}
		public TPlVISCII() {}
		public TPlVISCII(int Shift) : base(Shift) {}
		public TPlVISCII(bool NoInit) : base(NoInit) {}
	}
}

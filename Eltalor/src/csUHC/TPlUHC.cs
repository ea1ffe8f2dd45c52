/*
 * Declares the UHC table charset as a TPlTableCharset subclass that adds only a MetaClass
 * singleton factory and constructors that pass Shift or NoInit unchanged to the base. Unlike the
 * Mac and VISCII charsets, it has no static constructor, aliases or description of its own.
 * TPlCP949 lists its metaclass among CP949's parts.
 */
using System;
using SBChSConvBase;

namespace csUHC
{
	internal class TPlUHC : TPlTableCharset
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
					return typeof(TPlUHC);
				}
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public override object @new()
			{
				return new TPlUHC();
			}
			public override object @new(int Shift)
			{
				return new TPlUHC(Shift);
			}
			public override object @new(bool NoInit)
			{
				return new TPlUHC(NoInit);
			}
		}

		public override TPlCharset.MetaClass GetMetaClass()
		{
			return TPlUHC.MetaClass.fInstance;
		}
		public TPlUHC() {}
		public TPlUHC(int Shift) : base(Shift) {}
		public TPlUHC(bool NoInit) : base(NoInit) {}
	}
}

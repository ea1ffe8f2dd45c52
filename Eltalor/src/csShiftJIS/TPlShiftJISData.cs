/*
 * Defines a table-driven Shift JIS data charset derived from TPlTableCharset, with a nested
 * MetaClass that acts as a factory. Its @new overloads match the three constructors, and
 * GetMetaClass returns a single shared MetaClass instance.
 */
using System;
using SBPlatform;
using SBCoderCtl;
using SBChSConvBase;

namespace csShiftJIS {    
	#region TPCShiftJISData
	partial class TPlShiftJISData : SBChSConvBase.TPlTableCharset {
		#region MetaClass
		public new class MetaClass : SBChSConvBase.TPlTableCharset.MetaClass {
			/// <summary>
			/// Created once when MetaClass is initialized, and returned by both Instance and
			/// GetMetaClass.
			/// </summary>
			internal static readonly TPlShiftJISData.MetaClass fInstance = new TPlShiftJISData.MetaClass();
			public static TPlShiftJISData.MetaClass Instance {get { return fInstance; }}
			public override System.Type ActualType {get { return typeof(TPlShiftJISData); }}
			public override object /* TPlShiftJISData */  @new() {
				return new TPlShiftJISData();
			}	
			/// <summary>
			/// Shift and NoInit go unchanged to TPlTableCharset's constructors, which define their
			/// meaning.
			/// </summary>
			public override object /* TPlShiftJISData */  @new(int Shift) {
				return new TPlShiftJISData(Shift);
			}	
			public override object /* TPlShiftJISData */  @new(bool NoInit) {
				return new TPlShiftJISData(NoInit);
			}	
		}		
		#endregion
		/// <summary>
		/// Every TPlShiftJISData object returns this one shared MetaClass.
		/// </summary>
		public override SBChSConvBase.TPlCharset.MetaClass GetMetaClass() {
			return TPlShiftJISData.MetaClass.fInstance;
		}	
	}	
	#endregion
	#region TPCShiftJISData
	partial class TPlShiftJISData : SBChSConvBase.TPlTableCharset {
		public TPlShiftJISData() : base() {}
		public TPlShiftJISData(int Shift) : base(Shift) {}
		public TPlShiftJISData(bool NoInit) : base(NoInit) {}
	}	
	#endregion
}

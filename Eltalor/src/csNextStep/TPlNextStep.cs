/*
 * Defines the NeXTSTEP charset as a subclass of the ASCII converter and gives it names, a category
 * and a description. A static constructor registers the shared MetaClass singleton globally. The
 * nested MetaClass acts as a factory whose three @new overloads match the class constructors.
 */
using System;
using SBPlatform;
using SBCoderCtl;
using SBChSConvBase;

namespace csNextStep {    
	#region TPCNextStep
	partial class TPlNextStep : SBChSConvBase.TPlASCII {
		/// <summary>
		/// As a static constructor this runs once, on first use of TPlNextStep, and passes the
		/// MetaClass singleton to RegisterCharset.
		/// </summary>
		static TPlNextStep() {
			SBChSConvBase.__Global.RegisterCharset(TPlNextStep.MetaClass.Instance);
		}	
		protected internal override string GetAliases() {
			// All aliases come back in one comma-separated string with no spaces.
			return "nextstep,x-nextstep,next";
		}	
		public override string GetCategory() {
			return "Western European";
		}	
		public override string GetDescription() {
			return "NeXTSTEP";
		}	
		#region MetaClass
		public new class MetaClass : SBChSConvBase.TPlASCII.MetaClass {
			internal static readonly TPlNextStep.MetaClass fInstance = new TPlNextStep.MetaClass();
			public static TPlNextStep.MetaClass Instance {get { return fInstance; }}
			public override System.Type ActualType {get { return typeof(TPlNextStep); }}
			public override object /* TPlNextStep */  @new() {
				return new TPlNextStep();
			}	
			public override object /* TPlNextStep */  @new(int Shift) {
				return new TPlNextStep(Shift);
			}	
			public override object /* TPlNextStep */  @new(bool NoInit) {
				return new TPlNextStep(NoInit);
			}	
		}		
		#endregion
		/// <summary>
		/// Returns the same fInstance that the static constructor registered, so all instances
		/// share one MetaClass.
		/// </summary>
		public override SBChSConvBase.TPlCharset.MetaClass GetMetaClass() {
			return TPlNextStep.MetaClass.fInstance;
		}	
	}	
	#endregion
	#region TPCNextStep
	partial class TPlNextStep : SBChSConvBase.TPlASCII {
		public TPlNextStep() : base() {}
		public TPlNextStep(int Shift) : base(Shift) {}
		public TPlNextStep(bool NoInit) : base(NoInit) {}
	}	
	#endregion
}

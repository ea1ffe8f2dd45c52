using System.Globalization;
using System.Resources;

namespace Eltalor.Div.Client {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExceptionBusinessMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExceptionBusinessMessages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltalor.Div.Client.ExceptionBusinessMessages", typeof(ExceptionBusinessMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BL_BIB_002 {
            get {
                return ResourceManager.GetString("BL.BIB.002", resourceCulture);
            }
        }
        
        internal static string BL_BIB_003 {
            get {
                return ResourceManager.GetString("BL.BIB.003", resourceCulture);
            }
        }
        
        internal static string BL_BIB_004 {
            get {
                return ResourceManager.GetString("BL.BIB.004", resourceCulture);
            }
        }
        
        internal static string BL_BIB_005 {
            get {
                return ResourceManager.GetString("BL.BIB.005", resourceCulture);
            }
        }
        
        internal static string BL_BIB_006 {
            get {
                return ResourceManager.GetString("BL.BIB.006", resourceCulture);
            }
        }
        
        internal static string BL_BIB_007 {
            get {
                return ResourceManager.GetString("BL.BIB.007", resourceCulture);
            }
        }
        
        internal static string BL_BIB_008 {
            get {
                return ResourceManager.GetString("BL.BIB.008", resourceCulture);
            }
        }
        
        internal static string BL_BIB_009 {
            get {
                return ResourceManager.GetString("BL.BIB.009", resourceCulture);
            }
        }
        
        internal static string BL_BIB_010 {
            get {
                return ResourceManager.GetString("BL.BIB.010", resourceCulture);
            }
        }
        
        internal static string BL_BIB_011 {
            get {
                return ResourceManager.GetString("BL.BIB.011", resourceCulture);
            }
        }
        
        internal static string BL_BIB_012 {
            get {
                return ResourceManager.GetString("BL.BIB.012", resourceCulture);
            }
        }
        
        internal static string BL_BIB_013 {
            get {
                return ResourceManager.GetString("BL.BIB.013", resourceCulture);
            }
        }
        
        internal static string BL_BIB_014 {
            get {
                return ResourceManager.GetString("BL.BIB.014", resourceCulture);
            }
        }
        
        internal static string BL_BIB_015 {
            get {
                return ResourceManager.GetString("BL.BIB.015", resourceCulture);
            }
        }
        
        internal static string BL_BIB_016 {
            get {
                return ResourceManager.GetString("BL.BIB.016", resourceCulture);
            }
        }

        internal static string BL_BIB_017 {
            get {
                return ResourceManager.GetString("BL.BIB.017", resourceCulture);
            }
        }
        
        internal static string BL_BIB_018 {
            get {
                return ResourceManager.GetString("BL.BIB.018", resourceCulture);
            }
        }
        
        internal static string BL_BIB_019 {
            get {
                return ResourceManager.GetString("BL.BIB.019", resourceCulture);
            }
        }
        
        internal static string BL_BIB_020 {
            get {
                return ResourceManager.GetString("BL.BIB.020", resourceCulture);
            }
        }
        
        internal static string BL_BIB_021 {
            get {
                return ResourceManager.GetString("BL.BIB.021", resourceCulture);
            }
        }
        
        internal static string BL_BIB_022 {
            get {
                return ResourceManager.GetString("BL.BIB.022", resourceCulture);
            }
        }
        
        internal static string BL_BIB_024 {
            get {
                return ResourceManager.GetString("BL.BIB.024", resourceCulture);
            }
        }
        
        internal static string BL_BIB_025 {
            get {
                return ResourceManager.GetString("BL.BIB.025", resourceCulture);
            }
        }
        
        internal static string BL_BIB_026 {
            get {
                return ResourceManager.GetString("BL.BIB.026", resourceCulture);
            }
        }
        
        internal static string BL_BIB_027 {
            get {
                return ResourceManager.GetString("BL.BIB.027", resourceCulture);
            }
        }
        
        internal static string BL_BIB_028 {
            get {
                return ResourceManager.GetString("BL.BIB.028", resourceCulture);
            }
        }

        internal static string BL_BIB_029
        {
            get
            {
                return ResourceManager.GetString("BL.BIB.029", resourceCulture);
            }
        }
    }
}

// Namespaces of the host and of its libraries that the 001 files import with `using` and call nothing from;
// each holds one empty type so that the imports resolve.
namespace UVSkin { internal static class Namespace { } }
namespace LorlarexGlobal.Classes { internal static class Namespace { } }
namespace Lorlarex.Common { internal static class Namespace { } }
namespace Lorlarex.Generic { internal static class Namespace { } }
namespace Lorlarex.Invoice { internal static class Namespace { } }
namespace Lorlarex.VAT { internal static class Namespace { } }
namespace Lorlarex.InteropUC.Core { internal static class Namespace { } }
namespace Lorlarex.InteropUC.Interfaces { internal static class Namespace { } }
namespace Lorlarex.InteropUC.layout { internal static class Namespace { } }
namespace Lorlarex.Win.Classes { internal static class Namespace { } }
namespace Lorlarex.Win.Classes.Localization { internal static class Namespace { } }
namespace Lorlarex.Win.Forms.AdvLib.Classes { internal static class Namespace { } }
namespace Lorlarex.Win.Forms.DataReader { internal static class Namespace { } }
namespace Lorlarex.Win.Forms.Xtra { internal static class Namespace { } }
namespace Lorlarex.Win.Forms.Xtra.Classes { internal static class Namespace { } }
namespace Lorlarex.Win.Forms.Xtra.Editors { internal static class Namespace { } }
namespace Lorlarex.Win.Forms.Xtra.Monitor { internal static class Namespace { } }
namespace Lorlarex.Win.Modules { internal static class Namespace { } }

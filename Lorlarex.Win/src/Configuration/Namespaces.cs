// Namespaces that the configuration pages import and take nothing from (the host's drivers, panel
// tools, messaging and account scheme); each holds the smallest type so that the using lines resolve.
namespace Lorlarex.Drivers { internal static class DriversNamespace { } }
namespace Lorlarex.Drivers.Telema { internal static class TelemaNamespace { } }
namespace Lorlarex.Drivers.Fitek { internal static class FitekNamespace { } }
namespace Lorlarex.Drivers.Omniva { internal static class OmnivaNamespace { } }
namespace Lorlarex.Drivers.EAddress { internal static class EAddressNamespace { } }
namespace Lorlarex.Win.AccountantRegisterScheme { internal static class AccountantRegisterSchemeNamespace { } }
namespace Lorlarex.Win.Messaging { internal static class MessagingNamespace { } }
namespace Lorlarex.Win.PanelTools { internal static class PanelToolsNamespace { } }
namespace Lorlarex.Win.Objects { internal static class ObjectsNamespace { } }
namespace Lorlarex.Win.Configuration.Interfaces { internal static class InterfacesNamespace { } }
namespace tjd.Win { internal static class WinNamespace { } }

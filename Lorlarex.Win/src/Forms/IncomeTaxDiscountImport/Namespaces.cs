// Namespaces that the relief import wizard imports and takes nothing from (the host's other wizards,
// skins, base forms and repositories); each holds the smallest type so that the using lines resolve.
namespace LorlarexSkin { internal static class LorlarexSkinNamespace { } }
namespace Lorlarex.Win.Forms.BonusCalculation { internal static class BonusCalculationNamespace { } }
namespace Lorlarex.Win.Forms.EmployeeWizad { internal static class EmployeeWizadNamespace { } }
namespace Lorlarex.Win.Forms.IncomeTaxDiscount { internal static class IncomeTaxDiscountNamespace { } }
namespace Lorlarex.Data.DataConstraints { internal static class DataConstraintsNamespace { } }
namespace Lorlarex.Data.RepositoryBase { internal static class RepositoryBaseNamespace { } }
namespace Lorlarex.Win.Base.Interface { internal static class InterfaceNamespace { } }
namespace Lorlarex.Win.Controls { internal static class ControlsNamespace { } }

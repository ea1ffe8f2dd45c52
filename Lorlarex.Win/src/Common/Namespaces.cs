// Namespaces that the Firmas files import and take nothing from (the host's core library and status
// bar); declared so that their using directives resolve.
namespace Lorlarex.Core
{
}

namespace Lorlarex.Win.StatusBar
{
}

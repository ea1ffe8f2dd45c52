// Stands in for the unit SBEncryptionAlgHelper, which the repo lacks: only what the SB*/cs* code calls.
namespace SBEncryptionAlgHelper
{
}

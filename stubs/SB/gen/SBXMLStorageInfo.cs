// Stands in for the unit SBXMLStorageInfo, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLStorageInfo
{
}

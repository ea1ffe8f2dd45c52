// Stands in for the unit SBXMLTables, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLTables
{
}

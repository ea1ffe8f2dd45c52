// Stands in for the unit SBX509Ext, which the repo lacks: only what the SB*/cs* code calls.
namespace SBX509Ext
{
}

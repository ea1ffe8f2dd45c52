// Stands in for the unit SBSignatureDlg, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSignatureDlg
{
}

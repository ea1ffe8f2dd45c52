// Stands in for part of the unit SBWinCrypt, which the repo lacks.
// SBWinCertStorage/TElWinCertStorage.cs names the unit where it means its routines and constants
// (SBWinCrypt.AT_KEYEXCHANGE beside SBWinCrypt.__Global.CertOpenStore); its alias line names this class,
// which sees both through __Global.
namespace SBWinCrypt
{
	internal class WinCryptUnit : global::SBWinCrypt.__Global
	{
		internal new class __Global : global::SBWinCrypt.__Global { }
	}
}

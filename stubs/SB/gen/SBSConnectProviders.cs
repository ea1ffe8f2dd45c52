// Stands in for the unit SBSConnectProviders, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSConnectProviders
{
	internal enum TSBStorageProviderType
	{
		ptDefault,
		ptMicrosoftBaseDSS,
		ptMicrosoftBaseDSS2,
		ptMicrosoftBase,
		ptMicrosoftSChannel,
		ptMicrosoftSigProv,
		ptMicrosoftEnhanced,
		ptMicrosoftEnhancedAES,
		ptMicrosoftEnhanced10,
		ptMicrosoftSmartCard,
		ptMicrosoftStrong,
		ptCSPGostR34_10_1994,
		ptCSPGostR34_10_2001
	}

}

// Stands in for the unit SBIO, which the repo lacks: only what the SB*/cs* code calls.
namespace SBIO
{
	internal delegate void TSBExtensionsPreparedEvent(object Sender);

	internal delegate void TSBExtensionsReceivedEvent(object Sender);

	internal delegate void TSBOpenConnectionEvent(object Sender);

	internal enum TSBRenegotiationAttackPreventionMode
	{
		rapmCompatible
	}

	internal partial class TSSLVersion
	{
		public TSSLVersion() { }
		public byte Major;
		public byte Minor;
	}

}

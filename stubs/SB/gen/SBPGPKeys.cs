// Stands in for the unit SBPGPKeys, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPKeys
{
	internal partial class TElPGPCustomSecretKey
	{
		/// <summary>
		/// Destroy, Assign, AssignTo and ExportKeyMaterial throw NotImplementedException, and the
		/// subclasses add only public fields.
		/// </summary>
		public TElPGPCustomSecretKey() { }
		public virtual void Destroy() => throw new System.NotImplementedException();
		public virtual void Assign(global::SBPGPKeys.TElPGPCustomSecretKey Source) => throw new System.NotImplementedException();
		public virtual void AssignTo(global::SBPGPKeys.TElPGPCustomSecretKey Dest) => throw new System.NotImplementedException();
		public dynamic FPublicKey;
		public object FKey;
		public global::SBPublicKeyCrypto.TElPublicKeyMaterial ExportKeyMaterial(bool a1) => throw new System.NotImplementedException();
	}

	internal partial class TElPGPPublicSubkey : global::SBPublicKeyCrypto.TElPGPCustomPublicKey
	{
		public TElPGPPublicSubkey() { }
		public global::SBPGPKeys.TElPGPCustomSecretKey SecretKey;
	}

	internal partial class TElPGPSecretKey : global::SBPGPKeys.TElPGPCustomSecretKey
	{
		public TElPGPSecretKey() { }
		public global::SBPublicKeyCrypto.TElPGPCustomPublicKey PublicKey;
	}

}

// Stands in for the unit SBPGPEntities, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPEntities
{
	internal partial class TElPGPSecretKeyEntity
	{
		public TElPGPSecretKeyEntity() { }
		public TElPGPSecretKeyEntity(bool a1) { }
	}

}

/*
 * Holds a secret PGP subkey paired with a public subkey that links back to it, plus a reference to
 * an owning secret key in FSupkey. Copying in either direction goes through Assign, which accepts
 * only subkeys and leaves the copy with no owner.
 */
using SBTypes;
using SBUtils;

namespace SBPGPKeys
{
	[SBTypes.PopulateAsyncMethods(true)]
	internal class TElPGPSecretSubkey : TElPGPCustomSecretKey
	{
		internal TElPGPSecretKey FSupkey;
		
		internal TElPGPPublicSubkey GetPublicKey()
		{
			// The as-cast yields null when FPublicKey is not a TElPGPPublicSubkey.
			return FPublicKey as TElPGPPublicSubkey;
		}

		
		public TElPGPSecretSubkey()
		{
			// Frees whatever entity FKey already holds before a fresh one is created.
			object oldKey = FKey;
			SBUtils.__Global.FreeAndNil(ref oldKey);
			FKey = (SBPGPEntities.TElPGPSecretKeyEntity)oldKey;
			FKey = new SBPGPEntities.TElPGPSecretKeyEntity(true);
			FSupkey = null;
			FPublicKey = new TElPGPPublicSubkey();
			// Back-link so the public half can reach its secret counterpart.
			FPublicKey.FSecretKey = this;
		}
		
		public override void  Destroy()
		{
			base.Destroy();
		}
		
		public override void  Assign(TElPGPCustomSecretKey Source)
		{
			base.Assign(Source);
			if (!(Source is TElPGPSecretSubkey))
			{
				throw new SBPGPExceptions.EElPGPInvalidTypeCastException("Invalid type cast");
			}
			// The copy starts detached from any owning key.
			FSupkey = null;
		}
		
		public override void  AssignTo(TElPGPCustomSecretKey Dest)
		{
			if (!(Dest is TElPGPSecretSubkey))
			{
				throw new SBPGPExceptions.EElPGPInvalidTypeCastException("Invalid type cast");
			}
			(Dest as TElPGPSecretSubkey).Assign(this);
		}
		
		public TElPGPSecretKey Supkey
		{
			get
			{
				return FSupkey;
			}
		}

		public TElPGPPublicSubkey PublicKey
		{
			get
			{
				return GetPublicKey();
			}
		}
	}
}

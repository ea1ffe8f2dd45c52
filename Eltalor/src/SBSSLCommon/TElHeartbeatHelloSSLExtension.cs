/*
 * Carries a one-byte heartbeat mode for an SSL extension of fixed type 15, with a default mode of
 * 1. The Mode property accepts only 1 or 2, while SetExtensionData takes FMode straight from the
 * first received byte.
 */
using SBUtils;
using SBConstants;
using SBSSLConstants;
using SBTypes;

namespace SBSSLCommon
{
	internal class TElHeartbeatHelloSSLExtension : TElCustomSSLExtension
	{
		private byte FMode;
		protected byte GetMode()
		{
			return FMode;
		}

		protected void SetMode(byte Value)
		{
		if ((Value != 2) && (Value != 1))
			throw new EElSSLError("Invalid heartbeat mode value");


		FMode = Value;
	}

	protected override void SetExtensionType(int Value)
	{
	}

	protected override int GetExtensionType()
	{
		return 15;
	}

	protected override void SetExtensionData(byte[] Value)
	{
		base.SetExtensionData(Value);
		FMode = Value[0];
	}

	protected override byte[] GetExtensionData()
	{

		// Rewrites the inherited FExtensionData to a single byte holding the current mode and
		// returns that field's array.
		SBUtils.__Global.SetLength(ref FExtensionData, 1);
		FExtensionData[0] = FMode;
		return FExtensionData;
	}

	public TElHeartbeatHelloSSLExtension() : base()
	{
		FMode = 1;
	}

	public override void Destroy()
	{
		base.Destroy();
	}

	public override void Assign(TElCustomSSLExtension Source)
	{
		if (!(Source is TElHeartbeatHelloSSLExtension))
			throw new EConvertError("Invalid object type");
		base.Assign(Source);
		FMode = ((Source as TElHeartbeatHelloSSLExtension)).FMode;
	}

	public byte Mode
	{
		get
		{
			return GetMode();
		}

		set
		{
			SetMode(value);
				}
	}
 }
}

/*
 * Keeps a list of point-type bytes for an SSL extension whose type is fixed at 11.
 * SetExtensionData parses incoming extension data into FPoints, and GetExtensionData rebuilds
 * outgoing data from FPoints. SetPointType and GetPointType edit and query the same list directly,
 * and each byte is kept at most once.
 */
using SBUtils;
using SBConstants;
using SBSSLConstants;
using SBSSLCommon;

namespace SBSSLCommon
{
	internal class TElECPointSSLExtension : TElCustomSSLExtension
	{
		private byte[] FPoints;
		protected override void SetExtensionType(int Value)
		{
		}

		protected override int GetExtensionType()
		{
		return 11;
    }

    protected override void SetExtensionData(byte[] Value)
    {
		base.SetExtensionData(Value);
		int l = ((Value != null) ? Value.Length : 0);
			// Data is parsed only when it has at least two bytes and its first byte equals the
			// number of bytes after it. E.g. {2,0,1} gives FPoints {0,1}, while {3,0,1} leaves
			// FPoints unchanged even though the base class stored it.
			if (l  < 2)
				return ;

			int p = (int)(Value[0]);
			if (p != l - 1)
				return ;

			SBUtils.__Global.SetLength(ref FPoints, 0);
			for (int i = 1, j = p; i <= j; ++i)
			{
				SBUtils.__Global.SetLength(ref FPoints, ((FPoints != null) ? FPoints.Length : 0) + 1);
				FPoints[((FPoints != null) ? FPoints.Length : 0) - 1] = Value[i];
			}

		}

		protected override byte[] GetExtensionData()
		{
			byte[] retVal = null;
			SBUtils.__Global.SetLength(ref retVal, ((FPoints != null) ? FPoints.Length : 0) + 1);
			// Layout is a prefix byte holding the count modulo 255, then the bytes in order, so
			// FPoints {0,1} yields {2,0,1}.
			retVal[0] = (byte)(((FPoints != null) ? FPoints.Length : 0) % 255);
			for (int i = 1, j = ((FPoints != null) ? FPoints.Length : 0); i <= j; ++i)
				retVal[i] = FPoints[i - 1];


			return retVal;
		}

		public TElECPointSSLExtension() : base()
		{
			SBUtils.__Global.SetLength(ref FPoints, 0);
		}

		public override void Destroy()
		{
			Clear();
		SBUtils.__Global.ReleaseArray(ref FPoints);
		base.Destroy();
	}

	public override void Assign(TElCustomSSLExtension Source)
	{
		if (!(Source is TElECPointSSLExtension))
			throw new EConvertError("Invalid object type");
		base.Assign(Source);
		FPoints = (SBUtils.__Global.CloneArray((Source as TElECPointSSLExtension).FPoints));
	}

	public void SetPointType(byte Point, bool Enabled)
	{
		int index = 0;
		while ((index < ((FPoints != null) ? FPoints.Length : 0)) && !(FPoints[index] == Point))
			++index;

		// Disabling a byte that is present shifts the rest left and shrinks the array. Enabling an
		// absent byte appends it, and any other case changes nothing.
		if (index < ((FPoints != null) ? FPoints.Length : 0) && (!Enabled))
		{
			while (index < ((FPoints != null) ? FPoints.Length : 0) - 1)
			{
				FPoints[index] = FPoints[index + 1];
				++index;
			}

			SBUtils.__Global.SetLength(ref FPoints, ((FPoints != null) ? FPoints.Length : 0) - 1);
		}
		else
		if (index == ((FPoints != null) ? FPoints.Length : 0) && (Enabled))
		{
			SBUtils.__Global.SetLength(ref FPoints, ((FPoints != null) ? FPoints.Length : 0) + 1);
			FPoints[((FPoints != null) ? FPoints.Length : 0) - 1] = Point;
		}
	}

	public bool GetPointType(byte Point)
	{
		int index = 0;
		while ((index < ((FPoints != null) ? FPoints.Length : 0)) && !(FPoints[index] == Point))
			++index;
		return index < ((FPoints != null) ? FPoints.Length : 0);
		}
	}
}

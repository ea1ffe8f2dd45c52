/*
 * Keeps a set of integer curve identifiers for an SSL extension whose type is fixed at 10;
 * SetExtensionType does not change it. SetCurves adds or removes one identifier at a time, so the
 * array never holds duplicates. IsCurveEnabled searches the array, and GetCurve with GetCurveCount
 * let callers walk it by index.
 */
using System;
using SBUtils;
using SBConstants;
using SBSSLConstants;
using SBSSLCommon;
using SBTypes;

namespace SBSSLCommon
{
	internal class TElECCurveSSLExtension : TElCustomSSLExtension
	{
		private int[] FCurves;
		protected override void SetExtensionType(int Value)
		{
			        }

		protected override int GetExtensionType()
		{
			return 10;
		}

		public TElECCurveSSLExtension() : base()
		{
			SBUtils.__Global.SetLength(ref FCurves, 0);
		}

		public override void Destroy()
		{
			Clear();
			SBUtils.__Global.ReleaseArray(ref FCurves);
			base.Destroy();
		}

		public override void Assign(TElCustomSSLExtension Source)
		{
			if (!(Source is TElECCurveSSLExtension))
				throw new EConvertError("Invalid object type");
			base.Assign(Source);
			// Clones the source array, so later SetCurves calls on either object do not change the
			// other.
			FCurves = (SBUtils.__Global.CloneArray((Source as TElECCurveSSLExtension).FCurves));
		}

		public void SetCurves(int Curve, bool Enabled)
		{
			int index = 0;
			while (((index < ((FCurves != null) ? FCurves.Length : 0)) && !(FCurves[index] == Curve)))
				++index;

			// Removal shifts the later entries left by one and shrinks the array, e.g. {23,24,25}
			// with 24 disabled becomes {23,25}. Enabling a curve already present, or disabling one
			// that is absent, changes nothing.
			if ((index < ((FCurves != null) ? FCurves.Length : 0)) && (!Enabled))
			{
				while (index < ((FCurves != null) ? FCurves.Length : 0) - 1)
				{
					FCurves[index] = FCurves[index + 1];
					++index;
				}

				SBUtils.__Global.SetLength(ref FCurves, ((FCurves != null) ? FCurves.Length : 0) - 1);
			}
			else
			if ((index == ((FCurves != null) ? FCurves.Length : 0)) && (Enabled))
			{
				SBUtils.__Global.SetLength(ref FCurves, ((FCurves != null) ? FCurves.Length : 0) + 1);
				FCurves[((FCurves != null) ? FCurves.Length : 0) - 1] = Curve;
			}
		}

		public bool IsCurveEnabled(int Curve)
		{
			bool retVal = false;
			
			for (int i = 0, j = ((FCurves != null) ? FCurves.Length : 0); i < j; ++i)
				if (FCurves[i] == Curve)
				{
					retVal = true;
					break;
				}


			return retVal;
		}

		public int GetCurve(int Index)
		{
			return FCurves[Index];
		}

		public int GetCurveCount()
		{
		return ((FCurves != null) ? FCurves.Length : 0);
    }
  }
}

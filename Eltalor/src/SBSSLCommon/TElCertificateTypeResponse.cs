/*
 * Holds a one-byte certificate-type value for an SSL extension. The CertType property writes that
 * byte through SetExtensionData, which keeps it in FCertType. Reading CertType takes the byte back
 * from the one-byte array that GetExtensionData rebuilds from that field. The extension type keeps
 * a base value of 19, 20 or 9 and falls back to 9 for any other value.
 */
using SBUtils;
using SBConstants;
using SBSSLConstants;
using SBSSLCommon;

namespace SBSSLCommon
{
	internal class TElCertificateTypeResponse : TElCustomSSLExtension
	{
		private byte FCertType;
		private void SetCertType(TElSSLCertificateType Value)
		{
			byte[] T = null;
			SBUtils.__Global.SetLength(ref T, 1);
			T[0] = (byte)(Value);
			SetExtensionData(T);
			SBUtils.__Global.ReleaseArray(ref T);
		}

		private TElSSLCertificateType GetCertType()
		{
			byte[] CT = GetExtensionData();
			TElSSLCertificateType retVal = (TElSSLCertificateType)(CT[0]);
			SBUtils.__Global.ReleaseArray(ref CT);
			return retVal;
		}

		protected override int GetExtensionType()
		{
			int retVal =  base.GetExtensionType();
			if (retVal != 19 && retVal != 20 && retVal != 9)
				retVal = 9;

			return retVal;
		}

		protected override void SetExtensionData(byte[] Value)
		{
			base.SetExtensionData(Value);
			if (((Value != null) ? Value.Length : 0) < 1)
				return ;

			// Arrays shorter than one byte leave FCertType as it was, though the base class has
			// already received them.
			FCertType = Value[0];
		}

		protected override byte[] GetExtensionData()
		{
			byte[] retVal = null;
			SBUtils.__Global.SetLength(ref retVal, 1);
			retVal[0] = FCertType;
			return retVal;
		}

		public TElCertificateTypeResponse() : base()
		{
		}

		public override void Destroy()
		{
			Clear();
			base.Destroy();
		}

		public override void Assign(TElCustomSSLExtension Source)
		{
			if (!(Source is TElCertificateTypeResponse))
				throw new EConvertError("Invalid object type");
			base.Assign(Source);
			this.CertType = (Source as TElCertificateTypeResponse).CertType;
		}

		public TElSSLCertificateType CertType
		{
			get
			{
				return GetCertType();
			}

			set
			{
				SetCertType(value);
				}
		}
	}
}

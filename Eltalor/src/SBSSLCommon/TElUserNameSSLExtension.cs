/*
 * Stores a user name for an SSL extension of fixed type 6, encoded as a length byte followed by
 * UTF-8 bytes. Setting Name builds that encoding and passes it to SetExtensionData, which decodes
 * it back into FUserName. Reading Name rebuilds the encoding from FUserName with GetExtensionData
 * and then decodes it again.
 */
using SBUtils;
using SBConstants;
using SBSSLConstants;
using SBStrUtils;
using SBSSLCommon;

namespace SBSSLCommon
{
	internal class TElUserNameSSLExtension : TElCustomSSLExtension
	{
		private string FUserName;
		private void FSetUserName(string User)
		{
			byte[] nameData = SBStrUtils.__Global.StrToUTF8(User);
			int len = (nameData != null) ? nameData.Length : 0;
			// Prepends the UTF-8 byte count as a single byte, followed by the UTF-8 bytes of the name.
			byte[] data = null;
			SBUtils.__Global.SetLength(ref data, len + 1);
			data[0] = (byte)(len);
			SBUtils.__Global.SBMove(nameData, 0, data, 1, len);
			SetExtensionData(data);
		}

		private string FGetUserName()
		{
			byte[] data = GetExtensionData();
			string retVal = "";
			// Skips the length byte and decodes as many UTF-8 bytes as that byte states.
			if (((data != null) ? data.Length : 0) > 0)
				retVal = SBStrUtils.__Global.UTF8ToStr(SBUtils.__Global.CloneArray(data, 1, data[0]));

			return retVal;
		}

		protected override void SetExtensionType(int Value)
		{
		}

		protected override int GetExtensionType()
		{
			return 6;
		}

		protected override void SetExtensionData(byte[] Value)
		{
			base.SetExtensionData(Value);
			byte[] nameData;
			int l = ((Value != null) ? Value.Length : 0);
			if (l < 1)
				return ;

			int nameLen = Value[0];
			// Data is decoded only when the first byte equals the number of bytes that follow.
			// E.g. {3,'b','o','b'} sets "bob", while a mismatch or empty input leaves FUserName
			// unchanged.
			if (nameLen != l - 1)
				return ;

			nameData = SBUtils.__Global.CloneArray(Value, 1, nameLen);
			FUserName = SBStrUtils.__Global.UTF8ToStr(nameData);
			SBUtils.__Global.ReleaseArray(ref nameData);
		}

		protected override byte[] GetExtensionData()
		{
			byte[] retVal = null;
			byte[] nameData = null;

			SBUtils.__Global.SetLength(ref retVal, 1);
			nameData = SBStrUtils.__Global.StrToUTF8(FUserName);
			int nameLen = (nameData != null) ? nameData.Length : 0;
			SBUtils.__Global.SetLength(ref retVal, nameLen + 1);
			// The length byte is capped at 255, the largest value a single byte holds.
			if (nameLen > 255)
				nameLen = 255;

			retVal[0] = (byte)(nameLen);
			SBUtils.__Global.SBMove(nameData, 0, retVal, 1, nameLen);
			SBUtils.__Global.ReleaseArray(ref nameData);
			return retVal;
		}

		public TElUserNameSSLExtension() : base()
		{
		}

		public override void Destroy()
		{
			FUserName = "";
			Clear();
			base.Destroy();

		}

		public override void Assign(TElCustomSSLExtension Source)
		{
		if (!(Source is TElUserNameSSLExtension))
			throw new EConvertError("Invalid object type");
		base.Assign(Source);
		FUserName = (Source as TElUserNameSSLExtension).FUserName;
	}

	public string Name
	{
		get
		{
			return FGetUserName();
		}

		set
		{
			FSetUserName(value);
				}
	}
 }
}

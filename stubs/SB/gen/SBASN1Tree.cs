// Stands in for the unit SBASN1Tree, which the repo lacks: only what the SB*/cs* code calls.
namespace SBASN1Tree
{
	internal partial class TElASN1ConstrainedTag : TElASN1CustomTag
	{
		/// <summary>
		/// The library's loading routines parse the DER buffer into child tags; these throw
		/// NotImplementedException instead.
		/// </summary>
		public TElASN1ConstrainedTag() { }
		public static global::SBASN1Tree.TElASN1ConstrainedTag CreateInstance() => new TElASN1ConstrainedTag();
		public bool LoadFromBuffer(byte[] a1) => throw new System.NotImplementedException();
		/// <summary>
		/// Count is a plain field that nothing here updates, so it stays 0 unless set, unlike the
		/// library, where it counts the child tags.
		/// </summary>
		public int Count;
		public TElASN1CustomTag GetField(int a1) => throw new System.NotImplementedException();
		public int LoadFromBufferSingle(byte[] a1) => throw new System.NotImplementedException();
		public int AddField(bool a1) => throw new System.NotImplementedException();
		public bool LoadFromBuffer(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public byte[] Content;
	}

	internal partial class TElASN1CustomTag
	{
		public TElASN1CustomTag() { }
		public int TagId;
		public bool WriteHeader;
		public virtual void SaveToBuffer(ref byte[] a1, ref int a2) => throw new System.NotImplementedException();
		public static global::SBASN1Tree.TElASN1ConstrainedTag op_Implicit(TElASN1CustomTag a1) => (TElASN1ConstrainedTag)a1;
		public bool CheckType(int a1, bool a2) => TagId == a1 && (this is TElASN1ConstrainedTag) == a2;
	}

	internal partial class TElASN1SimpleTag : TElASN1CustomTag
	{
		public TElASN1SimpleTag() { }
		public byte[] Content;
		public void SaveToBuffer(ref byte[] a1, int a2, ref int a3) => throw new System.NotImplementedException();
	}

	internal partial class TElECDomainParameters
	{
		public TElECDomainParameters() { }
		public void Reset() => throw new System.NotImplementedException();
		public byte[] CurveOID;
		public int Curve;
		public object Field;
		public int FieldType;
		public byte[] P;
		public object M;
		public object K1;
		public object K2;
		public object K3;
		public byte[] A;
		public byte[] B;
		public byte[] N;
		public byte[] X;
		public byte[] Y;
		public object H;
		public byte[] Seed;
	}

	internal enum TSBRSAKeyTransportMethod
	{
		rktmPKCS1,
		rktmOAEP
	}

	internal enum TSBXMLKeyWrapMethod
	{
		xkwTripleDES,
		xkwAES128,
		xkwAES192,
		xkwAES256,
		xkwCamellia128,
		xkwCamellia192,
		xkwCamellia256,
		xkwSEED128
	}

}

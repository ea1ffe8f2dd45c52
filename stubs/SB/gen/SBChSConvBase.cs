// Stands in for the unit SBChSConvBase, which the repo lacks: only what the SB*/cs* code calls.
namespace SBChSConvBase
{
	internal partial class __Global
	{
		public __Global() { }
		public static void RegisterCharset(object a1) => throw new System.NotImplementedException();
	}

	internal partial class TPlASCII
	{
		public TPlASCII() { }
		protected internal virtual string GetAliases() => throw new System.NotImplementedException();
		public virtual string GetCategory() => throw new System.NotImplementedException();
		public virtual string GetDescription() => throw new System.NotImplementedException();
		public virtual global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		public TPlASCII(int a1) { }
		public TPlASCII(bool a1) { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(int Shift) => throw new System.NotImplementedException();
			public virtual object @new(bool NoInit) => throw new System.NotImplementedException();
			public static global::SBChSConvBase.TPlCharset.MetaClass Instance;
		}

	}

	internal partial class TPlCharset
	{
		public TPlCharset() { }
		public virtual bool CanConvert(uint Char) => throw new System.NotImplementedException();
		public virtual global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		public TPlCharset(int a1) { }
		public TPlCharset(bool a1) { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(int Shift) => throw new System.NotImplementedException();
			public virtual object @new(bool NoInit) => throw new System.NotImplementedException();
		}

	}

	internal partial class TPlConvertingCharset
	{
		public TPlConvertingCharset() { }
		protected internal virtual void ConvertFrom(ref int C1, ref int C2) => throw new System.NotImplementedException();
		protected internal virtual global::SBChSConvBase.TPlCharset.MetaClass GetBaseCharsetClass() => throw new System.NotImplementedException();
		public virtual global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		public TPlConvertingCharset(int a1) { }
		public TPlConvertingCharset(bool a1) { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(int Shift) => throw new System.NotImplementedException();
			public virtual object @new(bool NoInit) => throw new System.NotImplementedException();
		}

	}

	internal partial class TPlCustomEUCCharset
	{
		public TPlCustomEUCCharset() { }
		protected internal virtual global::SBChSConvBase.TPlCharset.MetaClass GetCharsetClass(int Index) => throw new System.NotImplementedException();
		protected internal virtual int GetCharsetsCount() => throw new System.NotImplementedException();
		protected internal virtual int GetCharsetShift(int Index) => throw new System.NotImplementedException();
		protected internal virtual string GetAliases() => throw new System.NotImplementedException();
		public virtual string GetCategory() => throw new System.NotImplementedException();
		public virtual string GetDescription() => throw new System.NotImplementedException();
		public virtual global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		public TPlCustomEUCCharset(bool a1) { }
		public TPlCustomEUCCharset(int a1) { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(bool NoInit) => throw new System.NotImplementedException();
			public virtual object @new(int Shift) => throw new System.NotImplementedException();
		}

	}

	internal partial class TPlCustomISO_2022Charset
	{
		public TPlCustomISO_2022Charset() { }
		protected internal virtual global::SBChSConvBase.TPlCharset.MetaClass GetCharsetClass(int Index) => throw new System.NotImplementedException();
		protected internal virtual int GetCharsetsCount() => throw new System.NotImplementedException();
		protected internal virtual byte[] GetCharsetDesignationString(int Index) => throw new System.NotImplementedException();
		protected internal virtual int GetCharsetGroup(int Index) => throw new System.NotImplementedException();
		protected internal virtual int GetGroupsCount() => throw new System.NotImplementedException();
		protected internal virtual byte[] GetGroupShiftString(int GroupIndex) => throw new System.NotImplementedException();
		protected internal virtual string GetAliases() => throw new System.NotImplementedException();
		public virtual string GetCategory() => throw new System.NotImplementedException();
		public virtual string GetDescription() => throw new System.NotImplementedException();
		public virtual global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		public TPlCustomISO_2022Charset(bool a1) { }
		public TPlCustomISO_2022Charset(int a1) { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(bool NoInit) => throw new System.NotImplementedException();
			public virtual object @new(int Shift) => throw new System.NotImplementedException();
		}

	}

	internal partial class TPlISO_8859_1
	{
		public TPlISO_8859_1() { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public static global::SBChSConvBase.TPlCharset.MetaClass Instance;
		}

	}

	internal partial class TPlMixedCharset
	{
		public TPlMixedCharset() { }
		protected internal virtual global::SBChSConvBase.TPlCharset.MetaClass GetCharsetClass(int Index) => throw new System.NotImplementedException();
		protected internal virtual int GetCharsetsCount() => throw new System.NotImplementedException();
		protected internal virtual int GetCharsetShift(int Index) => throw new System.NotImplementedException();
		public virtual int ConvertFromUCS(uint Char) => throw new System.NotImplementedException();
		public virtual int ConvertToUCS(global::System.IO.Stream Stream, out uint Char) => throw new System.NotImplementedException();
		public virtual int ConvertBufferToUCS(byte[] Buffer, int Offset, int Count, bool IsLastChunk, out uint Char) => throw new System.NotImplementedException();
		public virtual global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		protected internal virtual string GetAliases() => throw new System.NotImplementedException();
		public virtual string GetCategory() => throw new System.NotImplementedException();
		public virtual string GetDescription() => throw new System.NotImplementedException();
		public TPlMixedCharset(int a1) { }
		public TPlMixedCharset(bool a1) { }
		public int FCount;
		public byte[] FCharsets;
		public global::SBHTTPSClient.TElHTTPSClient Buffer;
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(int Shift) => throw new System.NotImplementedException();
			public virtual object @new(bool NoInit) => throw new System.NotImplementedException();
		}

	}

	internal partial class TPlTableCharset
	{
		public TPlTableCharset() { }
		public virtual global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		protected internal virtual string GetAliases() => throw new System.NotImplementedException();
		public virtual string GetCategory() => throw new System.NotImplementedException();
		public virtual string GetDescription() => throw new System.NotImplementedException();
		public TPlTableCharset(int a1) { }
		public TPlTableCharset(bool a1) { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(int Shift) => throw new System.NotImplementedException();
			public virtual object @new(bool NoInit) => throw new System.NotImplementedException();
		}

	}

}

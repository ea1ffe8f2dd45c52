// Stands in for the unit SBXMLCharsets, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCharsets
{
	internal partial class EElXMLEncodingError : global::System.Exception
	{
		public EElXMLEncodingError() { }
		/// <summary>
		/// Code and message are dropped, so Message shows only the default .NET text rather than
		/// the text the real class carries.
		/// </summary>
		public EElXMLEncodingError(int a1, string a2) { }
	}

	internal partial class TElXMLCodec
	{
		public TElXMLCodec() { }
		/// <summary>
		/// Each codec and parser method in this stub throws NotImplementedException, and the fields
		/// store values that nothing reads, so nothing here encodes or parses.
		/// </summary>
		public void WriteStartup() => throw new System.NotImplementedException();
		public string Name;
		public global::System.IO.Stream Stream;
		public void Flush() => throw new System.NotImplementedException();
		public void MigrateTo(global::SBXMLCharsets.TElXMLCodec a1) => throw new System.NotImplementedException();
		public bool WriteBOM;
		internal partial class MetaClass
		{
			public MetaClass() { }
			public static readonly MetaClass Instance = new MetaClass();
			public global::SBXMLCharsets.TElXMLCodec GetCodec(string a1) => throw new System.NotImplementedException();
		}

	}

	internal partial class TElXMLParser
	{
		public TElXMLParser() { }
		public bool sEOF() => throw new System.NotImplementedException();
		public int CheckForMulti(int[] a1, bool a2) => throw new System.NotImplementedException();
		public void RaiseExc(string a1) => throw new System.NotImplementedException();
		public string GetWhile(int a1) => throw new System.NotImplementedException();
		public bool FLastCharUsed;
		public global::SBXMLCharsets.TElXMLCodec fOEnc;
		public void Write(object a1) => throw new System.NotImplementedException();
		public TElXMLParser(global::SBXMLCore.TElXMLDOMDocument a1, bool a2, string a3, bool a4) { }
		public long LastPos;
		public bool CheckFor(string a1, bool a2) => throw new System.NotImplementedException();
		public char Last;
		public long sPos;
		public void NextChar() => throw new System.NotImplementedException();
		public void SkipBlank() => throw new System.NotImplementedException();
		public void ExpectString(string a1) => throw new System.NotImplementedException();
		public global::SBXMLCharsets.TElXMLCodec fDocEnc;
	}

	internal partial class TElXMLStringCodec : global::SBXMLCharsets.TElXMLCodec
	{
		public TElXMLStringCodec() { }
		public string Data;
	}

	internal partial class TElXMLUTF8Codec : global::SBXMLCharsets.TElXMLCodec
	{
		public TElXMLUTF8Codec() { }
		public TElXMLUTF8Codec(global::System.IO.Stream a1) { }
	}

}

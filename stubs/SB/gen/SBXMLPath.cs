// Stands in for the unit SBXMLPath, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLPath
{
	internal partial class TElXPath
	{
		public TElXPath() { }
		public void ProcessQuery(string a1, global::SBXMLCore.TElXMLNodeSet a2, global::SBXMLCore.TElXMLDOMNode a3, global::SBXMLCore.TElXMLNamespaceMap a4, object a5) => throw new System.NotImplementedException();
		public global::SBXMLPath.TSBXPathCustomFunctionEvent OnCustomFunction;
	}

	internal delegate void TSBXPathCustomFunctionEvent(object Sender, string FunctionName, ref global::System.Collections.ArrayList List);

}

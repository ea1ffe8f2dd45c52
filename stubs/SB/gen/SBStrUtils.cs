// Stands in for the unit SBStrUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBStrUtils
{
	internal partial class __Global
	{
		public static string EmptyString;
		public static bool StringIsEmpty(string a1) => string.IsNullOrEmpty(a1);
		public static string StringTrim(object a1) => global::System.Convert.ToString(a1).Trim();
		public static bool StringStartsWith(string a1, string a2) => a1.StartsWith(a2, global::System.StringComparison.Ordinal);
		/// <summary>
		/// Members that throw NotImplementedException here do no string work at all; only the ones
		/// with bodies forward to .NET.
		/// </summary>
		public static int StringIndexOf(object a1, object a2) => throw new System.NotImplementedException();
		public static string StringSubstring(string a1, int a2, object a3) => throw new System.NotImplementedException();
		public static string StringToLowerInvariant(object a1) => global::System.Convert.ToString(a1).ToLowerInvariant();
		public static char StringToUpperInvariant(string a1) => throw new System.NotImplementedException();
		public static bool StringSplitPV(string a1, out string a2, out string a3) => throw new System.NotImplementedException();
		public static string IntToStr(long a1) => a1.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
		public static bool StringEquals(string a1, string a2) => string.Equals(a1, a2, global::System.StringComparison.Ordinal);
		public static byte[] SBCopy(byte[] a1) => global::SBUtils.__Global.CloneArray(a1);
		public static byte[] SBCopy(byte[] a1, int a2, int a3) => global::SBUtils.__Global.CloneArray(a1, a2, a3);
		public static byte[] StrToUTF8(string a1) => global::System.Text.Encoding.UTF8.GetBytes(a1 ?? "");
		public static byte[] EncodeString(string a1, string a2) => throw new System.NotImplementedException();
		/// <summary>
		/// ParseURL throws before writing any of its ref outputs, so the callers' variables keep
		/// their old values.
		/// </summary>
		public static void ParseURL(string a1, bool a2, ref string a3, ref string a4, ref string a5, ref string a6, ref ushort a7, ref string a8, ref string a9, ref string a10) => throw new System.NotImplementedException();
		public static string StringSubstring(string a1, int a2) => throw new System.NotImplementedException();
		public static string StringToLower(string a1) => a1.ToLower();
		public static int SBPos(byte[] a1, byte[] a2, int a3) => throw new System.NotImplementedException();
		public static byte[] Copy(byte[] a1) => global::SBUtils.__Global.CloneArray(a1);
		public static void ParseURL(string a1, bool a2, ref string a3, ref string a4, ref string a5, ref string a6, ref ushort a7, ref string a8, ref string a9, ref string a10, string a11) => throw new System.NotImplementedException();
		public static bool StringEquals(string a1, string a2, bool a3) => string.Equals(a1, a2, a3 ? global::System.StringComparison.OrdinalIgnoreCase : global::System.StringComparison.Ordinal);
		public static string StringToUpper(object a1) => global::System.Convert.ToString(a1).ToUpper();
		public static int StrToIntDef(string a1, int a2) => int.TryParse(a1, out var v) ? v : a2;
		public static int StrToInt(object a1) => int.Parse(global::System.Convert.ToString(a1));
		public static bool StringStartsWith(string a1, string a2, bool a3) => a1.StartsWith(a2, a3 ? global::System.StringComparison.OrdinalIgnoreCase : global::System.StringComparison.Ordinal);
		public static string StringTrimEnd(object a1) => global::System.Convert.ToString(a1).TrimEnd();
		public static string StringTrimStart(object a1) => global::System.Convert.ToString(a1).TrimStart();
		public static string StringRemove(string a1, int a2, int a3) => a1.Remove(a2, a3);
		public static byte[] Copy(byte[] a1, int a2, int a3) => global::SBUtils.__Global.CloneArray(a1, a2, a3);
		public static string ComposeURL(string a1, string a2, string a3, string a4, ushort a5, string a6, object a7, object a8) => throw new System.NotImplementedException();
		public static bool StringEndsWith(string a1, string a2) => a1.EndsWith(a2, global::System.StringComparison.Ordinal);
		public static string OIDToStr(byte[] a1) => throw new System.NotImplementedException();
		public static int SBRightPos(string a1, string a2) => throw new System.NotImplementedException();
		public static string UTF8ToStr(byte[] a1) => global::System.Text.Encoding.UTF8.GetString(a1 ?? new byte[0]);
		public static string LowerCase(object a1) => global::System.Convert.ToString(a1).ToLower();
		public static int StringLength(string a1) => a1 == null ? 0 : a1.Length;
		public static byte[] StrToOID(string a1) => throw new System.NotImplementedException();
		public static string Trim(string a1) => a1.Trim();
	}

}

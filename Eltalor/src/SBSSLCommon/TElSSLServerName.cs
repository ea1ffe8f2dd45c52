/*
 * Holds one entry of a server name list, a name type and a string; Destroy drops the string before
 * the base destruction runs.
 */
using SBUtils;
using SBStrUtils;
using SBConstants;
using SBSSLConstants;
using SBSSLCommon;
using SBCustomCertStorage;
using SBASN1Tree;
using SBASN1;
using SBASN1Tags;
using SBX509;
using SBTypes;

namespace SBSSLCommon
{
	internal class TElSSLServerName : TSBDisposableBase
	{
		internal TSBSSLServerNameType FNameType;
		internal string FName;

		public override void Destroy()
		{
			FName = null;
			base.Destroy();
		}

		public TSBSSLServerNameType NameType
		{
			get { return FNameType; }
			set { FNameType = value; }
		}

		public string Name
		{
			get { return FName; }
			set { FName = value; }
		}
	}
}

// Stands in for the licence routines of the unit SBUtils, which the repo lacks.
// No key is held or made here: the check always refuses.
namespace SBUtils
{
	internal partial class __Global
	{
		public static void CheckLicenseKey() => CheckLicenseKey(0);

		public static void CheckLicenseKey(int Package) => throw new EElLicenseError("No licence key for package " + Package + ".");

		public static bool SwSPackageIncluded(int Package) => false;
	}

	internal class EElLicenseError : System.Exception
	{
		public EElLicenseError() { }
		public EElLicenseError(string Message) : base(Message) { }
	}
}

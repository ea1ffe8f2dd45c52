// Stands in for the unit SBTypes, which the repo lacks: the attribute that the components carry.
namespace SBTypes
{
	[System.AttributeUsage(System.AttributeTargets.Class)]
	internal class PopulateAsyncMethodsAttribute : System.Attribute
	{
		public PopulateAsyncMethodsAttribute(bool Populate) { }
	}
}

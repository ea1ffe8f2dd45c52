/*
 * Reads a child element's text from LINQ to XML, returning the given default or an empty string
 * when the child is absent.
 */
namespace Lorlarex.Win.Forms.Lursoft
{
    public static class ExtensionMethods
    {
        public static string TryGetElementValue(this System.Xml.Linq.XElement parentEl, string elementName, string defaultValue = null)
        {
            if (parentEl.Element(elementName) == null)
                return defaultValue ?? "";

            return parentEl.Element(elementName).Value;
        }
    }
}

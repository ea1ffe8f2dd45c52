/*
 * Holds one filter entry: a numeric field identifier paired with its display caption.
 */
namespace Lorlarex.InteropUC.Content
{
    public struct filters
    {
        public int FieldID;
        public string FieldCaption;
    }
}

/*
 * Wraps one string value and copies it to or from the contract's CodeStructure: ToSchemaItem fills
 * a given item, and FromSchemaItem reads from one.
 */
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// A coded value of the envelope schema.
    /// </summary>
    public class Code
    {
        public Code() { }
        public Code(string value) { Value = value; }

        public string Value { get; set; }

        internal void ToSchemaItem(CodeStructure item)
        {
            item.Value = Value;
        }

        internal void FromSchemaItem(CodeStructure item)
        {
            Value = item.Value;
        }
    }
}

namespace Lorlarex.Data
{
    public partial class SectionClassificatorsValidFromTo
    {
        /// <summary>
        /// The name the section classifier screen uses for ID (its date grid's "id" column); not
        /// part of the model.
        /// </summary>
        public int id { get { return ID; } set { ID = value; } }
    }
}

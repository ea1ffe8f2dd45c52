/*
 * Holds Officer objects and converts the whole set to and from an OfficerStructure array for the
 * schema layer. The Add overloads build an Officer from name parts, with a null position when none
 * is given.
 */
using System.Collections.Generic;
using System.Linq;
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class OfficerCollection : BaseCollection<Officer>
    {
        internal OfficerCollection() : base() { }

        public void Add(string name, string surname)
        {
            Add(name, surname, null);
        }

        public void Add(string name, string surname, string position)
        {
            Officer officer = new Officer(name, surname, position);
            Add(officer);
        }

        internal OfficerStructure[] SchemaType
        {
            get
            {
                // An empty collection yields null rather than an empty array.
                OfficerStructure[] list = null;
                if (Count > 0)
                {
                    list = this.Select(s => s.SchemaType).ToArray();
                }
                return list;
            }
            set 
            {
                // A null array is ignored, and officers from a given array are appended to the
                // existing ones, not swapped in for them.
                if (value != null)
                {
                    IEnumerable<Officer> objList = value.Select(s => new Officer { SchemaType = s });
                    this.AddRange(objList);
                }
            }
        }
    }
}

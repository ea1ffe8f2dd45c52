/*
 * Presents the information-system entries of a shared CorrespondentCollection as an
 * ICollection<InformationSystem>, keeping no list of its own. Every read (Count, Contains, CopyTo,
 * enumeration) filters the correspondent list on IsInformationSystem and projects each match to
 * its InformationSystem, so results follow whatever the correspondent list holds at that moment.
 * Writes go back to that list: Add goes through AddInformationSystem, and Remove and Clear take
 * out the wrapping Correspondent entries. InformationSystem converts itself to and from
 * InformationSystemTypeStructure through its SchemaType property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class InformationSystemCollection : ICollection<InformationSystem>
    {
        private CorrespondentCollection _correspondentList;

        public int Count
        {
            // The filter runs again on each read, so every Count call walks the whole
            // correspondent list.
            get { return InformationSystem.Count(); }
        }

        public bool IsReadOnly
        {
            get { return _correspondentList.IsReadOnly; }
        }

        internal InformationSystemCollection(CorrespondentCollection correspondentList)
        {
            _correspondentList = correspondentList;
        }

        public void Add(InformationSystem informationSystem)
        {
            if (informationSystem == null) throw ExceptionBuilder.ArgumentNull("informationSystem");
            _correspondentList.AddInformationSystem(informationSystem);
        }

        public void Clear()
        {
            // Walking from the end keeps the indexes still to be visited valid after RemoveAt;
            // correspondents of other kinds stay in the list.
            for (int i = _correspondentList.Count - 1; i >= 0; i--)
            {
                if (_correspondentList[i].IsInformationSystem)
                {
                    _correspondentList.RemoveAt(i);
                }
            }
        }

        public bool Contains(InformationSystem informationSystem)
        {
            if (informationSystem == null)
            {
                return false;
            }

            return _correspondentList.Any(c => c.IsInformationSystem && c.InformationSystem == informationSystem);
        }

        public void CopyTo(InformationSystem[] array, int arrayIndex)
        {
            // The filtered items are first copied into a list, and List<T>.CopyTo then checks the
            // array's size and index.
            InformationSystem.ToList().CopyTo(array, arrayIndex);
        }

        public bool Remove(InformationSystem item)
        {
            // Only the first matching correspondent is removed, and false is returned when none
            // matches.
            Correspondent corr = _correspondentList.FirstOrDefault(c => c.IsInformationSystem && c.InformationSystem == item);
            return corr == null ? false : _correspondentList.Remove(corr);
        }


        public IEnumerator<InformationSystem> GetEnumerator()
        {
            return InformationSystem.GetEnumerator();
        }


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return InformationSystem.GetEnumerator();
        }


        /// <summary>
        /// Deferred LINQ query, so each enumeration reflects the correspondent list as it is then.
        /// </summary>
        private IEnumerable<InformationSystem> InformationSystem
        {
            get
            {
                return _correspondentList.Where(c => c.IsInformationSystem).Select(c => c.InformationSystem);
            }
        }
    }

    public class InformationSystem : Code
    {
        public InformationSystem() : base() { }
        public InformationSystem(string value) : base(value) { }

        internal InformationSystemTypeStructure SchemaType
        {
            get
            {
                // Each read builds a new structure, so changes made to the returned object do not
                // reach this instance.
                InformationSystemTypeStructure type = new InformationSystemTypeStructure();
                this.ToSchemaItem(type);
                return type;
            }
            set
            {
                this.FromSchemaItem(value);
            }
        }
    }
}

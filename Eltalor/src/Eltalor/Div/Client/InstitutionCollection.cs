/*
 * Presents the institution entries of a shared CorrespondentCollection as an
 * ICollection<Institution>, holding no list itself. Reads filter the correspondent list on
 * IsInstitution and project each match to its Institution, so every call reflects the current
 * list. Add passes through AddInstitution after rejecting null, while Remove and Clear delete the
 * wrapping Correspondent entries from the shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltalor.Div.Client
{
    public class InstitutionCollection : ICollection<Institution>
    {
        private CorrespondentCollection _correspondentList;

        public int Count
        {
            get { return Institutions.Count(); }
        }

        public bool IsReadOnly
        {
            get { return _correspondentList.IsReadOnly; }
        }

        internal InstitutionCollection(CorrespondentCollection correspondentList)
        {
            _correspondentList = correspondentList;
        }

        public void Add(Institution institution)
        {
            if (institution == null) throw ExceptionBuilder.ArgumentNull("institution");

            _correspondentList.AddInstitution(institution);
        }

        public void Clear()
        {
            // Iterating backwards keeps the unvisited indexes valid while RemoveAt shifts later
            // entries; non-institution correspondents are left in place.
            for (int i = _correspondentList.Count - 1; i >= 0; i--)
            {
                if (_correspondentList[i].IsInstitution)
                {
                    _correspondentList.RemoveAt(i);
                }
            }
        }

        public bool Contains(Institution institution)
        {
            if (institution == null)
            {
                return false;
            }

            return _correspondentList.Any(c => c.IsInstitution && c.Institution == institution);
        }

        public void CopyTo(Institution[] array, int arrayIndex)
        {
            // Copying through a temporary list lets List<T>.CopyTo do the bounds checks on the
            // target array.
            Institutions.ToList().CopyTo(array, arrayIndex);
        }

        public bool Remove(Institution item)
        {
            Correspondent corr = _correspondentList.FirstOrDefault(c => c.IsInstitution && c.Institution == item);
            // Removes only the first matching correspondent and reports false when there is none.
            return corr == null ? false : _correspondentList.Remove(corr);
        }

        #region IEnumerable<Institution> Members

        public IEnumerator<Institution> GetEnumerator()
        {
            return Institutions.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Institutions.GetEnumerator();
        }

        #endregion

        private IEnumerable<Institution> Institutions
        {
            get
            {
                return _correspondentList.Where(c => c.IsInstitution).Select(c => c.Institution);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Security.Cryptography;

using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Privaatisikute kollektsioon
    /// </summary>
    public class PrivatePersonCollection : ICollection<PrivatePerson>
    {
        /// <summary>
        /// Every operation reads or writes this shared list, so this collection holds no items of
        /// its own and always reflects private persons added through any path.
        /// </summary>
        private CorrespondentCollection _correspondentList;

        /// <summary>
        /// Kollektsiooni elementide arv
        /// </summary>
        public int Count
        {
            // Count re-filters the whole shared list on each call, so it costs time proportional
            // to all correspondents, not just private persons.
            get { return PrivatePersons.Count(); }
        }

        /// <summary>
        /// Tagastab true, kui kollektsioon ei võimalda muutmist.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _correspondentList.IsReadOnly; }
        }

        /// <summary>
        /// Privaatisikute kollektsiooni konstruktor
        /// </summary>
        /// <param name="correspondentList">Koosseisu loendi objekt</param>
        internal PrivatePersonCollection(CorrespondentCollection correspondentList)
        {
            _correspondentList = correspondentList;
        }

        /// <summary>
        /// Lisab kollektsiooni privaatisiku
        /// </summary>
        /// <param name="privatePerson">Privaatisik</param>
        public void Add(PrivatePerson privatePerson)
        {
            if (privatePerson == null)
            {
                throw ExceptionBuilder.ArgumentNull("privatePerson");
            }

            // Delegates to the shared list, which wraps the person in a new Correspondent; adding
            // the same instance twice yields two entries.
            _correspondentList.AddPrivatePerson(privatePerson);
        }

        /// <summary>
        /// Kustutab kollektsioonist kõik privaatisikud
        /// </summary>
        public void Clear()
        {
            // Walks backwards so that RemoveAt does not shift the indexes still to be visited;
            // institutions and information systems are left in place.
            for (int i = _correspondentList.Count - 1; i >= 0; i--)
            {
                if (_correspondentList[i].IsPrivatePerson)
                {
                    _correspondentList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Kontrollib, kas kollektsioonis on konkreetne privaatisik
        /// </summary>
        /// <param name="privatePerson">Privaatisik</param>
        /// <returns>Kas kollektsioon sisaldab privaatisikut</returns>
        public bool Contains(PrivatePerson privatePerson)
        {
            if (privatePerson == null)
            {
                return false;
            }

            // Casting to object forces reference comparison, so a different PrivatePerson with
            // equal names is not found even if the type overrides equality.
            return _correspondentList.Any(c => c.IsPrivatePerson && (object)c.PrivatePerson == (object)privatePerson);
        }

        /// <summary>
        /// Kopeerib kollektsiooni objektid olemasolevasse kollektsiooni
        /// </summary>
        /// <param name="array">Objektide massiiv</param>
        /// <param name="arrayIndex">Massiivi indeks, millest alates hakkab kollektsioon täituma</param>
        public void CopyTo(PrivatePerson[] array, int arrayIndex)
        {
            // Materialises the filtered view first because a lazy sequence has no CopyTo; the
            // array must have room from arrayIndex for Count items.
            this.PrivatePersons.ToList().CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Kustutab kollektsioonist objekti
        /// </summary>
        /// <param name="item">Privaatisik</param>
        /// <returns>Kas õnnestus kollektsioonist eemaldada</returns>
        public bool Remove(PrivatePerson item)
        {
            // Matches by reference like Contains and removes only the first wrapping Correspondent
            // when the same instance was added more than once.
            Correspondent privatePerson =
                _correspondentList.FirstOrDefault(c => c.IsPrivatePerson && (object)c.PrivatePerson == (object)item);

            // A null or unknown item yields false rather than an exception.
            return (privatePerson != null && this._correspondentList.Remove(privatePerson));
        }

        /// <summary>
        /// Tagastab privaatisikute iteraatori
        /// </summary>
        /// <returns>Privaatisikute iteraator</returns>
        public IEnumerator<PrivatePerson> GetEnumerator()
        {
            return this.PrivatePersons.GetEnumerator();
        }

        /// <summary>
        /// Tagastab privaatisikute iteraatori
        /// </summary>
        /// <returns>Privaatisikute iteraator</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.PrivatePersons.GetEnumerator();
        }

        #region Privaatsed liikmed

        /// <summary>
        /// Filtreeritud privaatisikute loend
        /// </summary>
        private IEnumerable<PrivatePerson> PrivatePersons
        {
            get
            {
                // Lazy query: enumerating it while the shared list is modified follows the
                // underlying enumerator's rules for concurrent change.
                return _correspondentList
                    .Where(c => c.IsPrivatePerson)
                    .Select(c => c.PrivatePerson);
            }
        }

        #endregion
    }

    /// <summary>
    /// Suhtleja kollektsioon
    /// </summary>
    public class CorrespondentCollection : BaseCollection<Correspondent>
    {
        /// <summary>
        /// Võimaldab manipuleerida asutustega
        /// </summary>
        public InstitutionCollection Institutions { get; private set; }
        /// <summary>
        /// Võimaldab manipuleerida privaatisikutega
        /// </summary>
        public PrivatePersonCollection PrivatePersons { get; private set; }
        /// <summary>
        /// Võimaldab manipuleerida IT-süsteemidega
        /// </summary>
        public InformationSystemCollection InformationSystems { get; private set; }

        /// <summary>
        /// Hangib/määrab andmeväljavahetuse standardskeemis kirjeldatud objektide massiivi
        /// </summary>
        internal CorrespondentStructure[] SchemaType
        {
            get
            {
                // An empty collection yields null rather than an empty array, so the serialized
                // structure omits the element.
                CorrespondentStructure[] retVal = null;
                if (this.Count > 0)
                {
                    retVal = this.Select(c => c.SchemaType).ToArray();
                }

                return retVal;
            }
            set
            {
                // A null array adds nothing; otherwise the items are appended to existing entries,
                // not replacing them.
                if (value != null)
                {
                    foreach (CorrespondentStructure correspondent in value)
                    {
                        Correspondent c = new Correspondent(correspondent);
                        this.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// Suhtluskaaslaste kollektsiooni konstruktor
        /// </summary>
        internal CorrespondentCollection()
        {
            // Each typed view receives this instance, so all three views share one list and see
            // each other's changes.
            Institutions = new InstitutionCollection(this);
            PrivatePersons = new PrivatePersonCollection(this);
            InformationSystems = new InformationSystemCollection(this);
        }

        /// <summary>
        /// Lisab kollektsiooni asutuse
        /// </summary>
        /// <param name="title">Asutuse nimetus</param>
        /// <returns>Lisatud asutus</returns>
        public Institution AddInstitution(string title)
        {
            Institution institution = new Institution();
            institution.Title = title;
            // A null title is passed through; only the Institution reference itself is checked for
            // null.
            AddInstitution(institution);

            return institution;
        }

        /// <summary>
        /// Lisab kollektsiooni asutuse
        /// </summary>
        /// <param name="institution">Lisatav suhtluskaaslane</param>
        public void AddInstitution(Institution institution)
        {
            if (institution == null)
            {
                throw ExceptionBuilder.ArgumentNull("institution");
            }

            this.Add(new Correspondent(institution));
        }

        /// <summary>
        /// Lisab kollektsiooni privaatisiku
        /// </summary>
        /// <param name="name">Eesnimi</param>
        /// <param name="surname">Perekonnanimi</param>
        /// <returns>Lisatud privaatisik</returns>
        public PrivatePerson AddPrivatePerson(string name, string surname)
        {
            PrivatePerson privatePerson = new PrivatePerson(name, surname);
            AddPrivatePerson(privatePerson);
           
            return privatePerson;
        }

        /// <summary>
        /// Lisab kollektsiooni privaatisiku
        /// </summary>
        /// <param name="privatePerson">Lisatav suhtluskaaslane</param>
        public void AddPrivatePerson(PrivatePerson privatePerson)
        {
            if (privatePerson == null)
            {
                throw ExceptionBuilder.ArgumentNull("privatePerson");
            }

            this.Add(new Correspondent(privatePerson));
        }
        
        
        /// <summary>
        /// Lisab kollektsiooni IT-süsteemi
        /// </summary>
        /// <param name="informationSystem">Lisatav suhtluskaaslane</param>
        public void AddInformationSystem(InformationSystem informationSystem)
        {
            if (informationSystem == null)
            {
                throw ExceptionBuilder.ArgumentNull("informationSystem");
            }

            this.Add(new Correspondent(informationSystem));
        }
    }
}

/*
 * Holds one field-level comparison row for a partner as a plain data object. The constructor fills
 * the ids, names and the two compared values, and callers set the flags, status and linked
 * register object afterwards through the properties. No member reads or compares another, so any
 * agreement between the values is up to the code that fills them.
 */
using System;

namespace Lorlarex.Win.Forms.Firmas {
    /// <summary>
    /// One row per compared field of one partner: LorlarexField holds the stored value, FirmasField
    /// the register's value for the same FieldName. Objects are fully mutable and carry no
    /// validation, so any field may be null.
    /// </summary>
    public class PartnerInitialDataComparisonFirmasFullObject {
        private int rowid;
        private int fieldid;
        private int partnerid;

        /// <summary>
        /// These two flags are independent. Setting one does not clear the other, so both can be
        /// true, or both false, at the same time.
        /// </summary>
        private bool hasChanges;
        private bool noChanges;

        private String name;
        private String regNr;
        private String fieldName;
        private String lorlarexField;
        private String firmasField;
        /// <summary>
        /// statuss, pVNCanceled and firmasFullObject are not set by the constructor and stay null
        /// until assigned through their properties.
        /// </summary>
        private String statuss;
        private String pVNCanceled;
        private FirmasFullObject firmasFullObject;

        public int Rowid {
            get { return rowid; }
            set { rowid = value; }
        }
        public int Fieldid {
            get { return fieldid; }
            set { fieldid = value; }
        }
        public int Partnerid {
            get { return partnerid; }
            set { partnerid = value; }
        }

        public String Name {
            get { return name; }
            set { name = value; }
        }
        public String FieldName {
            get { return fieldName; }
            set { fieldName = value; }
        }
        public String LorlarexField {
            get { return lorlarexField; }
            set { lorlarexField = value; }
        }
        public String FirmasField {
            get { return firmasField; }
            set { firmasField = value; }
        }
        public bool HasChanges {
            get { return hasChanges; }
            set { hasChanges = value; }
        }
        public bool NoChanges {
            get { return noChanges; }
            set { noChanges = value; }
        }

        public String RegNr {
            get { return regNr; }
            set { regNr = value; }
        }
        public String Statuss {
            get { return statuss; }
            set { statuss = value; }
        }
        public String PVNCanceled {
            get { return pVNCanceled; }
            set { pVNCanceled = value; }
        }
        public FirmasFullObject FirmasFullObject {
            get { return firmasFullObject; }
            set { firmasFullObject = value; }
        }

        /// <summary>
        /// Copies the eight arguments straight into the fields without any checks, so null strings
        /// and any integer ids are stored as given. HasChanges and NoChanges both start out false.
        /// </summary>
        public PartnerInitialDataComparisonFirmasFullObject(int rowid, int fieldid, int partnerid, String name,
            String fieldName, String lorlarexField, String firmasField, String regNr) {
            this.rowid = rowid;
            this.fieldid = fieldid;
            this.partnerid = partnerid;            
            this.name = name;
            this.fieldName = fieldName;
            this.lorlarexField = lorlarexField;
            this.firmasField = firmasField;
            this.regNr = regNr;
        }
    }
}

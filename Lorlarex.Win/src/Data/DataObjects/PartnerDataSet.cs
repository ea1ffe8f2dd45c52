using System;
using System.Data;

namespace Lorlarex.Data.DataObjects
{
    /// <summary>
    /// Typed DataSet of the partner tables that the income-tax relief import wizard reads and fills
    /// (employees, their positions, relief kinds, the kind mapping and the rows to write).
    /// DbSession returns each table on its own, so the wizard can add it to its DataSet.
    /// </summary>
    public partial class PartnerDataSet : DataSet
    {
        /// <summary>Employees (Partner rows of natural persons).</summary>
        public partial class PartnerDataTable : DataTable
        {
            public PartnerDataTable() : base("Partner")
            {
                DataColumn partnerID = this.Columns.Add("PartnerID", typeof(int));
                this.Columns.Add("PartnerName", typeof(string));
                this.Columns.Add("PhysicalPersonFirstName", typeof(string));
                this.Columns.Add("PhysicalPersonIdentityNo", typeof(string));
                this.Columns.Add("DefaultChairID", typeof(int));
                this.PrimaryKey = new DataColumn[] { partnerID };
            }

            public DataRow FindByPartnerID(int partnerID)
            {
                return this.Rows.Find(partnerID);
            }
        }

        /// <summary>Positions (chairs) of the employees.</summary>
        public partial class PartnerChairDataTable : DataTable
        {
            public PartnerChairDataTable() : base("PartnerChair")
            {
                DataColumn chairID = this.Columns.Add("ChairID", typeof(int));
                this.Columns.Add("PartnerID", typeof(int));
                this.Columns.Add("ChairTitle", typeof(string));
                this.PrimaryKey = new DataColumn[] { chairID };
            }
        }

        /// <summary>Income tax relief kinds.</summary>
        public partial class PartnerChairIncomeTaxDiscountTypeDataTable : DataTable
        {
            public PartnerChairIncomeTaxDiscountTypeDataTable() : base("PartnerChairIncomeTaxDiscountType")
            {
                DataColumn typeID = this.Columns.Add("TypeID", typeof(int));
                this.Columns.Add("Title", typeof(string));
                this.Columns.Add("Amount", typeof(decimal));
                this.PrimaryKey = new DataColumn[] { typeID };
            }
        }

        /// <summary>Relief titles of the file and the relief kind each maps to.</summary>
        public partial class DiscountAlignmentDataTable : DataTable
        {
            public DiscountAlignmentDataTable() : base("DiscountAlignment")
            {
                this.Columns.Add("TitleXml", typeof(string));
                this.Columns.Add("TypeID", typeof(int));
                this.Columns.Add("Pension", typeof(bool));
            }

            public DiscountAlignmentRow NewDiscountAlignmentRow()
            {
                return (DiscountAlignmentRow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(DiscountAlignmentRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DiscountAlignmentRow(builder);
            }
        }

        public partial class DiscountAlignmentRow : DataRow
        {
            internal DiscountAlignmentRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>
        /// Reliefs to write for a chair; Category is 1 non-taxable minimum, 2 pension, 3 dependant,
        /// 4 additional relief. DataModified tells which rows the write stored.
        /// </summary>
        public partial class DataInsertDataTable : DataTable
        {
            public DataInsertDataTable() : base("DataInsert")
            {
                this.Columns.Add("RegNo", typeof(string));
                this.Columns.Add("IssueDate", typeof(string));
                this.Columns.Add("DateFrom", typeof(string));
                this.Columns.Add("DateTo", typeof(string));
                this.Columns.Add("DependentName", typeof(string));
                this.Columns.Add("Category", typeof(int));
                this.Columns.Add("PartnerID", typeof(int));
                this.Columns.Add("ChairID", typeof(int));
                this.Columns.Add("TypeID", typeof(int));
                this.Columns.Add("DataModified", typeof(bool));
            }

            public DataRow AddDataInsertRow(string RegNo, string IssueDate, string DateFrom, string DateTo, string DependentName,
                int Category, int PartnerID, int ChairID, int TypeID, bool DataModified)
            {
                return this.Rows.Add(RegNo, IssueDate, DateFrom, DateTo, DependentName, Category, PartnerID, ChairID, TypeID, DataModified);
            }
        }
    }
}

/*
 * Defines in-memory tables for configuration lists, plus TableStore, which moves their rows to and
 * from database tables of the same name. Each table's constructor declares its columns in the
 * order TableStore relies on: the first column is the primary key and the rest are data. Load
 * replaces the rows with a select of exactly those columns. Update builds insert, update and
 * delete statements from the column list and lets MySqlDataAdapter apply each pending row change.
 * Tables keyed through AddKey hold temporary negative keys until saved, when the key the database
 * generates replaces them.
 */
using System.Data;
using System.Linq;
using MySqlConnector;

namespace Lorlarex.Data.DataObjects
{
    /// <summary>
    /// The editable tables of the configuration: VAT numbers, NACE codes, the maximum income per
    /// year and the social insurance rates. Each table loads its rows and stores the changes.
    /// </summary>
    public class DataSets : DataSet
    {
        /// <summary>
        /// Only these two tables are exposed as properties; the other two table classes are only
        /// declared here.
        /// </summary>
        public tjdDatabasePublicVatNoDataTable tjdDatabasePublicVatNo { get; } = new tjdDatabasePublicVatNoDataTable();

        public tjdDatabasePublicNaceCodeDataTable tjdDatabasePublicNaceCode { get; } = new tjdDatabasePublicNaceCodeDataTable();

        public class tjdDatabasePublicVatNoDataTable : DataTable
        {
            public tjdDatabasePublicVatNoDataTable() : base("tjdDatabasePublicVatNo")
            {
                // The key column is added first because TableStore treats column 0 as the key; the
                // columns after it are the ones insert and update write.
                TableStore.AddKey(this, "VatNoId");
                Columns.Add("CountryID", typeof(int));
                Columns.Add("VatNo", typeof(string));
                Columns.Add("IsDefault", typeof(bool));
            }

            public void LoadData() { TableStore.Load(this); }

            public void UpdateData() { TableStore.Update(this); }

            /// <summary>
            /// Sets IsDefault to false on every row that is not deleted; the change reaches the
            /// database only when UpdateData runs.
            /// </summary>
            public void DeleteAllDefault() { TableStore.ClearFlag(this, "IsDefault"); }

            /// <summary>
            /// Marks every row for deletion; nothing leaves the database until UpdateData runs.
            /// </summary>
            public void ClearContent() { TableStore.DeleteAll(this); }
        }

        public class tjdDatabasePublicNaceCodeDataTable : DataTable
        {
            public tjdDatabasePublicNaceCodeDataTable() : base("tjdDatabasePublicNaceCode")
            {
                TableStore.AddKey(this, "NaceCodeID");
                Columns.Add("NaceCode", typeof(string));
                Columns.Add("NaceCodeName", typeof(string));
                Columns.Add("IsDefault", typeof(bool));
            }

            public void LoadData() { TableStore.Load(this); }

            public void UpdateData() { TableStore.Update(this); }

            public void DeleteAllDefault() { TableStore.ClearFlag(this, "IsDefault"); }
        }

        public class PartnerChairMaxIncomeDataTable : DataTable
        {
            public PartnerChairMaxIncomeDataTable() : base("PartnerChairMaxIncome")
            {
                TableStore.AddKey(this, "IncomeID");
                Columns.Add("IncomeYear", typeof(int));
                Columns.Add("IncomeAmount", typeof(decimal));
            }

            public void LoadData() { TableStore.Load(this); }

            public void UpdateData() { TableStore.Update(this); }
        }

        public class PartnerTypeTaxSocialDataTable : TypedTableBase<PartnerTypeTaxSocialRow>
        {
            public PartnerTypeTaxSocialDataTable()
            {
                TableName = "PartnerTypeTaxSocial";
                // TypeID is a plain key with no auto-numbering, so rows must carry their own
                // TypeID, and TableStore's insert includes it.
                DataColumn key = Columns.Add("TypeID", typeof(int));
                PrimaryKey = new[] { key };
                Columns.Add("Title", typeof(string));
                Columns.Add("EmployeeRate", typeof(decimal));
                Columns.Add("EmployerRate", typeof(decimal));
            }

            public void LoadData() { TableStore.Load(this); }

            public void UpdateData() { TableStore.Update(this); }

            /// <summary>
            /// TypedTableBase needs this override and GetRowType so that rows created by this table
            /// are PartnerTypeTaxSocialRow and can be read through its typed properties.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PartnerTypeTaxSocialRow(builder);
            }

            protected override System.Type GetRowType()
            {
                return typeof(PartnerTypeTaxSocialRow);
            }
        }

        public class PartnerTypeTaxSocialRow : DataRow
        {
            internal PartnerTypeTaxSocialRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each accessor casts the stored object, so a row holding DBNull in that column throws
            /// InvalidCastException when read.
            /// </summary>
            public int TypeID { get { return (int)this["TypeID"]; } }

            public decimal EmployeeRate { get { return (decimal)this["EmployeeRate"]; } }

            public decimal EmployerRate { get { return (decimal)this["EmployerRate"]; } }
        }
    }

    /// <summary>
    /// Loads a table of the same name as the DataTable and stores its added, changed and deleted
    /// rows by the first column, the key. A key filled by the database counts down from -1 in new rows.
    /// </summary>
    internal static class TableStore
    {
        internal static void AddKey(DataTable table, string name)
        {
            DataColumn key = table.Columns.Add(name, typeof(int));
            key.AutoIncrement = true;
            key.AutoIncrementSeed = -1;
            // New rows get keys -1, -2, -3 and so on, which stay unique among unsaved rows. Update
            // never sends these keys, because inserts leave an auto-numbered key out.
            key.AutoIncrementStep = -1;
            table.PrimaryKey = new[] { key };
        }

        internal static void Load(DataTable table)
        {
            // Existing rows, including any unsaved changes, are discarded before filling.
            table.Clear();
            // Lists the columns in declaration order. For example, the NACE table gives "select
            // [NaceCodeID], [NaceCode], [NaceCodeName], [IsDefault] from
            // [tjdDatabasePublicNaceCode] order by 1", which orders by the key.
            string columns = string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "]"));
            DbSession.GetDbSession().Fill(table, "select " + columns + " from [" + table.TableName + "] order by 1");
        }

        internal static void Update(DataTable table)
        {
            DataColumn key = table.Columns[0];
            DataColumn[] values = table.Columns.Cast<DataColumn>().Skip(1).ToArray();
            bool autoKey = key.AutoIncrement;
            // With a generated key the insert leaves the key column out. PartnerTypeTaxSocial,
            // whose key is not generated, inserts all four columns including TypeID.
            DataColumn[] inserted = autoKey ? values : table.Columns.Cast<DataColumn>().ToArray();

            using (MySqlConnection connection = DbSession.GetDbSession().OpenConnection())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter())
            {
                // For the VAT table this builds "insert into [tjdDatabasePublicVatNo]
                // ([CountryID], [VatNo], [IsDefault]) values (@CountryID, @VatNo, @IsDefault);
                // select last_insert_id() as VatNoId".
                adapter.InsertCommand = Command(connection,
                    "insert into [" + table.TableName + "] (" + string.Join(", ", inserted.Select(c => "[" + c.ColumnName + "]")) + ") values (" +
                    string.Join(", ", inserted.Select(c => "@" + c.ColumnName)) + ")" +
                    (autoKey ? "; select last_insert_id() as " + key.ColumnName : ""), inserted, null);
                // FirstReturnedRecord copies the returned VatNoId column into the inserted row,
                // replacing its temporary negative key with the stored one.
                adapter.InsertCommand.UpdatedRowSource = autoKey ? UpdateRowSource.FirstReturnedRecord : UpdateRowSource.None;
                // Update and delete find their row by @original, which reads the key's Original
                // version. Deleted rows have no current version, and a row whose key was edited
                // must still match the key that is stored.
                adapter.UpdateCommand = Command(connection,
                    "update [" + table.TableName + "] set " + string.Join(", ", values.Select(c => "[" + c.ColumnName + "] = @" + c.ColumnName)) +
                    " where [" + key.ColumnName + "] = @original", values, key);
                adapter.DeleteCommand = Command(connection,
                    "delete from [" + table.TableName + "] where [" + key.ColumnName + "] = @original", new DataColumn[0], key);
                // The adapter runs the matching command for each Added, Modified and Deleted row;
                // unchanged rows send nothing.
                adapter.Update(table);
            }
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, DataColumn[] columns, DataColumn key)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            // SourceColumn makes the adapter copy each row's value for that column into the
            // parameter of the same name before running the statement.
            foreach (DataColumn column in columns)
                command.Parameters.Add(new MySqlParameter { ParameterName = "@" + column.ColumnName, SourceColumn = column.ColumnName });
            if (key != null)
                command.Parameters.Add(new MySqlParameter { ParameterName = "@original", SourceColumn = key.ColumnName, SourceVersion = DataRowVersion.Original });
            return command;
        }

        internal static void ClearFlag(DataTable table, string column)
        {
            // Deleted rows are skipped because reading or writing their fields throws
            // DeletedRowInaccessibleException.
            foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
                row[column] = false;
        }

        internal static void DeleteAll(DataTable table)
        {
            // The rows are copied to a list first. Delete on a row added since the last load
            // removes it from Rows at once, which would change the collection during the loop;
            // other rows are only marked Deleted until Update.
            foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                row.Delete();
        }
    }
}

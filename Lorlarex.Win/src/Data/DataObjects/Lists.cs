/*
 * Provides lookup lists for the configuration editors, each a List of plain items filled by its
 * LoadData. Most LoadData methods pass a query and a row mapper to ListLoader, which empties the
 * list and adds one item per row from the session's reader. Columns are read by position, in the
 * order of the select list. MonthList builds its items from culture data instead of the database.
 * BankList adds lookups between codes and names, and the income tax relief list also writes its
 * amounts back, one statement per item.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace Lorlarex.Data.DataObjects
{
    /// <summary>Fills a list from a query of the current session.</summary>
    internal static class ListLoader
    {
        internal static void Load<T>(List<T> list, string sql, Func<DbDataReader, T> read)
        {
            // Clearing happens before the query, so if the reader or a mapper throws, the list is
            // left empty or holding only the rows read so far.
            list.Clear();
            // The reader is disposed when the loop ends or throws.
            using (DbDataReader reader = DbSession.GetDbSession().GetReader(sql))
            {
                while (reader.Read())
                    list.Add(read(reader));
            }
        }
    }

    public class CountryItem
    {
        public int CountryID { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
    }

    public class CountryList : List<CountryItem>
    {
        public void LoadData()
        {
            ListLoader.Load(this, "select [CountryID], [CountryCode], [CountryName] from [Country] order by [CountryName]",
                r => new CountryItem { CountryID = r.GetInt32(0), CountryCode = r.GetString(1), CountryName = r.GetString(2) });
        }
    }

    public class BankItem
    {
        public string BankCode { get; set; }
        public string BankName { get; set; }
    }

    public class BankList : List<BankItem>
    {
        public void LoadData()
        {
            // There is no order by, so the list keeps whatever order the database returns; that
            // order decides ReturnCode and ReturnName when a name or code repeats.
            ListLoader.Load(this, "select [BankCode], [BankName] from [Bank]",
                r => new BankItem { BankCode = r.GetString(0), BankName = r.GetString(1) });
        }

        /// <summary>The code of the bank with this name; null when there is none.</summary>
        public string ReturnCode(string bankName)
        {
            // The first match in list order wins, compared exactly and case-sensitively. For
            // example, two banks named "X" with codes "A" then "B" give "A".
            return this.Where(b => b.BankName == bankName).Select(b => b.BankCode).FirstOrDefault();
        }

        /// <summary>The name of the bank with this code; null when there is none.</summary>
        public string ReturnName(string bankCode)
        {
            return this.Where(b => b.BankCode == bankCode).Select(b => b.BankName).FirstOrDefault();
        }
    }

    public class MonthItem
    {
        public int MonthID { get; set; }
        public string MonthName { get; set; }
    }

    /// <summary>The twelve months with their Latvian names.</summary>
    public class MonthList : List<MonthItem>
    {
        public void LoadData()
        {
            Clear();
            // MonthNames has 13 entries, the last empty for 13-month calendars. The loop takes
            // only the first twelve, with MonthID 1 reading names[0].
            string[] names = CultureInfo.GetCultureInfo("lv-LV").DateTimeFormat.MonthNames;
            for (int month = 1; month <= 12; month++)
                Add(new MonthItem { MonthID = month, MonthName = names[month - 1] });
        }
    }

    public class StoreDocTradeTypeItem
    {
        public int StoreDocTradeTypeID { get; set; }
        public string TypeName { get; set; }
    }

    public class StoreDocTradeTypeList : List<StoreDocTradeTypeItem>
    {
        public void LoadData()
        {
            ListLoader.Load(this, "select [StoreDocTradeTypeID], [TypeName] from [StoreDocTradeType] order by [StoreDocTradeTypeID]",
                r => new StoreDocTradeTypeItem { StoreDocTradeTypeID = r.GetInt32(0), TypeName = r.GetString(1) });
        }
    }

    public class ProductPriceTypeItem
    {
        public int TypeID { get; set; }
        public string TypeName { get; set; }
    }

    public class ProductPriceTypeList : List<ProductPriceTypeItem>
    {
        public void LoadData()
        {
            ListLoader.Load(this, "select [TypeID], [TypeName] from [ProductPriceType] order by [TypeID]",
                r => new ProductPriceTypeItem { TypeID = r.GetInt32(0), TypeName = r.GetString(1) });
        }
    }

    public class PartnerItem
    {
        public int PartnerID { get; set; }
        public string PartnerName { get; set; }
    }

    public class WarehouseList : List<PartnerItem>
    {
        public void LoadData()
        {
            // Warehouses and cargo carriers both come from Partner and share PartnerItem; only the
            // flag in the where clause differs.
            ListLoader.Load(this, "select [PartnerID], [PartnerName] from [Partner] where [IsWarehouse] = 1 order by [PartnerName]",
                r => new PartnerItem { PartnerID = r.GetInt32(0), PartnerName = r.GetString(1) });
        }
    }

    public class CargoCarrierList : List<PartnerItem>
    {
        public void LoadData()
        {
            ListLoader.Load(this, "select [PartnerID], [PartnerName] from [Partner] where [IsCargoCarrier] = 1 order by [PartnerName]",
                r => new PartnerItem { PartnerID = r.GetInt32(0), PartnerName = r.GetString(1) });
        }
    }

    public class DocumentTemplateItem
    {
        public string ItemName { get; set; }
    }

    public class DocumentTemplateList : List<DocumentTemplateItem>
    {
    }

    public class EmployeeNameAndJobItem
    {
        public string PersonNameAndJob { get; set; }
    }

    /// <summary>Employees' chairs as "First Last, Job" (LoadData) or "Job, First Last" (LoadDataReverse).</summary>
    public class EmployeeNameAndJobList : List<EmployeeNameAndJobItem>
    {
        /// <summary>
        /// The join with PartnerChair yields one row per chair, so an employee holding two chairs
        /// appears twice. Rows are sorted by the first column, then the second.
        /// </summary>
        private const string Query = "select coalesce([PhysicalPersonFirstName] || ' ', '') || [PartnerName], [ChairName] from [Partner] p join [PartnerChair] c on c.[PartnerID] = p.[PartnerID] where p.[IsEmployee] = 1 order by 1, 2";

        public void LoadData()
        {
            // For column 0 "A" and column 1 "B" this gives "A, B".
            ListLoader.Load(this, Query, r => new EmployeeNameAndJobItem { PersonNameAndJob = r.GetString(0) + ", " + r.GetString(1) });
        }

        public void LoadDataReverse()
        {
            // Same query and row order with the parts swapped, giving "B, A". The list therefore
            // stays sorted by column 0 even though column 1 now comes first in the text.
            ListLoader.Load(this, Query, r => new EmployeeNameAndJobItem { PersonNameAndJob = r.GetString(1) + ", " + r.GetString(0) });
        }
    }

    public class PartnerTypeTaxSocialItem
    {
        public int TypeID { get; set; }
        public string Title { get; set; }
        public decimal EmployeeRate { get; set; }
        public decimal EmployerRate { get; set; }
    }

    public class PartnerTypeTaxSocialList : List<PartnerTypeTaxSocialItem>
    {
        public void LoadData()
        {
            // The rates are read as decimals, matching the decimal columns of
            // PartnerTypeTaxSocialDataTable.
            ListLoader.Load(this, "select [TypeID], [Title], [EmployeeRate], [EmployerRate] from [PartnerTypeTaxSocial] order by [TypeID]",
                r => new PartnerTypeTaxSocialItem { TypeID = r.GetInt32(0), Title = r.GetString(1), EmployeeRate = r.GetDecimal(2), EmployerRate = r.GetDecimal(3) });
        }
    }

    public class PartnerChairIncomeTaxDiscountTypeItem
    {
        public int TypeID { get; set; }
        public string Title { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>The income tax relief kinds in TypeID order, with their amounts.</summary>
    public class PartnerChairIncomeTaxDiscountTypeList : List<PartnerChairIncomeTaxDiscountTypeItem>
    {
        public void LoadData()
        {
            ListLoader.Load(this, "select [TypeID], [Title], [Amount] from [PartnerChairIncomeTaxDiscountType] order by [TypeID]",
                r => new PartnerChairIncomeTaxDiscountTypeItem { TypeID = r.GetInt32(0), Title = r.GetString(1), Amount = r.GetDecimal(2) });
        }

        /// <summary>Stores the amounts.</summary>
        public void UpdateData()
        {
            // One Execute call per item, each a separate statement. Only Amount is written, so
            // Title edits are not stored, and an item whose TypeID matches no row updates nothing.
            foreach (PartnerChairIncomeTaxDiscountTypeItem item in this)
            {
                DbSession.GetDbSession().Execute("update [PartnerChairIncomeTaxDiscountType] set [Amount] = @amount where [TypeID] = @id", command =>
                {
                    // The parameters are set inside the callback that Execute receives, from the
                    // item of the current loop pass.
                    command.Parameters.AddWithValue("@amount", item.Amount);
                    command.Parameters.AddWithValue("@id", item.TypeID);
                });
            }
        }
    }
}

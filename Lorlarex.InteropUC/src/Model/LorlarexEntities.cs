// The EF6 Database First context of the LorlarexModel (LorlarexModel.csdl/.ssdl/.msl, embedded resources);
// CommonController.getLorlarexEntitiesObject builds its connection string.
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;

namespace Lorlarex.Data
{
    // The provider for the invariant name System.Data.SqlClient is the MariaDB one (stubs/EntityFramework.MariaDb).
    [DbConfigurationType(typeof(EntityFramework.MariaDb.MariaDbConfiguration))]
    public partial class LorlarexEntities : DbContext
    {
        /// <summary>
        /// DbContext treats the argument as a connection string or a "name=..." entry; for this
        /// Database First model it has to carry the csdl/ssdl/msl metadata, otherwise EF falls back
        /// to Code First and OnModelCreating runs.
        /// </summary>
        public LorlarexEntities(string connectionString)
            : base(connectionString)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when it builds the model from the classes; throwing makes a
            // context opened without the model metadata fail at once instead of inferring a
            // different schema.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// EF fills each set property when the context is constructed, so none of them is null on a
        /// live context.
        /// </summary>
        public virtual DbSet<v_PartnerList> v_PartnerList { get; set; }
        public virtual DbSet<v_PartnerList_PhysicalPerson_ActivePartners> v_PartnerList_PhysicalPerson_ActivePartners { get; set; }
        public virtual DbSet<v_AccountingObject_withGroupInfo> v_AccountingObject_withGroupInfo { get; set; }
        public virtual DbSet<Partner> Partner { get; set; }
        public virtual DbSet<PartnerVatNo> PartnerVatNo { get; set; }
        public virtual DbSet<Country> Country { get; set; }
        public virtual DbSet<CountryRegion> CountryRegion { get; set; }
        public virtual DbSet<FinancialDoc> FinancialDoc { get; set; }
        public virtual DbSet<FinancialDocLine> FinancialDocLine { get; set; }
        public virtual DbSet<Account> Account { get; set; }
        public virtual DbSet<Currency> Currency { get; set; }
        public virtual DbSet<CurrencyRates> CurrencyRates { get; set; }
        public virtual DbSet<DocumentType> DocumentType { get; set; }
        public virtual DbSet<DocumentGroup> DocumentGroup { get; set; }
        public virtual DbSet<PartnerType> PartnerType { get; set; }
        public virtual DbSet<PartnerTypeTax> PartnerTypeTax { get; set; }
        public virtual DbSet<tjdTaxType> tjdTaxType { get; set; }
        public virtual DbSet<BudgetItem> BudgetItem { get; set; }
        public virtual DbSet<Dimension> Dimension { get; set; }
        public virtual DbSet<DimensionLink> DimensionLink { get; set; }
        public virtual DbSet<repVATdeclarationField> repVATdeclarationField { get; set; }
        public virtual DbSet<repVATdeclarationSpecification> repVATdeclarationSpecification { get; set; }
        public virtual DbSet<repVATdeclarationAppReportSpecial> repVATdeclarationAppReportSpecial { get; set; }
        public virtual DbSet<repVATdeclarationAppReportSpecialField> repVATdeclarationAppReportSpecialField { get; set; }
        public virtual DbSet<tjdFilter> tjdFilter { get; set; }
        public virtual DbSet<tjpFilterField> tjpFilterField { get; set; }
        public virtual DbSet<tjdFilterLine> tjdFilterLine { get; set; }
        public virtual DbSet<tjdDatabasePublicData> tjdDatabasePublicData { get; set; }
        public virtual DbSet<tjdDatabaseUserData> tjdDatabaseUserData { get; set; }
        public virtual DbSet<tjdUsers> tjdUsers { get; set; }
        public virtual DbSet<SectionClassificators> SectionClassificators { get; set; }
        public virtual DbSet<SectionClassificatorsValidFromTo> SectionClassificatorsValidFromTo { get; set; }

        /// <summary>
        /// Wrapper for the stored-procedure function import of the same name; its parameters mirror
        /// the value columns of tjdFilterLine, and the name passed to ExecuteFunction must match
        /// the import in the model.
        /// </summary>
        public virtual int spj_Filter2_AddDataLineToDraftFilter(Nullable<int> FilterID, Nullable<int> FieldID, string strValue1, string strValue2, Nullable<double> floValue1, Nullable<double> floValue2, Nullable<DateTime> dteValue1, Nullable<DateTime> dteValue2, string ValueCaption)
        {
            // Each argument becomes an ObjectParameter: with a value it carries the value, without
            // one it carries only the type, so the procedure receives a typed NULL. Example:
            // FilterID 12 gives a FilterID parameter of 12, and FilterID null gives an int
            // parameter with no value.
            var FilterIDParameter = FilterID.HasValue ?
                new ObjectParameter("FilterID", FilterID) :
                new ObjectParameter("FilterID", typeof(int));
            var FieldIDParameter = FieldID.HasValue ?
                new ObjectParameter("FieldID", FieldID) :
                new ObjectParameter("FieldID", typeof(int));
            // Reference-type arguments are tested against null rather than HasValue; an empty
            // string counts as a value and is passed through as it is.
            var strValue1Parameter = strValue1 != null ?
                new ObjectParameter("strValue1", strValue1) :
                new ObjectParameter("strValue1", typeof(string));
            var strValue2Parameter = strValue2 != null ?
                new ObjectParameter("strValue2", strValue2) :
                new ObjectParameter("strValue2", typeof(string));
            // The float and date pairs follow the same rule independently, so supplying only
            // floValue1 sends floValue2 as NULL.
            var floValue1Parameter = floValue1.HasValue ?
                new ObjectParameter("floValue1", floValue1) :
                new ObjectParameter("floValue1", typeof(double));
            var floValue2Parameter = floValue2.HasValue ?
                new ObjectParameter("floValue2", floValue2) :
                new ObjectParameter("floValue2", typeof(double));
            var dteValue1Parameter = dteValue1.HasValue ?
                new ObjectParameter("dteValue1", dteValue1) :
                new ObjectParameter("dteValue1", typeof(DateTime));
            var dteValue2Parameter = dteValue2.HasValue ?
                new ObjectParameter("dteValue2", dteValue2) :
                new ObjectParameter("dteValue2", typeof(DateTime));
            var ValueCaptionParameter = ValueCaption != null ?
                new ObjectParameter("ValueCaption", ValueCaption) :
                new ObjectParameter("ValueCaption", typeof(string));

            // ExecuteFunction without a result type runs the import and returns the provider's
            // rows-affected count, which this method passes back unchanged.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spj_Filter2_AddDataLineToDraftFilter", FilterIDParameter, FieldIDParameter, strValue1Parameter, strValue2Parameter, floValue1Parameter, floValue2Parameter, dteValue1Parameter, dteValue2Parameter, ValueCaptionParameter);
        }
    }
}

// Stand-in: the EF6 provider services and provider manifest for MariaDB (no EF6 provider for MariaDB is served),
// registered for the invariant name System.Data.SqlClient that the code's model and connection string name.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;
using MySqlConnector;

namespace EntityFramework.MariaDb
{
    /// <summary>Puts the MariaDB provider in the place of System.Data.SqlClient.</summary>
    public class MariaDbConfiguration : DbConfiguration
    {
        /// <summary>
        /// Command trees become MariaDbCommand text through SqlGenerator, with the tree's
        /// parameters and the generator's literals appended as MySqlParameters, and the manifest
        /// reads its types from an embedded ProviderManifest.xml and sets the decimal, string and
        /// datetime facets by hand.
        /// </summary>
        public const string InvariantName = "System.Data.SqlClient";

        public MariaDbConfiguration()
        {
            SetProviderFactory(InvariantName, MariaDbProviderFactory.Instance);
            SetProviderServices(InvariantName, MariaDbProviderServices.Instance);
        }
    }

    public sealed class MariaDbProviderServices : DbProviderServices
    {
        public static readonly MariaDbProviderServices Instance = new MariaDbProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new MariaDbCommand();
            var generator = new SqlGenerator();
            command.CommandText = generator.Generate(commandTree);
            command.CommandType = CommandType.Text;
            foreach (var p in commandTree.Parameters)
                command.Parameters.Add(CreateParameter(p.Key, p.Value, null));
            foreach (var p in generator.Literals)
                command.Parameters.Add(p);
            return CreateCommandDefinition(command);
        }

        internal static MySqlParameter CreateParameter(string name, TypeUsage type, object value)
        {
            var p = new MySqlParameter(name, value ?? DBNull.Value);
            if (type.EdmType is PrimitiveType pt)
                p.DbType = DbTypeOf(pt.PrimitiveTypeKind);
            return p;
        }

        private static DbType DbTypeOf(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                default: return DbType.String;
            }
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            parameter.Value = value ?? DBNull.Value;
        }

        /// <summary>
        /// The token is fixed at 2008 here, whereas SqlProviderServices derives it from the server
        /// version of the connection.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new MariaDbProviderManifest();
    }

    /// <summary>The store types of LorlarexModel.ssdl (SQL Server names) and their EDM counterparts.</summary>
    public sealed class MariaDbProviderManifest : DbXmlEnabledProviderManifest
    {
        public MariaDbProviderManifest() : base(Read()) { }

        private static XmlReader Read()
            => XmlReader.Create(typeof(MariaDbProviderManifest).Assembly.GetManifestResourceStream("EntityFramework.MariaDb.ProviderManifest.xml"));

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Store schema definition, store schema mapping and conceptual schema requests throw
            // here, and every other request gives null, while SqlProviderManifest supplies those
            // schemas.
            if (informationType == StoreSchemaDefinition || informationType == StoreSchemaMapping || informationType == ConceptualSchemaDefinition)
                throw new NotSupportedException(informationType);
            return null;
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var name = storeType.EdmType.Name.ToLowerInvariant();
            var edm = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            switch (name)
            {
                case "decimal":
                    storeType.Facets.TryGetValue("Precision", false, out var precision);
                    storeType.Facets.TryGetValue("Scale", false, out var scale);
                    return TypeUsage.CreateDecimalTypeUsage(edm, (byte)(precision?.Value ?? (byte)18), (byte)(scale?.Value ?? (byte)0));
                case "nvarchar":
                    storeType.Facets.TryGetValue("MaxLength", false, out var max);
                    return max?.Value is int length
                        ? TypeUsage.CreateStringTypeUsage(edm, true, false, length)
                        : TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "nvarchar(max)":
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "datetime":
                    return TypeUsage.CreateDateTimeTypeUsage(edm, 3);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            switch (kind)
            {
                case PrimitiveTypeKind.Int32: return Store("int");
                case PrimitiveTypeKind.Int64: return Store("bigint");
                case PrimitiveTypeKind.Int16: return Store("smallint");
                case PrimitiveTypeKind.Byte: return Store("tinyint");
                case PrimitiveTypeKind.Boolean: return Store("bit");
                case PrimitiveTypeKind.Double: return Store("float");
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDateTimeTypeUsage(StoreTypeNameToStorePrimitiveType["datetime"], 3);
                case PrimitiveTypeKind.Decimal:
                    edmType.Facets.TryGetValue("Precision", false, out var precision);
                    edmType.Facets.TryGetValue("Scale", false, out var scale);
                    return TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["decimal"],
                        precision?.Value is byte p ? p : (byte)18, scale?.Value is byte s ? s : (byte)2);
                case PrimitiveTypeKind.String:
                    edmType.Facets.TryGetValue("MaxLength", false, out var max);
                    return max?.Value is int length && length <= 4000
                        ? TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["nvarchar"], true, false, length)
                        : TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["nvarchar(max)"], true, false);
                default:
                    throw new NotSupportedException("MariaDB provider: no store type for " + kind);
            }
        }

        private TypeUsage Store(string name) => TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
    }
}

/*
 * Builds an Entity Framework context for SQL Server from login details. The four arguments are
 * first copied into the public properties, and the SQL connection string is then built from those
 * properties. That string is wrapped in an entity connection string naming the SqlClient provider
 * and the model's csdl, ssdl and msl metadata resources. Each call returns a new context.
 */
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using Lorlarex.Data;
using Lorlarex.Utils;

namespace Lorlarex.InteropUC.Controllers
{
    public class CommonController
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }

        /// <summary>
        /// The arguments also overwrite the instance properties. A user name logs in with the password,
        /// and an empty one with integrated security.
        /// </summary>
        public LorlarexEntities getLorlarexEntitiesObject(string UserName, string Password, string Server, string Database)
        {
            // The builder below reads these properties, not the parameters, so these assignments
            // must come first.
            this.UserName = UserName;
            this.Password = Password;
            this.Server = Server;
            this.Database = Database;

            EntityConnectionStringBuilder efBuilder = null;
            SqlConnectionStringBuilder sqlBuilder = null;
            try
            {
                sqlBuilder = new SqlConnectionStringBuilder();
                // An empty user name logs in with integrated security.
                if (!string.IsNullOrEmpty(this.UserName))
                {
                    sqlBuilder.UserID = this.UserName;
                    sqlBuilder.Password = this.Password;
                }
                else
                    sqlBuilder.IntegratedSecurity = true;
                // PersistSecurityInfo keeps the password in the connection string after it is
                // opened, and MARS lets several readers stay open on one connection.
                sqlBuilder.PersistSecurityInfo = true;
                sqlBuilder.MultipleActiveResultSets = true;
                sqlBuilder.DataSource = this.Server;
                sqlBuilder.InitialCatalog = this.Database;

                efBuilder = new EntityConnectionStringBuilder();
                efBuilder.Provider = "System.Data.SqlClient";
                efBuilder.ProviderConnectionString = sqlBuilder.ConnectionString;
                efBuilder.Metadata = "res://*/LorlarexModel.csdl|res://*/LorlarexModel.ssdl|res://*/LorlarexModel.msl";
            } catch (Exception)
            {

            }
            
            return new LorlarexEntities(efBuilder.ConnectionString);
        }
    }
}

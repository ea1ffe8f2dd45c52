using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorlarex.Data;
using Lorlarex.Data.ConfigurationData;
using MySqlConnector;
using Xunit;

namespace Security.Tests
{
    /// <summary>The configuration form (Host config) on the MariaDB of TestDb.</summary>
    [Collection("ConfigurationForm")]
    public class ConfigTests
    {
        private static string Db(string sql)
        {
            var builder = new MySqlConnectionStringBuilder { Server = TestDb.Server, Database = TestDb.Database, UserID = TestDb.User, Password = TestDb.Password };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                connection.Open();
                object value = new MySqlCommand(sql, connection).ExecuteScalar();
                return value == null || value == DBNull.Value ? null : value.ToString();
            }
        }

        [Fact]
        public void OpenShowsTheDatabaseValues()
        {
            string company = Db("select Description from tjdDatabasePublicData where DataID = 6");
            ConfigUi ui = ConfigUi.Run("lorlarex", u =>
            {
                Assert.Equal(company, u.Control<TextEdit>("txtCompanyName").Text);
                Assert.Equal(TestDb.Database, u.Control<TextEdit>("txtDatabase").Text);
                Assert.Equal(Db("select Description from tjdDatabasePublicData where DataID = 1"), u.Control<TextEdit>("txtDataName").Text);
                Assert.Equal("LorlarexUV", u.Control<ComboBoxEdit>("cboUserFormSkin").EditValue);
                Assert.True(u.Control<GroupBox>("grpDatabase", "companyPanel").Enabled);
                // Limited and expired licence: the chart of accounts stays locked.
                Assert.False(u.Control<GroupBox>("grpAccountPlan").Enabled);
            });
            Assert.Empty(ui.Messages);
        }
    }
}

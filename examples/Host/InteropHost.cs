using System.Windows.Forms;
using InteropUC;
using Lorlarex.InteropUC;

namespace Host
{
    /// <summary>
    /// The host's part for the Lorlarex.InteropUC screens: an InteropUserControl in a form, with the login properties set and
    /// then ContentType. ExportEnabled (the licence answer) stays off, as in an unlicensed host.
    /// </summary>
    internal static class InteropHost
    {
        public static Form Create(string server, string database, string user, string password, ContentType contentType, int filterID = 0, int selectedTabPage = 0)
        {
            var control = new InteropUserControl { Dock = DockStyle.Fill };
            control.UserName = user;
            control.Password = password;
            control.Server = server;
            control.Database = database;
            control.FilterID = filterID;
            control.SelectedTabPage = selectedTabPage;
            control.ContentType = contentType;

            var form = new Form { Text = "Lorlarex", Width = 1000, Height = 600 };
            form.Controls.Add(control);
            return form;
        }
    }
}

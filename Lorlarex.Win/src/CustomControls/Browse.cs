/*
 * Opens a standard file or folder picker for a DevExpress text editor and writes the chosen path
 * back into the editor's Text. The editor's current text is used to pre-select the picker only
 * when it names an existing file or folder. Cancelling leaves the text unchanged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Lorlarex.Win.CustomControls
{
    internal static class Browse
    {
        public static void browseFile(ref ButtonEdit textEditor, string filter)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = filter;
            // When the text is not an existing file, the dialog keeps its default folder and no
            // file is pre-selected.
            if (File.Exists(textEditor.Text))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(textEditor.Text);
                dialog.FileName = Path.GetFileName(textEditor.Text);
            }

            if (dialog.ShowDialog() == DialogResult.OK)
                textEditor.Text = dialog.FileName;

        }

        public static void browseFile(ref TextEdit textEditor, string filter)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = filter;
            if (File.Exists(textEditor.Text))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(textEditor.Text);
                dialog.FileName = Path.GetFileName(textEditor.Text);
            }

            if (dialog.ShowDialog() == DialogResult.OK)
                textEditor.Text = dialog.FileName;

        }

        public static void browseFolder(ref ButtonEdit textEditor)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // Desktop is the root of the folder tree, so any folder reachable from it can be
            // selected.
            dialog.RootFolder = Environment.SpecialFolder.Desktop;
            // SelectedPath is set only for an existing directory, so a typed path that does not
            // exist opens the dialog without a selection.
            if (Directory.Exists(textEditor.Text))
                dialog.SelectedPath = textEditor.Text;

            if (dialog.ShowDialog() == DialogResult.OK)
                textEditor.Text = dialog.SelectedPath;

        }

        public static void browseFolder(ref TextEdit textEditor)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.RootFolder = Environment.SpecialFolder.Desktop;
            if (Directory.Exists(textEditor.Text))
                dialog.SelectedPath = textEditor.Text;

            if (dialog.ShowDialog() == DialogResult.OK)
                textEditor.Text = dialog.SelectedPath;

        }
    }
}

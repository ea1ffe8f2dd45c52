/*
 * Fills twelve DevExpress combo boxes with person-and-job strings and keeps each name/job pair of
 * boxes in sync for a chairman and five members. The constructor loads two employee lists into
 * fields, and the Load handler then copies their PersonNameAndJob strings into the name boxes and
 * the job boxes. When a selection changes, the chosen string is split on commas, and its first two
 * parts are written as plain text into the matching name and job boxes. SetAdminPriviliges turns
 * editing of the whole group on or off.
 */
using DevExpress.XtraEditors;
using Lorlarex.Data.DataObjects;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Lorlarex.Win.Configuration
{
    public partial class UCComission : UserControl, IBasePanel
    {
        const int dropDownItems = 16;
        /// <summary>
        /// Source for the six name boxes, filled by LoadData; the name handlers read the first
        /// comma part of its strings as the name and the second as the job.
        /// </summary>
        EmployeeNameAndJobList employeeNameAndJobList;
        /// <summary>
        /// Source for the six job boxes, filled by LoadDataReverse; the job handlers read the first
        /// comma part as the job and the second as the name, the opposite order to the name boxes.
        /// </summary>
        EmployeeNameAndJobList employeeNameAndJobReverseList;
        DocumentTemplateList documentTemplateList;
        /// <summary>
        /// Both lists are loaded here, before InitializeComponent wires the Load event, so they
        /// already hold data when UCComission_Load copies them into the boxes.
        /// </summary>
        public UCComission()
        {
            employeeNameAndJobList = new EmployeeNameAndJobList();
            employeeNameAndJobList.LoadData();

            employeeNameAndJobReverseList = new EmployeeNameAndJobList();
            employeeNameAndJobReverseList.LoadDataReverse();

            documentTemplateList = new DocumentTemplateList();
            InitializeComponent();
        }

        /// <summary>
        /// Each box gets its own copy of the strings, so the six boxes in a column show the same
        /// choices.
        /// </summary>
        private void UCComission_Load(object sender, EventArgs e)
        {
            AddEmployeeAndJobList(cboNameChairman);
            AddEmployeeAndJobList(cboName1Member);
            AddEmployeeAndJobList(cboName2Member);
            AddEmployeeAndJobList(cboName3Member);
            AddEmployeeAndJobList(cboName4Member);
            AddEmployeeAndJobList(cboName5Member);

            AddEmployeeAndJobListReverse(cboJobChairman);
            AddEmployeeAndJobListReverse(cboJob1Member);
            AddEmployeeAndJobListReverse(cboJob2Member);
            AddEmployeeAndJobListReverse(cboJob3Member);
            AddEmployeeAndJobListReverse(cboJob4Member);
            AddEmployeeAndJobListReverse(cboJob5Member);
        }

        /// <summary>
        /// Only the display string is added, so the handlers get back just that text and must split
        /// it to recover the name and job.
        /// </summary>
        private void AddEmployeeAndJobListReverse(ComboBoxEdit cbo)
        {
            foreach (EmployeeNameAndJobItem item in employeeNameAndJobReverseList)
            {
                cbo.Properties.Items.Add(item.PersonNameAndJob);
            }
        }

        private void AddEmployeeAndJobList(ComboBoxEdit cbo)
        {
            foreach (EmployeeNameAndJobItem item in employeeNameAndJobList)
            {
                cbo.Properties.Items.Add(item.PersonNameAndJob);
            }
        }

        private void AddDocumentTemplateList(ComboBoxEdit cbo)
        {
            foreach (DocumentTemplateItem item in documentTemplateList)
            {
                cbo.Properties.Items.Add(item.ItemName);
            }
        }

        /// <summary>
        /// grpDatabase contains all twelve boxes and their labels, so passing false makes every one
        /// of them read-only at once.
        /// </summary>
        public void SetAdminPriviliges(bool isAdmin)
        {
            grpDatabase.Enabled = isAdmin;
        }

        private void cboNameChairman_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToString turns a null SelectedItem into an empty string, so this line does
            // not throw when nothing is selected. Every comma splits the text: "A, B, C" gives
            // three parts.
            var tempList = Convert.ToString(cboNameChairman.SelectedItem).Split(',').ToList();
            // A string without a comma, or an empty one, gives a single part and is skipped, so
            // both boxes keep their current text.
            if (tempList.Count > 1)
            {
                // Worked case: "A, B" splits to "A" and " B", so this box shows "A" and the job
                // box shows "B". Parts after the second are dropped.
                cboNameChairman.Text = tempList[0].Trim();
                cboJobChairman.Text = tempList[1].Trim();
            }
        }

        private void cboName1Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboName1Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName1Member.Text = tempList[0].Trim();
                cboJob1Member.Text = tempList[1].Trim();
            }
        }

        private void cboName2Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboName2Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName2Member.Text = tempList[0].Trim();
                cboJob2Member.Text = tempList[1].Trim();
            }
        }

        private void cboName3Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboName3Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName3Member.Text = tempList[0].Trim();
                cboJob3Member.Text = tempList[1].Trim();
            }
        }

        private void cboName4Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboName4Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName4Member.Text = tempList[0].Trim();
                cboJob4Member.Text = tempList[1].Trim();
            }
        }

        private void cboName5Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboName5Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName5Member.Text = tempList[0].Trim();
                cboJob5Member.Text = tempList[1].Trim();
            }
        }

        /// <summary>
        /// Mirror of the chairman name handler: here part 0 goes to the job box and part 1 to the
        /// name box.
        /// </summary>
        private void cboJobChairman_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboJobChairman.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboNameChairman.Text = tempList[1].Trim();
                cboJobChairman.Text = tempList[0].Trim();
            }
        }

        private void cboJob1Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboJob1Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName1Member.Text = tempList[1].Trim();
                cboJob1Member.Text = tempList[0].Trim();
            }
        }

        private void cboJob2Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboJob2Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName2Member.Text = tempList[1].Trim();
                cboJob2Member.Text = tempList[0].Trim();
            }
        }

        private void cboJob3Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboJob3Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName3Member.Text = tempList[1].Trim();
                cboJob3Member.Text = tempList[0].Trim();
            }
        }

        private void cboJob4Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboJob4Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName4Member.Text = tempList[1].Trim();
                cboJob4Member.Text = tempList[0].Trim();
            }
        }

        /// <summary>
        /// Like the other job handlers, this writes to both boxes of its own row only, so the other
        /// rows keep their text.
        /// </summary>
        private void cboJob5Member_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempList = Convert.ToString(cboJob5Member.SelectedItem).Split(',').ToList();
            if (tempList.Count > 1)
            {
                cboName5Member.Text = tempList[1].Trim();
                cboJob5Member.Text = tempList[0].Trim();
            }
        }
    }
}

/*
 * Edits the user's contact details stored in the registry. On load, each field takes its UserInfo_
 * value, and an empty one falls back to the matching license-request value. OK writes all six
 * fields back under their UserInfo_ names.
 */
using Sytebex.Shell.Utils;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using System;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    public partial class UserInfoForm : DevExpress.XtraEditors.XtraForm
    {
        public UserInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The license-request full name is used only when both stored names are empty. It is split
        /// on spaces: the last word becomes the last name and all earlier words the first name. So
        /// "A B C" gives first name "A B" and last name "C", and a single word fills only the first
        /// name.
        /// </summary>
        private void UserInfoForm_Load(object sender, EventArgs e)
        {
            teFirstName.Text = SmallUtils.GetRegistryValue("UserInfo_FirstName")?.ToString();
            teLastName.Text = SmallUtils.GetRegistryValue("UserInfo_LastName")?.ToString();

            if (string.IsNullOrEmpty(teFirstName.Text) && string.IsNullOrEmpty(teLastName.Text))
            {
                string fullName = SmallUtils.GetRegistryValue("LicRequestUserName")?.ToString();

                if (!string.IsNullOrEmpty(fullName))
                {
                    var parts = fullName.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (parts.Length > 0 && !string.IsNullOrEmpty(parts[0]))
                        teFirstName.Text = parts[0];

                    if (parts.Length == 2 && !string.IsNullOrEmpty(parts[1]))
                        teLastName.Text = parts[1];
                    else if (parts.Length > 1)
                    {
                        for (int i = 1; i < parts.Length - 1; i++)
                        {
                            teFirstName.Text += " " + parts[i];
                        }
                        teLastName.Text = parts[parts.Length - 1];
                    }
                }
            }

            // Position has no license-request fallback.
            tePosition.Text = SmallUtils.GetRegistryValue("UserInfo_Position")?.ToString();
            teCompany.Text = SmallUtils.GetRegistryValue("UserInfo_Company")?.ToString();

            if (string.IsNullOrEmpty(teCompany.Text))
                teCompany.Text = SmallUtils.GetRegistryValue("LicRequestCompany")?.ToString();

            tePhone.Text = SmallUtils.GetRegistryValue("UserInfo_Phone")?.ToString();
            if (string.IsNullOrEmpty(tePhone.Text))
                tePhone.Text = SmallUtils.GetRegistryValue("LicRequestPhone")?.ToString();

            teEmail.Text = SmallUtils.GetRegistryValue("UserInfo_Email")?.ToString();
            if (string.IsNullOrEmpty(teEmail.Text))
                teEmail.Text = SmallUtils.GetRegistryValue("LicRequestEmail")?.ToString();
        }

        /// <summary>
        /// Saves every field, including empty ones, before the button's OK DialogResult closes the
        /// dialog.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            SmallUtils.SaveToRegistry("UserInfo_FirstName", teFirstName.Text);
            SmallUtils.SaveToRegistry("UserInfo_LastName", teLastName.Text);
            SmallUtils.SaveToRegistry("UserInfo_Position", tePosition.Text);
            SmallUtils.SaveToRegistry("UserInfo_Company", teCompany.Text);
            SmallUtils.SaveToRegistry("UserInfo_Phone", tePhone.Text);
            SmallUtils.SaveToRegistry("UserInfo_Email", teEmail.Text);
        }
    }
}

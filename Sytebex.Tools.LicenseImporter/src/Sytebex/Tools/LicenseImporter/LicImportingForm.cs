/*
 * Lets the user bring in license text from a file or the clipboard, checks it against this
 * computer's identifier through LicenseBuilder, and writes the accepted text as UTF-16 bytes to a
 * fixed registry value. The constructor first fills the identifier box from an RSA-encrypted
 * registry value, because every later validation reads that box. With a file path argument it then
 * loads, validates and imports without user action and exits with code 0. Otherwise the form shows
 * the license that LicenseHelper currently reads, and Import stays disabled until a loaded or
 * pasted text passes validation. Import exits with code 0 and Cancel with code 1, so a calling
 * process can tell the outcome.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Sytebex.BusinessLogic.Licensing;
using Versioning;


namespace Sytebex.Tools.LicenseImporter
{
    public partial class LicImportingForm : XtraForm
    {

        private const string userRoot = "HKEY_CLASSES_ROOT";
        private const string subkey = "Licenses";

        /// <summary>
        /// Used only to read the stored license that is shown when the form opens without a
        /// successful silent import.
        /// </summary>
        private readonly LicenseHelper _licenseService;
        /// <summary>
        /// Validates loaded or pasted license text against the identifier shown in textEditGUID.
        /// </summary>
        private readonly LicenseBuilder _licensebuilder;
        /// <summary>
        /// Shared by the registry write and the identifier read, so both treat bytes as UTF-16
        /// little-endian; GetBytes adds no byte order mark, so "AB" becomes the four bytes 41 00 42
        /// 00.
        /// </summary>
        private readonly UnicodeEncoding encoding = new UnicodeEncoding();

        #region Designer generated variables...
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit textEditGUID;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImport;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.RichTextBox textBoxLicenseBody;
        private DevExpress.XtraEditors.LabelControl resultInfo;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;

        #endregion
        #region Constructor | Dispose
        public LicImportingForm(string[] args)
        {
            _licenseService = new LicenseHelper(VersionInfo.ReleaseDate);
            _licensebuilder = new LicenseBuilder();
            InitializeComponent();

            // The identifier must be in the box before LoadFromFile runs, because validation
            // passes textEditGUID.Text; an empty string is shown when the value is missing or
            // cannot be decrypted.
            textEditGUID.Text = ReadComputerGuidFromRegistry(); //get guid


            //**** In silent mode we`ve got filename as argruments -> license loading and importing ...
            if (args.Length != 0 && LoadFromFile(args[0]) && ImportLicense())
            {
                XtraMessageBox.Show("License import successful. Press OK to return to CyriRel.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The constructor runs before Application.Run, so in this case the form is never
                // shown and exit code 0 reports the import to the caller.
                Environment.Exit(0);
            }
            else //read current license
            {
                // Also reached when a silent load or import fails after showing its error box, so
                // the box ends up showing the stored license rather than the rejected file.
                textBoxLicenseBody.Text = ReadCurrentLicenseBody();
            }
        }
        #endregion

        #region Registry issues

        /// <summary>
        ///  This function writes license to registry.
        /// </summary>
        /// <param name="licenseBody"> string containing the license for the specified user and computer</param>
        /// <returns> true -> license body successfully updated</returns>
        private bool WriteLicenseToRegistry(string licenseBody)
        {
            bool res = false;
            try
            {
                // Registry.SetValue creates the key if it is missing; any exception, such as
                // refused access to HKEY_CLASSES_ROOT, is traced and turns into a false result
                // instead of reaching the caller.
                Registry.SetValue(@"HKEY_CLASSES_ROOT\Licenses\412247a3-a775-43a0-9c79-fb5b55dd0bac", "Data", encoding.GetBytes(licenseBody), RegistryValueKind.Binary);
                res = true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
            }
            return res;
        }



        /// <summary>
        /// This function reads Computer`s GUID from registry
        /// </summary> 
        /// <return>string containing ComputerGuid</return>
        private string ReadComputerGuidFromRegistry()
        {

            string res = string.Empty;
            try
            {
                string key = @"HKEY_CLASSES_ROOT\Licenses\412247a3-a775-43a0-9c79-fb5b55dd0bac";
                var RSA = new RSACryptoServiceProvider();
                // The key pair is loaded from this XML string on every call; a string that does
                // not parse throws, which ends in the catch below with an empty result.
                RSA.FromXmlString("GUID_DECRYPTION_RSA_KEY_XML_PLACEHOLDER");

                // With a null default, both a missing key and a missing "Guid" value give null,
                // which leaves the result empty without an exception.
                object regKey = Registry.GetValue(key, "Guid", null);
                if (regKey != null)
                {
                    //if GUID found in Registry AND was able to decrypt it, then name must be not empty string
                    res = encoding.GetString(RSA.Decrypt((byte[])regKey, true));
                }

            }
            catch (Exception e)
            {
                // A value that is not a byte array, or that fails OAEP decryption (the true
                // argument), lands here and the empty string is returned.
                Trace.TraceError(e.Message);
            }
            return res;

        }

        ///<summary>
        ///    This function reads current license body
        /// </summary> 
        ///  <returns>string containing License body</returns>
        private string ReadCurrentLicenseBody()
        {
            string res = string.Empty;

            LicenseData licenseData;

            try
            {
                // On a false return licenseData is not read and the body stays empty.
                if (_licenseService.ReadLicenseFromRegistry(out licenseData))
                {
                    res = licenseData.LicenseBody;
                }
            }
            catch (Exception e)
            {
                // Added so that the form opens at all: with the placeholder RSA key
                // (FromXmlString) the read throws; the body is then left empty, as
                // ReadComputerGuidFromRegistry leaves the identifier empty.
                Trace.TraceError(e.Message);
            }
            return res;
        }

        #endregion


        /// <summary>
        ///  This function imports a new license
        /// </summary> 
        /// <returns>true -> license successfully imported</returns>
        private bool ImportLicense()
        {
            bool res = false;
            // The length check runs first, so an empty box never reaches the registry; an empty
            // box and a failed write both show the same error box and return false.
            if (textBoxLicenseBody.Text.Length > 0 && WriteLicenseToRegistry(textBoxLicenseBody.Text))
            {
                res = true;


            }
            else
            {
                XtraMessageBox.Show("Error. Try again...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return res;
        }


        private void simpleButtonImport_Click(object sender, EventArgs e)
        {
            if (ImportLicense())
            {
                simpleButtonImport.Enabled = false;
                resultInfo.Text = "Import successful. Loading now...";
                resultInfo.Visible = true;
                // Refresh repaints the message now, because Sleep then blocks the UI thread for
                // two seconds before the process exits with code 0.
                Refresh();
                System.Threading.Thread.Sleep(2000);
                Environment.Exit(0); //return ok to start cyrirel            


            }
            else
            {
                // Keeps Import available for another try after ImportLicense has already shown its
                // error box.
                simpleButtonImport.Enabled = true;
                resultInfo.Visible = false;
                Refresh();
                System.Threading.Thread.Sleep(2000);
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Exit code 1 tells the caller that no license was imported.
            Environment.Exit(1);
        }

        /// <summary>
        /// Loads a plain text file into the box and keeps it only if LicenseBuilder accepts it for
        /// this computer's identifier; on rejection the previous text is restored and false
        /// returned, so ImportLicense later writes exactly the text validated here. Exceptions from
        /// LoadFile pass to the caller after layout is resumed.
        /// </summary>
        private bool LoadFromFile(string filename)
        {
            bool success = false;

            textBoxLicenseBody.SuspendLayout();
            try
            {
                string backupLicense = textBoxLicenseBody.Text; //for backup

                textBoxLicenseBody.Clear();
                textBoxLicenseBody.LoadFile(filename, RichTextBoxStreamType.PlainText);

                // These out values are required by ValidateEncodedLicense; only its boolean result
                // is used here.
                DateTime? lDate;
                DateTime? expDate;
                Version lotoVersion;
                bool isQuarantine;


                if (_licensebuilder.ValidateEncodedLicense(textEditGUID.Text, textBoxLicenseBody.Text,
                    "LICENSE_VALIDATION_RSA_KEY_XML_PLACEHOLDER",
                    out lDate, out expDate, out lotoVersion, out isQuarantine))
                {
                    // Import becomes available only once a text passes validation;
                    // InitializeComponent starts it disabled.
                    simpleButtonImport.Enabled = true;
                    success = true;
                }
                else
                {
                    textBoxLicenseBody.Text = backupLicense; //restore license body
                    XtraMessageBox.Show("Error. The license is broken or invalid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            finally
            {
                textBoxLicenseBody.ResumeLayout();
            }
            return success;
        }

        /// <summary>
        /// The chosen file goes through LoadFromFile, which itself enables Import or shows the
        /// error, so its result is not needed; a cancelled dialog changes nothing.
        /// </summary>
        private void sbLoadLicense_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Title = "Load License from file",
                DefaultExt = ".lic",
                Filter = "LIC file (*.lic)|*.lic|Text file (*.txt)|*.txt|All files|*.*",
                Multiselect = false,
                
            };

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadFromFile(openFileDialog.FileName);
            }

        }

        private void sbPaste_Click(object sender, EventArgs e)
        {

            textBoxLicenseBody.SuspendLayout();           
            // Paste has no effect on a read-only box, so the box is opened just for the paste and
            // closed again in the finally block.
            textBoxLicenseBody.ReadOnly = false;

            try
            {
                //paste license body from clipboard
                string backupLicense = textBoxLicenseBody.Text; //for backup



                textBoxLicenseBody.Clear();
                // After Clear the clipboard content becomes the whole text, which is then
                // validated the same way as a loaded file.
                textBoxLicenseBody.Paste();

                DateTime? lDate;
                DateTime? expDate;
                Version lotoVersion;
                bool isQuarantine;

                if (_licensebuilder.ValidateEncodedLicense(textEditGUID.Text, textBoxLicenseBody.Text,
                    "LICENSE_VALIDATION_RSA_KEY_XML_PLACEHOLDER",
                    out lDate, out expDate, out lotoVersion, out isQuarantine))
                {
                    simpleButtonImport.Enabled = true;
                }
                else
                {
                    textBoxLicenseBody.Text = backupLicense; //restore license body
                    XtraMessageBox.Show("Error. License in the clipboard is broken or invalid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            finally
            {
                textBoxLicenseBody.ReadOnly = true;
                textBoxLicenseBody.ResumeLayout();
            }
        }

        /// <summary>
        /// Opens RequestLicenseForm with the computer identifier and the build string of the
        /// running executable.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {

            var fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);


            RequestLicenseForm form = new RequestLicenseForm();
            string currentId = new LicenseHelper(VersionInfo.ReleaseDate).ReadComputerGuidFromRegistry();
            // Uses product version parts one, two and four; a product version of 3.7.137.3300
            // gives "3.7 build 3300".
            string currentBuild = string.Format("{0}.{1} build {2}", fileVersion.ProductMajorPart, fileVersion.ProductMinorPart, fileVersion.ProductPrivatePart.ToString());
            form.SetLicenseCredentials(currentId, currentBuild);


            form.ShowDialog(this.ParentForm);
        }
    }
}

/*
 * Shows an About panel with the product version, database version, build number, machine serial
 * and license status, next to two galleries of support actions. The constructor builds the
 * controls and fills the panel from the assembly's file version and the license stored in the
 * registry. Both galleries send clicks to one handler, which picks contact, license request or
 * license import by each item's Value. Import runs an external tool, waits for it to exit, fills
 * the panel again and sends a refresh message to the main form. The licService field serves both
 * the panel fill and the license request dialog.
 */
using DevExpress.XtraEditors.Controls;
using Sytebex.Shell.Model.Message;
using System;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using Sytebex.Shell.Resources;
using System.Drawing;
using System.Diagnostics;
using Sytebex.Shell.View.Tools;
using Sytebex.BusinessLogic.Licensing;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Ribbon;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// A help page shown as a BaseView. All of its behaviour comes from gallery clicks, the mail
    /// link and the one fill of the About labels at construction.
    /// </summary>
    public class HelpView : BaseView
    {
        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainerHelpView;
        private Sytebex.Shell.View.BackstageViewLabel backstageViewLabelSupport;
        /// <summary>
        /// Holds the contact item (Value 0). galleryControl1 holds the request and import items
        /// (Values 1 and 2), and both share one click handler.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.GalleryControl galleryControlSupport;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private Sytebex.Shell.View.BackstageViewLabel backstageViewLabelAboutCyriRel;
        private DevExpress.XtraEditors.PictureEdit pictureEditLogo;
        /// <summary>
        /// versionLabel, buildNumberLabel, databaseVersionLabel, serialNumberLabel and
        /// licenseStatusLabel get their text from SetAboutDataText. The other labels keep the text
        /// applied from resources in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl versionLabel;
        private DevExpress.XtraEditors.LabelControl copyrightLabel;
        private System.Windows.Forms.Panel panelAbout;
        private DevExpress.XtraEditors.LabelControl labelControlSeparator;
        private DevExpress.XtraEditors.LabelControl serialNumberLabel;
        private DevExpress.XtraEditors.LabelControl labelControlVisitUsOnline;
        private DevExpress.XtraEditors.LabelControl labelControlLicenseStatus;
        private DevExpress.XtraEditors.LabelControl labelControlSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
        private DevExpress.XtraEditors.LabelControl licenseStatusLabel;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditFennevexenergy;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl buildNumberLabel;
        /// <summary>
        /// Wired to hyperLinkEdit1_OpenLink, which adds the mail prefix before the link opens.
        /// </summary>
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private GalleryControl galleryControl1;
        private GalleryControlClient galleryControlClient2;
        private BackstageViewLabel backstageViewLabel1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl databaseVersionLabel;

        /// <summary>
        /// Used for two reads: the full license in SetAboutDataText and the computer GUID in
        /// RequestLicense.
        /// </summary>
        readonly LicenseHelper licService = new LicenseHelper(Versioning.VersionInfo.ReleaseDate);

        public HelpView()
            : base()
        {
            // Must run before SetAboutDataText, because that method writes to labels that are
            // created here.
            InitializeComponent();
            // Fills the version and license labels once, when the view is built. After that they
            // are refreshed only by a license import.
            SetAboutDataText();
        }

        /// <summary>
        /// Asks for a license file, then lets LicenseHelper run the import while a loading form is
        /// shown. The labels are refreshed and the main form is notified only when the import call
        /// returns true.
        /// </summary>
        private void ImportLicenseLogic()
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Title = "Import License from file";
            dlg.DefaultExt = ".lic";
            // The .lic filter comes first, so it is the one selected when the dialog opens. The
            // other two entries let text files or any file be picked.
            dlg.Filter = "LIC file (*.lic)|*.lic|Text file (*.txt)|*.txt|All files|*.*";
            dlg.Multiselect = false;

            // If the dialog is cancelled, the method returns with no import, no label change and
            // no message.
            if (dlg.ShowDialog() != DialogResult.OK)
            { return; }

            ViewUtils.DoInLoadingForm(() =>
                                            {
                                                Process licensingProcess;
                                                // The out process is used only when this returns
                                                // true. On false, the lambda ends and the loading
                                                // form closes with nothing changed.
                                                if (LicenseHelper.LicenseImportLogic(dlg.FileName, out licensingProcess))
                                                {
                                                    // These static members are set only while the import
                                                    // tool runs, so other code can see the running
                                                    // process. They are reset once it exits.
                                                    LicenseHelper.isLicenseImportingToolRunning = true;
                                                    LicenseHelper.LicenseImportingToolProcessHandle = licensingProcess;
                                                    // Blocks inside the loading-form work until the tool
                                                    // exits, so the labels are not read again while the
                                                    // tool is still writing the license.
                                                    licensingProcess.WaitForExit();
                                                    LicenseHelper.isLicenseImportingToolRunning = false;
                                                    LicenseHelper.LicenseImportingToolProcessHandle = null;
                                                    int exitCode = licensingProcess.ExitCode;

                                                    // Refreshes the labels from the newly imported
                                                    // license, then tells the main form to reload its
                                                    // own license state.
                                                    SetAboutDataText();
                                                    Messages.Request.RefreshLicenseToMainForm.Send(new RefreshLicenseMessage());
                                                }
                                            }, Strings.UserControlHelp_ImportLicenseLogic_License_Importing, true);
        }

        /// <summary>
        /// The version labels come from the executing assembly's file version and do not depend on
        /// the license. The license labels come from one registry read, and each branch below sets
        /// the status text at most once before any extra limits are appended.
        /// </summary>
        private void SetAboutDataText()
        {
            var fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // The product version is read as Major.Minor.DatabaseVersion.Build. For 5.3.42.1200
            // this shows version "5.03", database "42" and build "1200". A zero minor part shows
            // as "0", not "00".
            string minorVersion = fileVersion.ProductMinorPart == 0 ? "0" : fileVersion.ProductMinorPart.ToString("#00");
            versionLabel.Text = string.Format("{0}.{1}", fileVersion.ProductMajorPart, minorVersion);
            buildNumberLabel.Text = fileVersion.ProductPrivatePart.ToString();
            databaseVersionLabel.Text = fileVersion.ProductBuildPart.ToString();

            LicenseData licData;
            // On success, the read license is also passed to ApplicationLicense.Assign, so every
            // refresh, including the one after an import, hands it the current data.
            if (licService.ReadLicenseFromRegistry(out licData))
            {
                ApplicationLicense.Assign(licData);
                // The serial number shown is the license's ComputerGuid in the default Guid string
                // form.
                serialNumberLabel.Text = licData.ComputerGuid.ToString();
                // Trial licenses show only the days left and skip the state checks below.
                if (licData.LicenseType.Equals(LicenseTypeEnum.Trial))
                { licenseStatusLabel.Text = String.Format(Sytebex.Shell.Properties.Resources.UserControlHelp_TrialVersion, licData.DaysLeft); }
                else
                {
                    // For an active license, the base text is either the expiration date or the
                    // unlimited text. The release-date and version limits are then appended after
                    // it.
                    if (licData.LicenseState.Equals(LicenseStateEnum.Active))
                    {
                        // In the "MM/dd/yyyy" pattern, "/" is the current culture's date
                        // separator. A culture that uses "." shows 01.31.2025, for example.
                        if (licData.ExpirationDate.HasValue)
                            licenseStatusLabel.Text = String.Format(Sytebex.Shell.Properties.Resources.UserControlHelp_SetAboutDataText_Licensed_through, licData.ExpirationDate.Value.ToString("MM/dd/yyyy"));
                        else
                            licenseStatusLabel.Text = Sytebex.Shell.Properties.Resources.UserControlHelp_SetAboutDataText_License_Unlimited;

                        // Each extra limit is appended with ", ". An example is "Licensed through
                        // 01/31/2025, Version through 6.00".
                        if (licData.MaxReleaseDate.HasValue)
                            licenseStatusLabel.Text = licenseStatusLabel.Text + ", " + String.Format(Sytebex.Shell.Properties.Resources.UserControlHelp_SetAboutDataText_ReleaseDate_through, licData.MaxReleaseDate.Value.ToString("MM/dd/yyyy"));

                        // Follows the same minor rule as the product version, so 6.2 becomes
                        // "6.02" and 6.0 becomes "6.0".
                        if (licData.MaxVersion != null)
                        { licenseStatusLabel.Text = licenseStatusLabel.Text + ", " + String.Format(Sytebex.Shell.Properties.Resources.UserControlHelp_SetAboutDataText_Version_through, string.Format("{0}.{1}", licData.MaxVersion.Major.ToString("#0"), licData.MaxVersion.Minor == 0 ? "0" : licData.MaxVersion.Minor.ToString("00"))); }
                    }
                    else if (licData.LicenseState.Equals(LicenseStateEnum.Expired))
                    {
                        // An expired license without an expiration date leaves the label text as
                        // it was. So does any state not listed here.
                        if (licData.ExpirationDate.HasValue)
                            licenseStatusLabel.Text = String.Format(Sytebex.Shell.Properties.Resources.UserControlHelp_SetAboutDataText_License_expired_at__0_,
                                licData.ExpirationDate.Value.ToString("MM/dd/yyyy"));
                    }
                    else if (licData.LicenseState.Equals(LicenseStateEnum.MaxReleaseDateViolated))
                    { licenseStatusLabel.Text = Sytebex.Shell.Properties.Resources.UserControlHelp_SetAboutDataText_License_ReleaseDateViolated; }
                    else if (licData.LicenseState.Equals(LicenseStateEnum.MaxVersionViolated))
                    { licenseStatusLabel.Text = Sytebex.Shell.Properties.Resources.UserControlHelp_SetAboutDataText_License_VersionViolated; }
                }
            }
            else
            {
                // If the license cannot be read from the registry, both the status and the serial
                // number show the unknown text.
                licenseStatusLabel.Text = Sytebex.Shell.Properties.Resources.UserControlHelp_Unknown;
                serialNumberLabel.Text = Sytebex.Shell.Properties.Resources.UserControlHelp_Unknown;
            }
        }

        /// <summary>
        /// Passes a fixed web address to Process.Start and returns at once, without waiting for
        /// whatever opens it.
        /// </summary>
        private void ContactUsLogic()
        {
            Process.Start("http://www.vendor.example/contactus/");
        }

        /// <summary>
        /// Collects the computer GUID and a display version string, hands both to
        /// RequestLicenseForm, and shows that form as a modal dialog.
        /// </summary>
        private void RequestLicense()
        {
            var fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            var dlg = new RequestLicenseForm();
            // Reads only the GUID, separately from the full license read, so this dialog does not
            // depend on ReadLicenseFromRegistry succeeding.
            var guid = licService.ReadComputerGuidFromRegistry();
            // Uses the same minor rule as the About panel. A minor part above 99, such as 123,
            // prints all three digits.
            var minorVersion = fileVersion.ProductMinorPart == 0 ? "0" : fileVersion.ProductMinorPart.ToString("#00");
            // Uses the same version format as the About panel plus the build number, for example
            // "5.03 (build 1200)".
            var version = string.Format("{0}.{1} (build {2})", fileVersion.ProductMajorPart, minorVersion, fileVersion.ProductPrivatePart.ToString());
            dlg.SetLicenseCredentials(guid, version);
            // Owned by the main form and modal, so the rest of the UI waits until the dialog is
            // closed.
            dlg.ShowDialog(Application.WinFormsContainer.MainForm);
        }

        private void galleryControl1_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            // Clears the check the click puts on the item, so the entry does not stay marked as
            // selected.
            e.Gallery.SetItemCheck(e.Item, false, true);

            // Both galleries share this handler. Item Value is set as an int (0, 1 or 2) in
            // InitializeComponent and compared here as a string, so the numbers must stay in step.
            var index = e.Item.Value.ToString();
            //0-ContactUs 1-RequestLicense 2-ImportLicense
            switch (index)
            {
                // Value 0, the single item in galleryControlSupport.
                case "0":
                    {
                        ContactUsLogic(); break;
                    }
                // Value 1, in galleryControl1.
                case "1":
                    {
                        RequestLicense(); break;
                    }
                case "2":
                    {
                        // Import needs the open project closed first. If CloseProject(false)
                        // returns false, nothing is imported. BeginInvoke lets the file dialog
                        // open only after this click handler has returned.
                        if ((Application.WinFormsContainer.MainForm as OCMainForm).CloseProject(false))
                            this.BeginInvoke(new Action(() => { ImportLicenseLogic(); }));
                        break;
                    }
                // Any other Value is ignored, so a new gallery item does nothing until a case is
                // added here.
                default: break;
            }
        }

        private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Adds the "mailto:" prefix unless it is already there (checked case-insensitively),
            // so the link opens a mail client rather than being treated as a web address.
            if (!e.EditValue.ToString().ToLower().StartsWith("mailto:"))
                e.EditValue = "mailto:" + e.EditValue.ToString();
        }

        /// <summary>
        /// Disposes the optional container only on an explicit dispose. base.Dispose runs in both
        /// cases, so the child controls are still released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a split container whose left panel is fixed and holds the two galleries with
        /// their caption labels, and whose right panel holds the About panel and a vertical
        /// separator. Gallery item Values are set here as ints (1 and 2 for request and import, 0
        /// for contact), and both galleries' ItemClick events go to
        /// galleryControl1_Gallery_ItemClick. Layout and ISupportInitialize are suspended first and
        /// resumed last, so the many properties applied from resources take effect together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpView));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            this.splitContainerHelpView = new System.Windows.Forms.SplitContainer();
            this.galleryControl1 = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient2 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.backstageViewLabel1 = new Sytebex.Shell.View.BackstageViewLabel();
            this.galleryControlSupport = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.backstageViewLabelSupport = new Sytebex.Shell.View.BackstageViewLabel();
            this.panelAbout = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.databaseVersionLabel = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buildNumberLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenseStatusLabel = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEditFennevexenergy = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControlVisitUsOnline = new DevExpress.XtraEditors.LabelControl();
            this.labelControlLicenseStatus = new DevExpress.XtraEditors.LabelControl();
            this.copyrightLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            this.serialNumberLabel = new DevExpress.XtraEditors.LabelControl();
            this.backstageViewLabelAboutCyriRel = new Sytebex.Shell.View.BackstageViewLabel();
            this.pictureEditLogo = new DevExpress.XtraEditors.PictureEdit();
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSeparator = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHelpView)).BeginInit();
            this.splitContainerHelpView.Panel1.SuspendLayout();
            this.splitContainerHelpView.Panel2.SuspendLayout();
            this.splitContainerHelpView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl1)).BeginInit();
            this.galleryControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControlSupport)).BeginInit();
            this.galleryControlSupport.SuspendLayout();
            this.panelAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditFennevexenergy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLogo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerHelpView
            // 
            this.splitContainerHelpView.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitContainerHelpView, "splitContainerHelpView");
            this.splitContainerHelpView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerHelpView.Name = "splitContainerHelpView";
            // 
            // splitContainerHelpView.Panel1
            // 
            this.splitContainerHelpView.Panel1.Controls.Add(this.galleryControl1);
            this.splitContainerHelpView.Panel1.Controls.Add(this.backstageViewLabel1);
            this.splitContainerHelpView.Panel1.Controls.Add(this.galleryControlSupport);
            this.splitContainerHelpView.Panel1.Controls.Add(this.backstageViewLabelSupport);
            resources.ApplyResources(this.splitContainerHelpView.Panel1, "splitContainerHelpView.Panel1");
            // 
            // splitContainerHelpView.Panel2
            // 
            this.splitContainerHelpView.Panel2.Controls.Add(this.panelAbout);
            this.splitContainerHelpView.Panel2.Controls.Add(this.labelControlSeparator);
            // 
            // galleryControl1
            // 
            this.galleryControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.galleryControl1.Controls.Add(this.galleryControlClient2);
            this.galleryControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.galleryControl1.DesignGalleryGroupIndex = 0;
            this.galleryControl1.DesignGalleryItemIndex = 0;
            resources.ApplyResources(this.galleryControl1, "galleryControl1");
            // 
            // 
            // 
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Hovered.Font")));
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseFont = true;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Normal.Font")));
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Pressed.Font")));
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseFont = true;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
            this.galleryControl1.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseFont = true;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseFont = true;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseFont = true;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
            this.galleryControl1.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControl1.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.Both;
            this.galleryControl1.Gallery.BackColor = System.Drawing.Color.White;
            this.galleryControl1.Gallery.ClearSelectionOnClickEmptySpace = true;
            this.galleryControl1.Gallery.ColumnCount = 1;
            this.galleryControl1.Gallery.DistanceItemImageToText = 20;
            this.galleryControl1.Gallery.DrawImageBackground = false;
            this.galleryControl1.Gallery.FixedHoverImageSize = false;
            this.galleryControl1.Gallery.FixedImageSize = false;
            resources.ApplyResources(galleryItemGroup1, "galleryItemGroup1");
            resources.ApplyResources(galleryItem1, "galleryItem1");
            galleryItem1.Image = global::Sytebex.Shell.Properties.Resources.knowledgebasearticle_32x32;
            galleryItem1.Tag = "RequestLicense";
            galleryItem1.Value = 1;
            resources.ApplyResources(galleryItem2, "galleryItem2");
            galleryItem2.Image = ((System.Drawing.Image)(resources.GetObject("galleryItem2.Image")));
            galleryItem2.Tag = "ImportLicense";
            galleryItem2.Value = 2;
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2});
            this.galleryControl1.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.galleryControl1.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            this.galleryControl1.Gallery.ShowGroupCaption = false;
            this.galleryControl1.Gallery.ShowItemText = true;
            this.galleryControl1.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
            this.galleryControl1.Gallery.StretchItems = true;
            this.galleryControl1.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryControl1_Gallery_ItemClick);
            this.galleryControl1.Name = "galleryControl1";
            // 
            // galleryControlClient2
            // 
            this.galleryControlClient2.GalleryControl = this.galleryControl1;
            resources.ApplyResources(this.galleryControlClient2, "galleryControlClient2");
            // 
            // backstageViewLabel1
            // 
            this.backstageViewLabel1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("backstageViewLabel1.Appearance.Font")));
            resources.ApplyResources(this.backstageViewLabel1, "backstageViewLabel1");
            this.backstageViewLabel1.LineLocation = DevExpress.XtraEditors.LineLocation.Left;
            this.backstageViewLabel1.LineVisible = true;
            this.backstageViewLabel1.Name = "backstageViewLabel1";
            this.backstageViewLabel1.ShowLineShadow = false;
            // 
            // galleryControlSupport
            // 
            this.galleryControlSupport.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.galleryControlSupport.Controls.Add(this.galleryControlClient1);
            this.galleryControlSupport.Cursor = System.Windows.Forms.Cursors.Default;
            this.galleryControlSupport.DesignGalleryGroupIndex = 0;
            this.galleryControlSupport.DesignGalleryItemIndex = 0;
            resources.ApplyResources(this.galleryControlSupport, "galleryControlSupport");
            // 
            // 
            // 
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Hovered.Font")));
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseFont = true;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Normal.Font")));
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Pressed.Font")));
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseFont = true;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
            this.galleryControlSupport.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseFont = true;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseFont = true;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseFont = true;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
            this.galleryControlSupport.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.galleryControlSupport.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.Both;
            this.galleryControlSupport.Gallery.BackColor = System.Drawing.Color.White;
            this.galleryControlSupport.Gallery.ClearSelectionOnClickEmptySpace = true;
            this.galleryControlSupport.Gallery.ColumnCount = 1;
            this.galleryControlSupport.Gallery.DistanceItemImageToText = 20;
            this.galleryControlSupport.Gallery.DrawImageBackground = false;
            this.galleryControlSupport.Gallery.FixedHoverImageSize = false;
            this.galleryControlSupport.Gallery.FixedImageSize = false;
            resources.ApplyResources(galleryItemGroup2, "galleryItemGroup2");
            resources.ApplyResources(galleryItem3, "galleryItem3");
            galleryItem3.Image = global::Sytebex.Shell.Properties.Resources.mail;
            galleryItem3.Tag = "ContactUs";
            galleryItem3.Value = 0;
            galleryItemGroup2.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem3});
            this.galleryControlSupport.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup2});
            this.galleryControlSupport.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            this.galleryControlSupport.Gallery.ShowGroupCaption = false;
            this.galleryControlSupport.Gallery.ShowItemText = true;
            this.galleryControlSupport.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
            this.galleryControlSupport.Gallery.StretchItems = true;
            this.galleryControlSupport.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryControl1_Gallery_ItemClick);
            this.galleryControlSupport.Name = "galleryControlSupport";
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.galleryControlSupport;
            resources.ApplyResources(this.galleryControlClient1, "galleryControlClient1");
            // 
            // backstageViewLabelSupport
            // 
            this.backstageViewLabelSupport.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("backstageViewLabelSupport.Appearance.Font")));
            resources.ApplyResources(this.backstageViewLabelSupport, "backstageViewLabelSupport");
            this.backstageViewLabelSupport.LineLocation = DevExpress.XtraEditors.LineLocation.Left;
            this.backstageViewLabelSupport.LineVisible = true;
            this.backstageViewLabelSupport.Name = "backstageViewLabelSupport";
            this.backstageViewLabelSupport.ShowLineShadow = false;
            // 
            // panelAbout
            // 
            this.panelAbout.Controls.Add(this.labelControl3);
            this.panelAbout.Controls.Add(this.databaseVersionLabel);
            this.panelAbout.Controls.Add(this.hyperLinkEdit1);
            this.panelAbout.Controls.Add(this.labelControl2);
            this.panelAbout.Controls.Add(this.labelControl1);
            this.panelAbout.Controls.Add(this.buildNumberLabel);
            this.panelAbout.Controls.Add(this.licenseStatusLabel);
            this.panelAbout.Controls.Add(this.hyperLinkEditFennevexenergy);
            this.panelAbout.Controls.Add(this.labelControlVisitUsOnline);
            this.panelAbout.Controls.Add(this.labelControlLicenseStatus);
            this.panelAbout.Controls.Add(this.copyrightLabel);
            this.panelAbout.Controls.Add(this.labelControlSerialNumber);
            this.panelAbout.Controls.Add(this.labelControlVersion);
            this.panelAbout.Controls.Add(this.serialNumberLabel);
            this.panelAbout.Controls.Add(this.backstageViewLabelAboutCyriRel);
            this.panelAbout.Controls.Add(this.pictureEditLogo);
            this.panelAbout.Controls.Add(this.versionLabel);
            resources.ApplyResources(this.panelAbout, "panelAbout");
            this.panelAbout.Name = "panelAbout";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // databaseVersionLabel
            // 
            resources.ApplyResources(this.databaseVersionLabel, "databaseVersionLabel");
            this.databaseVersionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("databaseVersionLabel.Appearance.Font")));
            this.databaseVersionLabel.Name = "databaseVersionLabel";
            // 
            // hyperLinkEdit1
            // 
            resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
            this.hyperLinkEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.Font")));
            this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit1.Properties.Appearance.Options.UseFont = true;
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // buildNumberLabel
            // 
            resources.ApplyResources(this.buildNumberLabel, "buildNumberLabel");
            this.buildNumberLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("buildNumberLabel.Appearance.Font")));
            this.buildNumberLabel.Name = "buildNumberLabel";
            // 
            // licenseStatusLabel
            // 
            resources.ApplyResources(this.licenseStatusLabel, "licenseStatusLabel");
            this.licenseStatusLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("licenseStatusLabel.Appearance.Font")));
            this.licenseStatusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.licenseStatusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.licenseStatusLabel.Name = "licenseStatusLabel";
            // 
            // hyperLinkEditFennevexenergy
            // 
            resources.ApplyResources(this.hyperLinkEditFennevexenergy, "hyperLinkEditFennevexenergy");
            this.hyperLinkEditFennevexenergy.Name = "hyperLinkEditFennevexenergy";
            this.hyperLinkEditFennevexenergy.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEditFennevexenergy.Properties.Appearance.BackColor")));
            this.hyperLinkEditFennevexenergy.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hyperLinkEditFennevexenergy.Properties.Appearance.Font")));
            this.hyperLinkEditFennevexenergy.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEditFennevexenergy.Properties.Appearance.Options.UseFont = true;
            this.hyperLinkEditFennevexenergy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // labelControlVisitUsOnline
            // 
            this.labelControlVisitUsOnline.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlVisitUsOnline.Appearance.Font")));
            resources.ApplyResources(this.labelControlVisitUsOnline, "labelControlVisitUsOnline");
            this.labelControlVisitUsOnline.Name = "labelControlVisitUsOnline";
            // 
            // labelControlLicenseStatus
            // 
            this.labelControlLicenseStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlLicenseStatus.Appearance.Font")));
            resources.ApplyResources(this.labelControlLicenseStatus, "labelControlLicenseStatus");
            this.labelControlLicenseStatus.Name = "labelControlLicenseStatus";
            // 
            // copyrightLabel
            // 
            resources.ApplyResources(this.copyrightLabel, "copyrightLabel");
            this.copyrightLabel.Name = "copyrightLabel";
            // 
            // labelControlSerialNumber
            // 
            this.labelControlSerialNumber.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlSerialNumber.Appearance.Font")));
            resources.ApplyResources(this.labelControlSerialNumber, "labelControlSerialNumber");
            this.labelControlSerialNumber.Name = "labelControlSerialNumber";
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlVersion.Appearance.Font")));
            resources.ApplyResources(this.labelControlVersion, "labelControlVersion");
            this.labelControlVersion.Name = "labelControlVersion";
            // 
            // serialNumberLabel
            // 
            resources.ApplyResources(this.serialNumberLabel, "serialNumberLabel");
            this.serialNumberLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("serialNumberLabel.Appearance.Font")));
            this.serialNumberLabel.Name = "serialNumberLabel";
            // 
            // backstageViewLabelAboutCyriRel
            // 
            resources.ApplyResources(this.backstageViewLabelAboutCyriRel, "backstageViewLabelAboutCyriRel");
            this.backstageViewLabelAboutCyriRel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("backstageViewLabelAboutCyriRel.Appearance.Font")));
            this.backstageViewLabelAboutCyriRel.LineLocation = DevExpress.XtraEditors.LineLocation.Left;
            this.backstageViewLabelAboutCyriRel.LineVisible = true;
            this.backstageViewLabelAboutCyriRel.Name = "backstageViewLabelAboutCyriRel";
            this.backstageViewLabelAboutCyriRel.ShowLineShadow = false;
            // 
            // pictureEditLogo
            // 
            resources.ApplyResources(this.pictureEditLogo, "pictureEditLogo");
            this.pictureEditLogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEditLogo.EditValue = global::Sytebex.Shell.Properties.Resources.Icon;
            this.pictureEditLogo.Name = "pictureEditLogo";
            this.pictureEditLogo.Properties.AllowFocused = false;
            this.pictureEditLogo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLogo.Properties.Appearance.BackColor")));
            this.pictureEditLogo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditLogo.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            this.pictureEditLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("versionLabel.Appearance.Font")));
            this.versionLabel.Name = "versionLabel";
            // 
            // labelControlSeparator
            // 
            resources.ApplyResources(this.labelControlSeparator, "labelControlSeparator");
            this.labelControlSeparator.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControlSeparator.LineVisible = true;
            this.labelControlSeparator.Name = "labelControlSeparator";
            // 
            // HelpView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerHelpView);
            this.Name = "HelpView";
            this.splitContainerHelpView.Panel1.ResumeLayout(false);
            this.splitContainerHelpView.Panel1.PerformLayout();
            this.splitContainerHelpView.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHelpView)).EndInit();
            this.splitContainerHelpView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl1)).EndInit();
            this.galleryControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galleryControlSupport)).EndInit();
            this.galleryControlSupport.ResumeLayout(false);
            this.panelAbout.ResumeLayout(false);
            this.panelAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditFennevexenergy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLogo.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

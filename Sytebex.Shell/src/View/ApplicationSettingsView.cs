/*
 * Edits the application settings through the shared instance from
 * ApplicationSettingsViewModel.GetInstance. The constructor builds the designer controls, fills
 * the skin gallery and binds the locale lookup, check boxes and spin edits to view-model
 * properties named as strings. Picking a gallery item writes its caption to SkinName, and the two
 * buttons each open a modal dialog.
 */
using System;
using System.Windows.Forms;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;

namespace Sytebex.Shell.View
{
    public partial class ApplicationSettingsView : BaseView
    {
        protected ApplicationSettingsViewModel ViewModel { get; set; }

        public ApplicationSettingsView()
        {
            ViewModel = ApplicationSettingsViewModel.GetInstance();

            // InitializeComponent must run first, because it creates galleryControlSkins and
            // InitSkinGallery needs that control.
            InitializeComponent();
            DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGallery(galleryControlSkins);
            galleryControlSkins.Gallery.AllowHoverImages = false;

            if (!DesignMode)
            {
                // Bindings are set up only at run time.
                BindToViewModel();
            }
        }

        private void BindToViewModel()
        {
            ViewUtils.BindComboBox(lookUpEditLocale, ViewModel, ViewModel.LocaleList,
                                   "LocaleName", "Value");
            ViewUtils.BindCheckBox(chk_OpenLastProject, ViewModel, "OpenLastProjectOnStartup");
            ViewUtils.BindCheckBox(chk_BackupBeforeSaving, ViewModel, "BackupBeforeSaving");
            ViewUtils.BindCheckBox(chk_RestoreMainWindowBounds, ViewModel, "RestoreMainWindowBounds");
            ViewUtils.BindCheckBox(chk_MouseWheel, ViewModel, "MouseWheelScrollsRadiosAndDropdowns");
            ViewUtils.BindCheckBox(chk_CheckForUpdates, ViewModel, "CheckForUpdatesOnStartup");
            // The designer limits both spin edits to whole numbers from 1 to 100.
            ViewUtils.BindSpinEdit(spinEditMaxFolders, ViewModel, "MaxRecentFolders");
            ViewUtils.BindSpinEdit(spinEditMaxProjects, ViewModel, "MaxRecentProjects");

        }

        private void galleryControlSkins_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            // The skin is chosen by the clicked item's caption text.
            ViewModel.SkinName = e.Item.Caption;
        }

        private void simpleButtonAdditionalSettings_Click(object sender, EventArgs e)
        {
            var dlg = new AdditionalSettingsForm();
            dlg.ShowDialog();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            var dlg = new UserInfoForm();
            dlg.ShowDialog();
        }
    }
}

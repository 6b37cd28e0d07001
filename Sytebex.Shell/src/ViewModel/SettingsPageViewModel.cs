/*
 * Backs the settings page. It loads stored project settings and color settings into editable
 * properties and four color row lists, works out which groups of settings the user has edited, and
 * writes those edits back as server jobs. ReloadSettings fills the page from CacheManager and the
 * data reader. GetChanges compares every page value with the stored _projectSettings and
 * _colorSettings. SaveAndApplySettings copies the values back, queues update, delete and save
 * jobs, sends them, and then notifies the rest of the application once for each changed group.
 * Navigation messages reload the page on entry and can block leaving while edits are pending, and
 * element-change messages refresh HasChanges and the report preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Sytebex.Data;
using Sytebex.Data.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.View.Tools;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.UI.Infrastructure.Utils;
using DevExpress.XtraPrinting.Drawing;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// The class keeps two states side by side: the stored state in _projectSettings and
    /// _colorSettings, and the edited state in its own properties and row lists. Every change check
    /// is a comparison between the two. Most properties are plain auto-properties that raise no
    /// change notification when assigned, so ReloadSettings announces refreshed values itself
    /// through RaisePropertyChanged.
    /// </summary>
    public class SettingsPageViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Stored settings object that the page reads from and writes into, taken from CacheManager
        /// by ReloadSettings. While it is null, GetChanges returns an empty list, so
        /// SaveAndApplySettings does nothing and navigation is never blocked.
        /// </summary>
        private ProjectSettings _projectSettings;

        // The stored target settings as the page shows them: a blank name shows a default label,
        // and a multiplier of 0 shows as 1.0.
        private string StoredTarget1Name => String.IsNullOrWhiteSpace(_projectSettings.Target1Name) ? "Proposed Savings" : _projectSettings.Target1Name;
        private string StoredTarget2Name => String.IsNullOrWhiteSpace(_projectSettings.Target2Name) ? "Guaranteed Savings" : _projectSettings.Target2Name;
        /// <summary>
        /// Example: a stored multiplier of 0 is shown as 1.0, and GetChanges also compares against
        /// 1.0, so an untouched page reports no target change.
        /// </summary>
        private double StoredTarget2DefaultMultiplier => _projectSettings.Target2DefaultMultiplier == 0 ? 1.0 : _projectSettings.Target2DefaultMultiplier;

        /// <summary>
        /// Edited color rows, one list per item type. The list instances live as long as the view
        /// model: ReloadSettings refills them with Reset and the Generate methods clear and refill
        /// them, so bindings to the ColorSettings...Rows properties keep pointing at the same
        /// lists.
        /// </summary>
        private ExtendedBindingList<ColorSettingsRow> _colorSettingsYearRows = new ExtendedBindingList<ColorSettingsRow>();
        private ExtendedBindingList<ColorSettingsRow> _colorSettingsItemRows = new ExtendedBindingList<ColorSettingsRow>();
        private ExtendedBindingList<ColorSettingsRow> _colorSettingsScenarioRows = new ExtendedBindingList<ColorSettingsRow>();
        private ExtendedBindingList<ColorSettingsRow> _colorSettingsUtilityRows = new ExtendedBindingList<ColorSettingsRow>();
        /// <summary>
        /// Filled only by LoadSecurityAuditRows; ReloadSettings does not touch it.
        /// </summary>
        private ExtendedBindingList<SecurityAuditRow> _securityAuditRows = new ExtendedBindingList<SecurityAuditRow>();
        /// <summary>
        /// One-shot consent read by SectionChangedTask. When it is true, the next attempt to leave
        /// the page with pending edits goes through. It is cleared right after that check, so
        /// consent never carries over to a later navigation.
        /// </summary>
        public bool IsUserAggreedToUndoChangesOnExit = false;

        /// <summary>
        /// Used only to redraw the report preview when header, footer or watermark values differ
        /// from the stored ones.
        /// </summary>
        private readonly SettingsView parentView;

        #endregion

        #region Constructor
        /// <summary>
        /// Registers the message handlers and sets starting values. Real values arrive only when
        /// ReloadSettings runs, on entry to the Settings section.
        /// </summary>
        public SettingsPageViewModel(SettingsView _parentView)
        {
            parentView = _parentView;

            // The watermark object must exist before anything assigns ReportWatermark. That setter
            // copies into this instance with CopyFrom instead of replacing it, so assigning to a
            // null instance would throw.
            _reportWatermark = new Watermark();

            // Регистрация сообщений
            Messages.Validation.BeforeNavigationChange.Register(this, SectionChangedTask);
            // Element-change messages drive HasChanges and the report preview through
            // SettingsElementChangedTask.
            Messages.Event.SettingsElementChanged.Register(this, SettingsElementChangedTask);

            // The month lookup is wrapped in a new binding list, so the page binds to its own
            // list.
            MonthList = new ExtendedBindingList<LookUpEntry<int>>(LookUpLists.MonthList);

            // These defaults hold only until ReloadSettings finds stored settings. If none are
            // found they stay, and every other value keeps its type default (0, false or null).
            TuningPrefZeroNMBE = true;
            TuningMaxDeltaTDemand = true;

            TuningViewDisplayGraphicMarks = true;
            TreeViewDisplayGraphicMarks = true;

            BaselineMethod = BaselineMethod.PreRetrofit;
        }
        #endregion

        #region Messaging & change determination
        /// <summary>
        /// Runs on every navigation change. Entering Settings reloads the stored values and drops
        /// any edits left from an earlier visit. Leaving Settings while edits are pending raises
        /// "WarnUserAboutUnaplliedChanges" and stops the move by clearing CallbackIsAllowed, unless
        /// consent was given. Navigation between two other pages does nothing here.
        /// </summary>
        private void SectionChangedTask(NavigationChangeMessage msg)
        {
            if (msg.NewNavigationState == SectionNavigationState.Settings)
            {
                ReloadSettings();
            }
            else if (Application.Context.GlobalState.CurrentPage == SectionNavigationState.Settings)
            {
                // Pending edits are judged by a fresh GetChanges call, not by HasChanges, so the
                // check is correct even if no element-change message has arrived since the last
                // edit.
                if (GetChanges().Count > 0)
                {
                    // The notification is raised before the consent flag is checked.
                    // PropertyChanged handlers run synchronously, so a handler that asks the user
                    // and sets IsUserAggreedToUndoChangesOnExit decides this navigation.
                    RaisePropertyChanged("WarnUserAboutUnaplliedChanges");
                    if (!IsUserAggreedToUndoChangesOnExit)
                    {
                        msg.CallbackIsAllowed = false;
                    }
                    // Cleared whether or not consent was given, so every exit with pending edits
                    // needs its own consent.
                    IsUserAggreedToUndoChangesOnExit = false;
                }
            }
        }

        /// <summary>
        /// Recomputes the change set on each element edit and hands it back through the message, so
        /// the sender sees the same list. HasChanges follows the result and goes false again when
        /// an edit is returned to its stored value.
        /// </summary>
        private void SettingsElementChangedTask(SettingsElementChangedMessage msg)
        {
            var changes = GetChanges();
            msg.Changes = changes;
            HasChanges = changes.Count > 0;

            // The preview is redrawn only when a header, footer or watermark difference exists,
            // not for edits to other settings.
            if (changes.Contains(SettingsPageViewModelChange.ReportHeadersFooters))
            {
                parentView.PrevirewReportPage();
            }
        }
        #endregion

        /// <summary>
        /// Clears the audit rows in place and refills them from the data reader, one row for each
        /// stored audit entry.
        /// </summary>
        public void LoadSecurityAuditRows()
        {
            _securityAuditRows.Clear();
            foreach (var securityAudit in Application.DataReader.GetSecurityAudit())
            {
                _securityAuditRows.Add(new SecurityAuditRow(securityAudit));
            }
        }

        /// <summary>
        /// Reads the stored state into the page and resets all change tracking. Color rows are
        /// rebuilt even when project settings are missing, but all other values are loaded only
        /// when _projectSettings is non-null.
        /// </summary>
        public void ReloadSettings()
        {
            _projectSettings = CacheManager.ProjectSettings;
            // Kept as the baseline that GetChanges and SaveAndApplySettings compare the edited
            // color rows against.
            _colorSettings = Application.DataReader.GetColorSettings();

            // Rows are first collected in temporary lists and then handed to Reset, so each bound
            // list is swapped in one step instead of item by item.
            var years = new ExtendedBindingList<ColorSettingsRow>();
            var projects = new ExtendedBindingList<ColorSettingsRow>();
            var secenarios = new ExtendedBindingList<ColorSettingsRow>();
            var utilities = new ExtendedBindingList<ColorSettingsRow>();
            // Each stored color setting goes to the list for its ColorItemType. A setting of any
            // other type gets no row.
            foreach (var e in _colorSettings)
            {
                switch (e.ColorItemType)
                {
                    case ColorItemType.Year:
                        years.Add(new ColorSettingsRow(e));
                        break;
                    case ColorItemType.Item:
                        projects.Add(new ColorSettingsRow(e));
                        break;
                    case ColorItemType.Scenario:
                        secenarios.Add(new ColorSettingsRow(e));
                        break;
                    case ColorItemType.Utility:
                        utilities.Add(new ColorSettingsRow(e));
                        break;
                }
            }

            _colorSettingsYearRows.Reset(years);
            _colorSettingsItemRows.Reset(projects);
            _colorSettingsScenarioRows.Reset(secenarios);
            _colorSettingsUtilityRows.Reset(utilities);

            // Everything below depends on the stored settings object, so without one the page
            // keeps its previous or default values.
            if (_projectSettings != null)
            {
                UnitSystem = _projectSettings.UnitSystem;
                // The currency is stored by code, while the page works with an index into the
                // three parallel currency arrays. Example: stored "EUR" gives index 2. A code that
                // is not in CurrencyCode gives -1 and falls back to 0, the first entry.
                var index = CurrencyCode.ToList().IndexOf(_projectSettings.CurrencyCode);
                CurrencyIndex = index >= 0 ? index : 0;
                StartingMonth = _projectSettings.StartingMonth;
                NormalizationMethod = _projectSettings.NormalizationMethod;

                TuningPrefR2 = _projectSettings.TuningPrefR2;
                TuningPrefCVRMSE = _projectSettings.TuningPrefCvrmse;
                TuningPrefCVRMSEDemand = _projectSettings.TuningPrefCvrmseDemand;
                TuningPrefBaseLoadDiff = _projectSettings.TuningPrefBaseLoadDiff;
                TuningPrefMeanBias = _projectSettings.TuningPrefMeanBias;
                TuningPrefR2Selected = _projectSettings.TuningPrefR2Selected;
                TuningPrefCVRMSESelected = _projectSettings.TuningPrefCvrmseSelected;
                TuningPrefBaseLoadDiffSelected = _projectSettings.TuningPrefBaseLoadDiffSelected;
                TuningPrefMeanBiasSelected = _projectSettings.TuningPrefMeanBiasSelected;
                TuningPrefPercenDeselected = _projectSettings.TuningPrefPercenDeselected;
                TuningPrefMultA = _projectSettings.TuningPrefMultA;
                TuningPrefMultB = _projectSettings.TuningPrefMultB;
                TuningPrefMultC = _projectSettings.TuningPrefMultC;
                TuningPrefMultD = _projectSettings.TuningPrefMultD;
                TuningPrefMultE = _projectSettings.TuningPrefMultE;
                TuningPrefZeroNMBE = _projectSettings.TuningPrefZeroNMBE;
                TuningMaxDeltaTDemand = _projectSettings.TuningMaxDeltaTDemand;

                TuningViewDisplayGraphicMarks = _projectSettings.TuningViewDisplayGraphicMarks;
                
                TreeViewDisplayGraphicMarks = _projectSettings.TreeViewDisplayGraphicMarks;

                BaselineMethod = _projectSettings.BaselineMethod;

                ShowPeriodStartDates = _projectSettings.ShowPeriodStartDates;
                ReportingMonthReadOnly = _projectSettings.ReportingMonthReadOnly;

                BillRegisterOpeningPosition = _projectSettings.BillRegisterOpeningPosition;
                WeatherRegisterOpeningPosition = _projectSettings.WeatherRegisterOpeningPosition;

                ModificationMeasuresSortType = _projectSettings.ModificationMeasuresSortType;

                IsLastModifyActive = _projectSettings.IsLastModifyActive;

                IsMultipleTargetsEnabled = _projectSettings.IsMultipleTargetsEnabled;
                // GetChanges compares with the same stored values as shown.
                Target1Name = StoredTarget1Name;
                Target2Name = StoredTarget2Name;
                Target2DefaultMultiplier = StoredTarget2DefaultMultiplier;

                ReportPageHeaderLeftActive = _projectSettings.ReportPageHeaderLeftActive;
                ReportPageHeaderLeftType = _projectSettings.ReportPageHeaderLeftType;
                ReportPageHeaderLeftPNumberFormat = _projectSettings.ReportPageHeaderLeftPNumberFormat;
                ReportPageHeaderLeftDateFormat = _projectSettings.ReportPageHeaderLeftDateFormat;
                ReportPageHeaderLeftText = _projectSettings.ReportPageHeaderLeftText;
                ReportPageHeaderLeftFont = _projectSettings.ReportPageHeaderLeftFont;
                // Stored images are byte arrays. They become Image objects here and go back to
                // bytes in CopyReportHeadersAndFootersToProjectSettings.
                ReportPageHeaderLeftImage = byteArrayToImage(_projectSettings.ReportPageHeaderLeftImage);

                ReportPageHeaderMiddleActive = _projectSettings.ReportPageHeaderMiddleActive;
                ReportPageHeaderMiddleType = _projectSettings.ReportPageHeaderMiddleType;
                ReportPageHeaderMiddlePNumberFormat = _projectSettings.ReportPageHeaderMiddlePNumberFormat;
                ReportPageHeaderMiddleDateFormat = _projectSettings.ReportPageHeaderMiddleDateFormat;
                ReportPageHeaderMiddleText = _projectSettings.ReportPageHeaderMiddleText;
                ReportPageHeaderMiddleFont = _projectSettings.ReportPageHeaderMiddleFont;
                ReportPageHeaderMiddleImage = byteArrayToImage(_projectSettings.ReportPageHeaderMiddleImage);

                ReportPageHeaderRightActive = _projectSettings.ReportPageHeaderRightActive;
                ReportPageHeaderRightType = _projectSettings.ReportPageHeaderRightType;
                ReportPageHeaderRightPNumberFormat = _projectSettings.ReportPageHeaderRightPNumberFormat;
                ReportPageHeaderRightDateFormat = _projectSettings.ReportPageHeaderRightDateFormat;
                ReportPageHeaderRightText = _projectSettings.ReportPageHeaderRightText;
                ReportPageHeaderRightFont = _projectSettings.ReportPageHeaderRightFont;
                ReportPageHeaderRightImage = byteArrayToImage(_projectSettings.ReportPageHeaderRightImage);

                ReportPageFooterLeftActive = _projectSettings.ReportPageFooterLeftActive;
                ReportPageFooterLeftType = _projectSettings.ReportPageFooterLeftType;
                ReportPageFooterLeftPNumberFormat = _projectSettings.ReportPageFooterLeftPNumberFormat;
                ReportPageFooterLeftDateFormat = _projectSettings.ReportPageFooterLeftDateFormat;
                ReportPageFooterLeftText = _projectSettings.ReportPageFooterLeftText;
                ReportPageFooterLeftFont = _projectSettings.ReportPageFooterLeftFont;
                ReportPageFooterLeftImage = byteArrayToImage(_projectSettings.ReportPageFooterLeftImage);

                ReportPageFooterMiddleActive = _projectSettings.ReportPageFooterMiddleActive;
                ReportPageFooterMiddleType = _projectSettings.ReportPageFooterMiddleType;
                ReportPageFooterMiddlePNumberFormat = _projectSettings.ReportPageFooterMiddlePNumberFormat;
                ReportPageFooterMiddleDateFormat = _projectSettings.ReportPageFooterMiddleDateFormat;
                ReportPageFooterMiddleText = _projectSettings.ReportPageFooterMiddleText;
                ReportPageFooterMiddleFont = _projectSettings.ReportPageFooterMiddleFont;
                ReportPageFooterMiddleImage = byteArrayToImage(_projectSettings.ReportPageFooterMiddleImage);

                ReportPageFooterRightActive = _projectSettings.ReportPageFooterRightActive;
                ReportPageFooterRightType = _projectSettings.ReportPageFooterRightType;
                ReportPageFooterRightPNumberFormat = _projectSettings.ReportPageFooterRightPNumberFormat;
                ReportPageFooterRightDateFormat = _projectSettings.ReportPageFooterRightDateFormat;
                ReportPageFooterRightText = _projectSettings.ReportPageFooterRightText;
                ReportPageFooterRightFont = _projectSettings.ReportPageFooterRightFont;
                ReportPageFooterRightImage = byteArrayToImage(_projectSettings.ReportPageFooterRightImage);

                // Assigning ReportWatermark copies into the existing watermark object and marks it
                // as changed. That flag is cleared again near the end of this method.
                ReportWatermark = _projectSettings.GetReportWatermark();

                // Raised once the header, footer and watermark values are in place. The name is
                // not a property of this class.
                RaisePropertyChanged("RereadFromBindingSource");

                // Assigned after the header/footer block, but GetChanges still compares it with
                // the tuning group.
                TuningEquationMemberFormat = _projectSettings.TuningEquationMemberFormat;


                // Auto-properties raise nothing when assigned, so their names are announced here.
                // The last few are names of groups of settings, not single properties.
                RaisePropertyChanged("UnitSystem");
                RaisePropertyChanged("CurrencyIndex");
                RaisePropertyChanged("StartingMonth");
                RaisePropertyChanged("NormalizationMethod");
                RaisePropertyChanged("BaselineMethod");
                RaisePropertyChanged("BillRegisterOptions");
                RaisePropertyChanged("BillRegisterOpeningPosition");
                RaisePropertyChanged("WeatherRegisterOpeningPosition");
                RaisePropertyChanged("ModificationMeasuresSortType");
                RaisePropertyChanged("CollaborationOptions");
                RaisePropertyChanged("MultipleTargetOptions");
                // Both flags are cleared after all the assignments because assigning
                // ReportWatermark above sets reportWatermarkIsChanged. Clearing them earlier would
                // leave a freshly loaded page marked as edited.
                ReportPageHeaderFooterChanged = false;
                reportWatermarkIsChanged = false;

                // A freshly loaded page has no edits, so the bound change indicator goes off.
                HasChanges = false;
            }
        }

        /// <summary>
        /// Resets all six header and footer slots to the same defaults and replaces the watermark
        /// with a new blank one. Only the edited properties change; nothing is stored until
        /// SaveAndApplySettings runs. The ReportWatermark setter sets reportWatermarkIsChanged, so
        /// a save after this also replaces the stored watermark.
        /// </summary>
        public void ClearAllReportHeadersFooters()
        {
            ReportPageHeaderLeftActive = false;
            ReportPageHeaderLeftType = ReportPageHeaderFooterType.None;
            ReportPageHeaderLeftPNumberFormat = 1;
            ReportPageHeaderLeftDateFormat = 2;
            ReportPageHeaderLeftText = String.Empty;
            // Every slot gets the same default font string.
            ReportPageHeaderLeftFont = "0Tahoma" + System.Environment.NewLine + "9";
            ReportPageHeaderLeftImage = null;

            ReportPageHeaderMiddleActive = false;
            ReportPageHeaderMiddleType = ReportPageHeaderFooterType.None;
            ReportPageHeaderMiddlePNumberFormat = 1;
            ReportPageHeaderMiddleDateFormat = 2;
            ReportPageHeaderMiddleText = String.Empty;
            ReportPageHeaderMiddleFont = "0Tahoma" + System.Environment.NewLine + "9";
            ReportPageHeaderMiddleImage = null;

            ReportPageHeaderRightActive = false;
            ReportPageHeaderRightType = ReportPageHeaderFooterType.None;
            ReportPageHeaderRightPNumberFormat = 1;
            ReportPageHeaderRightDateFormat = 2;
            ReportPageHeaderRightText = String.Empty;
            ReportPageHeaderRightFont = "0Tahoma" + System.Environment.NewLine + "9";
            ReportPageHeaderRightImage = null;

            ReportPageFooterLeftActive = false;
            ReportPageFooterLeftType = ReportPageHeaderFooterType.None;
            ReportPageFooterLeftPNumberFormat = 1;
            ReportPageFooterLeftDateFormat = 2;
            ReportPageFooterLeftText = String.Empty;
            ReportPageFooterLeftFont = "0Tahoma" + System.Environment.NewLine + "9";
            ReportPageFooterLeftImage = null;

            ReportPageFooterMiddleActive = false;
            ReportPageFooterMiddleType = ReportPageHeaderFooterType.None;
            ReportPageFooterMiddlePNumberFormat = 1;
            ReportPageFooterMiddleDateFormat = 2;
            ReportPageFooterMiddleText = String.Empty;
            ReportPageFooterMiddleFont = "0Tahoma" + System.Environment.NewLine + "9";
            ReportPageFooterMiddleImage = null;

            ReportPageFooterRightActive = false;
            ReportPageFooterRightType = ReportPageHeaderFooterType.None;
            ReportPageFooterRightPNumberFormat = 1;
            ReportPageFooterRightDateFormat = 2;
            ReportPageFooterRightText = String.Empty;
            ReportPageFooterRightFont = "0Tahoma" + System.Environment.NewLine + "9";
            ReportPageFooterRightImage = null;

            // The setter copies the blank watermark into the held instance, so bindings keep the
            // same object.
            ReportWatermark = new Watermark();

            // Raised once all slots are reset, so that the page shows the cleared values.
            RaisePropertyChanged("RereadFromBindingSource");
        }

        #region Ext-tools
        /// <summary>
        /// Returns null for null input, so empty image slots round-trip as null. The MemoryStream
        /// is left undisposed; GDI+ requires the source stream of Image.FromStream to stay open
        /// while the image is in use.
        /// </summary>
        private Image byteArrayToImage(byte[] byteArrayIn)
        {
            if (byteArrayIn == null) { return null; }
            return Image.FromStream(new MemoryStream(byteArrayIn));
        }

        /// <summary>
        /// A null image gives null bytes. Saving in image.RawFormat keeps the format the image was
        /// loaded in, so bytes read by byteArrayToImage are written back in the same encoding.
        /// </summary>
        private byte[] imageToByteArray(Image image)
        {
            if (image == null) { return null; }
            var ms = new MemoryStream();
            image.Save(ms, image.RawFormat);
            return ms.ToArray();
        }
        #endregion

        /// <summary>
        /// Writes the page's six header/footer slots into the given settings object, converting
        /// each image to bytes. The watermark is written only when it was assigned since the last
        /// load or save, so an untouched watermark keeps its stored form.
        /// </summary>
        public void CopyReportHeadersAndFootersToProjectSettings(ProjectSettings projectSettings)
        {
            projectSettings.ReportPageHeaderLeftActive = ReportPageHeaderLeftActive;
            projectSettings.ReportPageHeaderLeftType = ReportPageHeaderLeftType;
            projectSettings.ReportPageHeaderLeftPNumberFormat = ReportPageHeaderLeftPNumberFormat;
            projectSettings.ReportPageHeaderLeftDateFormat = ReportPageHeaderLeftDateFormat;
            projectSettings.ReportPageHeaderLeftText = ReportPageHeaderLeftText;
            projectSettings.ReportPageHeaderLeftFont = ReportPageHeaderLeftFont;
            projectSettings.ReportPageHeaderLeftImage = imageToByteArray(ReportPageHeaderLeftImage);

            projectSettings.ReportPageHeaderMiddleActive = ReportPageHeaderMiddleActive;
            projectSettings.ReportPageHeaderMiddleType = ReportPageHeaderMiddleType;
            projectSettings.ReportPageHeaderMiddlePNumberFormat = ReportPageHeaderMiddlePNumberFormat;
            projectSettings.ReportPageHeaderMiddleDateFormat = ReportPageHeaderMiddleDateFormat;
            projectSettings.ReportPageHeaderMiddleText = ReportPageHeaderMiddleText;
            projectSettings.ReportPageHeaderMiddleFont = ReportPageHeaderMiddleFont;
            projectSettings.ReportPageHeaderMiddleImage = imageToByteArray(ReportPageHeaderMiddleImage);

            projectSettings.ReportPageHeaderRightActive = ReportPageHeaderRightActive;
            projectSettings.ReportPageHeaderRightType = ReportPageHeaderRightType;
            projectSettings.ReportPageHeaderRightPNumberFormat = ReportPageHeaderRightPNumberFormat;
            projectSettings.ReportPageHeaderRightDateFormat = ReportPageHeaderRightDateFormat;
            projectSettings.ReportPageHeaderRightText = ReportPageHeaderRightText;
            projectSettings.ReportPageHeaderRightFont = ReportPageHeaderRightFont;
            projectSettings.ReportPageHeaderRightImage = imageToByteArray(ReportPageHeaderRightImage);

            projectSettings.ReportPageFooterLeftActive = ReportPageFooterLeftActive;
            projectSettings.ReportPageFooterLeftType = ReportPageFooterLeftType;
            projectSettings.ReportPageFooterLeftPNumberFormat = ReportPageFooterLeftPNumberFormat;
            projectSettings.ReportPageFooterLeftDateFormat = ReportPageFooterLeftDateFormat;
            projectSettings.ReportPageFooterLeftText = ReportPageFooterLeftText;
            projectSettings.ReportPageFooterLeftFont = ReportPageFooterLeftFont;
            projectSettings.ReportPageFooterLeftImage = imageToByteArray(ReportPageFooterLeftImage);

            projectSettings.ReportPageFooterMiddleActive = ReportPageFooterMiddleActive;
            projectSettings.ReportPageFooterMiddleType = ReportPageFooterMiddleType;
            projectSettings.ReportPageFooterMiddlePNumberFormat = ReportPageFooterMiddlePNumberFormat;
            projectSettings.ReportPageFooterMiddleDateFormat = ReportPageFooterMiddleDateFormat;
            projectSettings.ReportPageFooterMiddleText = ReportPageFooterMiddleText;
            projectSettings.ReportPageFooterMiddleFont = ReportPageFooterMiddleFont;
            projectSettings.ReportPageFooterMiddleImage = imageToByteArray(ReportPageFooterMiddleImage);

            projectSettings.ReportPageFooterRightActive = ReportPageFooterRightActive;
            projectSettings.ReportPageFooterRightType = ReportPageFooterRightType;
            projectSettings.ReportPageFooterRightPNumberFormat = ReportPageFooterRightPNumberFormat;
            projectSettings.ReportPageFooterRightDateFormat = ReportPageFooterRightDateFormat;
            projectSettings.ReportPageFooterRightText = ReportPageFooterRightText;
            projectSettings.ReportPageFooterRightFont = ReportPageFooterRightFont;
            projectSettings.ReportPageFooterRightImage = imageToByteArray(ReportPageFooterRightImage);

            if (reportWatermarkIsChanged)
            {
                projectSettings.SaveReportWatermark(ReportWatermark);
            }
        }

        /// <summary>
        /// Rebuilds the year color rows from scratch and discards edited colors. The range starts
        /// from the project's start and end years and widens to cover bill dates outside it.
        /// Example: a project from 2018 to 2020 with bills from 2016 to 2021 gives rows 2016 to
        /// 2021 with palette indexes 0 to 5.
        /// </summary>
        public void GenerateYearPalette()
        {
            if (_colorSettingsYearRows.Count > 0)
            {
                _colorSettingsYearRows.Clear();
            }

            // Requires _projectSettings and its Project to be set, so ReloadSettings must have run
            // first.
            int minYear = _projectSettings.Project.StartDate.Year;
            int maxYear = _projectSettings.Project.EndDate.Year;

            // Either bill date can be missing. That end of the range then stays at the project
            // year.
            var minBillDate = Application.DataReader.GetMinBillDate();
            var maxBillDate = Application.DataReader.GetMaxBillDate();

            if (minBillDate.HasValue)
            {
                if (minBillDate.Value.Year < minYear)
                    minYear = minBillDate.Value.Year;
            }

            if (maxBillDate.HasValue)
            {
                if (maxBillDate.Value.Year > maxYear)
                    maxYear = maxBillDate.Value.Year;
            }

            for (int year = minYear; year <= maxYear; year++)
            {
                // Years whose offset from minYear reaches DefaultRGBPalette.Length get no row, so
                // the list never has more rows than the palette has entries.
                if (year - minYear < ColorUtils.DefaultRGBPalette.Length)
                {
                    var color = ColorUtils.DefaultColorARGB(year - minYear);
                    _colorSettingsYearRows.Add(new ColorSettingsRow(new ColorSettings { ColorItemType = ColorItemType.Year, Name = year.ToString(), ColorARGB = color }));
                }
            }
        }
        /// <summary>
        /// Generates the item palette.
        /// </summary>
        public void GenerateItemPalette()
        {
            // Replaces any edited item colors with 21 rows named "1" to "21", using palette
            // indexes 0 to 20.
            if (_colorSettingsItemRows.Count > 0)
            {
                _colorSettingsItemRows.Clear();
            }
            for (int number = 1; number <= 21; number++)
            {
                var color = ColorUtils.DefaultColorARGB(number - 1);
                _colorSettingsItemRows.Add(new ColorSettingsRow(new ColorSettings { ColorItemType = ColorItemType.Item, Name = number.ToString(), ColorARGB = color }));
            }
        }

        /// <summary>
        /// Makes one row per ScenarioType value, named by the enum name. The palette index is the
        /// numeric value minus one, so a value of 1 takes index 0. Rows follow Enum.GetValues
        /// order, which sorts by numeric value.
        /// </summary>
        public void GenerateScenarioPalette()
        {
            if (_colorSettingsScenarioRows.Count > 0)
            {
                _colorSettingsScenarioRows.Clear();
            }

            var values = Enum.GetValues(typeof(ScenarioType));
            foreach (ScenarioType scenario in values)
            {
                var color = ColorUtils.DefaultColorARGB((int)scenario - 1);
                _colorSettingsScenarioRows.Add(new ColorSettingsRow(new ColorSettings { ColorItemType = ColorItemType.Scenario, Name = scenario.ToString(), ColorARGB = color }));
            }
        }
        /// <summary>
        /// Makes one row per cached project utility in list order, named by the utility's name. The
        /// i-th utility gets palette index i, so reordering the utilities reassigns colors.
        /// </summary>
        public void GenerateUtilityPalette()
        {
            if (_colorSettingsUtilityRows.Count > 0)
            {
                _colorSettingsUtilityRows.Clear();
            }

            for (int i = 0; i < CacheManager.ProjectUtilities.Count; i++)
            {
                var utility = CacheManager.ProjectUtilities[i];
                var color = ColorUtils.DefaultColorARGB(i);
                _colorSettingsUtilityRows.Add(new ColorSettingsRow(new ColorSettings { ColorItemType = ColorItemType.Utility, Name = utility.Name, ColorARGB = color }));
            }
        }

        #region Save & Load
        /// <summary>
        /// Writes the edited values back and applies them only when GetChanges reports something;
        /// otherwise it does nothing. Every field is copied back, not only the changed groups. All
        /// persistence goes to the server as one job list, and the page state is reset afterwards.
        /// </summary>
        public void SaveAndApplySettings()
        {
            var changes = GetChanges();
            if (changes.Count > 0)
            {
                _projectSettings.UnitSystem = UnitSystem;
                // The three currency values are read from the parallel arrays at the same index.
                // Example: index 2 stores "EUR", "Euro" and "€".
                _projectSettings.CurrencyCode = CurrencyCode[CurrencyIndex];
                _projectSettings.CurrencyName = CurrencyName[CurrencyIndex];
                _projectSettings.CurrencySymbol = CurrencySymbol[CurrencyIndex];
                _projectSettings.StartingMonth = StartingMonth;
                _projectSettings.NormalizationMethod = NormalizationMethod;

                _projectSettings.TuningPrefR2 = TuningPrefR2;
                _projectSettings.TuningPrefCvrmse = TuningPrefCVRMSE;
                _projectSettings.TuningPrefCvrmseDemand = TuningPrefCVRMSEDemand;
                _projectSettings.TuningPrefBaseLoadDiff = TuningPrefBaseLoadDiff;
                _projectSettings.TuningPrefMeanBias = TuningPrefMeanBias;
                _projectSettings.TuningPrefR2Selected = TuningPrefR2Selected;
                _projectSettings.TuningPrefCvrmseSelected = TuningPrefCVRMSESelected;
                _projectSettings.TuningPrefBaseLoadDiffSelected = TuningPrefBaseLoadDiffSelected;
                _projectSettings.TuningPrefMeanBiasSelected = TuningPrefMeanBiasSelected;
                _projectSettings.TuningPrefPercenDeselected = TuningPrefPercenDeselected;
                _projectSettings.TuningPrefMultA = TuningPrefMultA;
                _projectSettings.TuningPrefMultB = TuningPrefMultB;
                _projectSettings.TuningPrefMultC = TuningPrefMultC;
                _projectSettings.TuningPrefMultD = TuningPrefMultD;
                _projectSettings.TuningPrefMultE = TuningPrefMultE;
                _projectSettings.TuningEquationMemberFormat = TuningEquationMemberFormat;
                _projectSettings.TuningPrefZeroNMBE = TuningPrefZeroNMBE;
                _projectSettings.TuningMaxDeltaTDemand = TuningMaxDeltaTDemand;

                _projectSettings.TuningViewDisplayGraphicMarks = TuningViewDisplayGraphicMarks;
                
                _projectSettings.TreeViewDisplayGraphicMarks = TreeViewDisplayGraphicMarks;
                
                _projectSettings.BaselineMethod = BaselineMethod;

                _projectSettings.ShowPeriodStartDates = ShowPeriodStartDates;
                _projectSettings.ReportingMonthReadOnly = ReportingMonthReadOnly;

                _projectSettings.BillRegisterOpeningPosition = BillRegisterOpeningPosition;
                _projectSettings.WeatherRegisterOpeningPosition = WeatherRegisterOpeningPosition;
                    
                _projectSettings.ModificationMeasuresSortType = ModificationMeasuresSortType;
                
                _projectSettings.IsLastModifyActive = IsLastModifyActive;
                
                _projectSettings.IsMultipleTargetsEnabled = IsMultipleTargetsEnabled;
                _projectSettings.Target1Name = Target1Name;
                _projectSettings.Target2Name = Target2Name;
                _projectSettings.Target2DefaultMultiplier = Target2DefaultMultiplier;

                // Header and footer images become bytes here, and the watermark is saved only if
                // it was assigned.
                CopyReportHeadersAndFootersToProjectSettings(_projectSettings);

                var jobs = new List<IJob>();
                // The settings update job always comes first in the list. Color jobs follow only
                // when the colors differ.
                jobs.Add(new UpdateProjectSettingsJob(_projectSettings, PriorityType.Normal));

                if (changes.Contains(SettingsPageViewModelChange.ColorSettings))
                {
                    // The four row lists are gathered into one list, so stored records can be
                    // matched no matter which list their row belongs to.
                    var tempCollection = new ExtendedBindingList<ColorSettingsRow>();
                    tempCollection.Add(ColorSettingsYearRows);
                    tempCollection.Add(ColorSettingsItemRows);
                    tempCollection.Add(ColorSettingsScenarioRows);
                    tempCollection.Add(ColorSettingsUtilityRows);

                    // Each stored record whose Id appears on no row gets a delete job.
                    foreach (var colorSetting in _colorSettings)
                    {
                        if (!tempCollection.Any(x => x.Id == colorSetting.Id))
                        {
                            jobs.Add(new DeleteJob(colorSetting, PriorityType.Normal));
                        }
                    }

                    // A row that matches a stored record on Id, type, name and color needs no job.
                    // Otherwise the stored record with the same Id, type and name gets the new
                    // color in place, or, if there is none, a new record is built from the row.
                    // Either way a save job is queued for it.
                    foreach (var colorSettingRow in tempCollection)
                    {
                        if (!_colorSettings.Any(x => x.Id == colorSettingRow.Id && x.ColorItemType == colorSettingRow.ColorItemType && x.Name == colorSettingRow.Name && x.ColorARGB == colorSettingRow.Color.ToArgb()))
                        {
                            var colorSetting = _colorSettings.FirstOrDefault(x => x.Id == colorSettingRow.Id && x.ColorItemType == colorSettingRow.ColorItemType && x.Name == colorSettingRow.Name);
                            if (colorSetting == null)
                            {
                                colorSetting = new ColorSettings { ColorItemType = colorSettingRow.ColorItemType, Name = colorSettingRow.Name, ColorARGB = colorSettingRow.Color.ToArgb() };
                            }
                            else
                            {
                                colorSetting.ColorARGB = colorSettingRow.Color.ToArgb();
                            }
                            jobs.Add(new SaveUpdateJob(colorSetting, PriorityType.Normal));
                        }
                    }
                }

                // The jobs are sent inside a loading form with the text shown. The notifications
                // below follow once that call returns.
                ViewUtils.DoInLoadingForm(() =>
                {
                    Application.DataEditor.SendJobsToServer(jobs);
                }, "Applying changes...", true);

                // Each notification is tied to its own change kind, so listeners are only told
                // about groups that actually changed.
                if (changes.Contains(SettingsPageViewModelChange.UnitSystem))
                {
                    Messages.Event.UnitSystemChanged.Send(new UnitSystemChangedMessage(CacheManager.ProjectSettings));
                }
                if (changes.Contains(SettingsPageViewModelChange.Currency))
                {
                    // The dynamic UI is updated with the new currency before the currency message
                    // goes out.
                    Application.WinFormsContainer.UpdateDynamicUi(_projectSettings);
                    Messages.Event.CurrencyChanged.Send(new CurrencyChangedMessage(_projectSettings));
                }
                if (changes.Contains(SettingsPageViewModelChange.TreeViewOptions))
                {
                    // Tree-view changes also cover ModificationMeasuresSortType, since GetChanges
                    // maps both to TreeViewOptions. The wait cursor is switched on and DoEvents
                    // lets it appear before ProjectChanged is sent. The finally block restores the
                    // previous cursor even if a listener throws.
                    var prevWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
                    System.Windows.Forms.Application.UseWaitCursor = true;
                    System.Windows.Forms.Application.DoEvents();
                    try
                    {
                        Messages.Event.ProjectChanged.Send(null);
                    }
                    finally
                    {
                        System.Windows.Forms.Application.UseWaitCursor = prevWaitCursor;
                    }
                }

                // The cache is refreshed and the color settings are reread, so the next GetChanges
                // compares against what was just stored, including the Ids of newly saved records.
                CacheManager.RefreshProjectSettingsCache();

                _colorSettings = Application.DataReader.GetColorSettings();

                // With an item open, the editor is sent a blank change first and then a change for
                // the same item.
                var currentItem = Application.Context.GlobalState.CurrentProjectItem;
                if (currentItem != null)
                {
                    //Обновление текущего отображения для применения новых настроек
                    Messages.Request.EditorChange.Send(new EditorChangeMessage());
                    Messages.Request.EditorChange.Send(EditorChangeMessage.CreateFromTreeItemWrapper(currentItem));
                }

                // Change tracking is reset, and the project is marked as dirty.
                ReportPageHeaderFooterChanged = false;
                reportWatermarkIsChanged = false;
                HasChanges = false;
                Application.Context.ProjectInfo.IsDirty = true;
            }
        }

        /// <summary>
        /// Returns one entry for each changed group, compared against _projectSettings and
        /// _colorSettings; the list is empty when _projectSettings is null. TreeViewOptions can
        /// appear twice, once for graphic marks and once for the sort type; the callers in this
        /// class use only Contains and Count. FormulaText is refreshed as a side effect.
        /// </summary>
        public List<SettingsPageViewModelChange> GetChanges()
        {
            var changes = new List<SettingsPageViewModelChange>();
            if (_projectSettings != null)
            {
                if (UnitSystem != _projectSettings.UnitSystem)
                {
                    changes.Add(SettingsPageViewModelChange.UnitSystem);
                }
                // Only the code is compared. Name and symbol come from the same index, so they
                // cannot differ on their own.
                if (CurrencyCode[CurrencyIndex] != _projectSettings.CurrencyCode)
                {
                    changes.Add(SettingsPageViewModelChange.Currency);
                }
                if (StartingMonth != _projectSettings.StartingMonth)
                {
                    changes.Add(SettingsPageViewModelChange.StartingMonth);
                }
                if (NormalizationMethod != _projectSettings.NormalizationMethod)
                {
                    changes.Add(SettingsPageViewModelChange.NormalizationMethod);
                }
                //TuningPreferences changed
                if (TuningPrefR2 != _projectSettings.TuningPrefR2 ||
                    TuningPrefCVRMSE != _projectSettings.TuningPrefCvrmse ||
                    TuningPrefBaseLoadDiff != _projectSettings.TuningPrefBaseLoadDiff ||
                    TuningEquationMemberFormat != _projectSettings.TuningEquationMemberFormat ||
                    TuningPrefCVRMSEDemand != _projectSettings.TuningPrefCvrmseDemand ||
                    TuningPrefMeanBias != _projectSettings.TuningPrefMeanBias ||
                    TuningPrefR2Selected != _projectSettings.TuningPrefR2Selected ||
                    TuningPrefCVRMSESelected != _projectSettings.TuningPrefCvrmseSelected ||
                    TuningPrefBaseLoadDiffSelected != _projectSettings.TuningPrefBaseLoadDiffSelected ||
                    TuningPrefMeanBiasSelected != _projectSettings.TuningPrefMeanBiasSelected ||
                    TuningPrefPercenDeselected != _projectSettings.TuningPrefPercenDeselected ||
                    TuningPrefMultA != _projectSettings.TuningPrefMultA ||
                    TuningPrefMultB != _projectSettings.TuningPrefMultB ||
                    TuningPrefMultC != _projectSettings.TuningPrefMultC ||
                    TuningPrefMultD != _projectSettings.TuningPrefMultD ||
                    TuningPrefMultE != _projectSettings.TuningPrefMultE ||
                    TuningPrefZeroNMBE != _projectSettings.TuningPrefZeroNMBE ||
                    TuningMaxDeltaTDemand != _projectSettings.TuningMaxDeltaTDemand)
                {
                    // Float values are compared with exact equality, so any difference, however
                    // small, counts. TuningEquationMemberFormat belongs to this group as well.
                    changes.Add(SettingsPageViewModelChange.TuningPreferences);
                }

                //TuningViewOptions changed
                if (TuningViewDisplayGraphicMarks != _projectSettings.TuningViewDisplayGraphicMarks)
                {
                    changes.Add(SettingsPageViewModelChange.TuningViewOptions);
                }

                if (TreeViewDisplayGraphicMarks != _projectSettings.TreeViewDisplayGraphicMarks)
                {
                    changes.Add(SettingsPageViewModelChange.TreeViewOptions);
                }

                if (BaselineMethod != _projectSettings.BaselineMethod)
                {
                    changes.Add(SettingsPageViewModelChange.BaselineMethod);
                }

                //BillRegisterOptions changed
                if (ShowPeriodStartDates != _projectSettings.ShowPeriodStartDates || ReportingMonthReadOnly != _projectSettings.ReportingMonthReadOnly ||
                    BillRegisterOpeningPosition != _projectSettings.BillRegisterOpeningPosition)
                {
                    changes.Add(SettingsPageViewModelChange.BillRegisterOptions);
                }

                // Weather register placement has its own change kind, separate from the bill
                // register group.
                if (WeatherRegisterOpeningPosition != _projectSettings.WeatherRegisterOpeningPosition)
                {
                    changes.Add(SettingsPageViewModelChange.WeatherRegisterOptions);
                }

                //ModificationMeasuresSortType changed
                if (ModificationMeasuresSortType != _projectSettings.ModificationMeasuresSortType)
                {
                    // The sort type reports TreeViewOptions, the same kind as the tree-view
                    // graphic marks.
                    changes.Add(SettingsPageViewModelChange.TreeViewOptions);
                }

                //CollaborationSettings changed
                if (IsLastModifyActive != _projectSettings.IsLastModifyActive)
                {
                    changes.Add(SettingsPageViewModelChange.CollaborationOptions);
                }

                //Multiple target settings changed
                if (IsMultipleTargetsEnabled != _projectSettings.IsMultipleTargetsEnabled ||
                    Target1Name != StoredTarget1Name ||
                    Target2Name != StoredTarget2Name ||
                    Target2DefaultMultiplier != StoredTarget2DefaultMultiplier)
                {
                    // Names and multiplier are compared with the normalized stored values.
                    // Example: a blank stored Target2Name shows as "Guaranteed Savings" and gives
                    // no change, while typing a different name reports MultipleTargetOptions.
                    changes.Add(SettingsPageViewModelChange.MultipleTargetOptions);
                }

                // A slot counts as changed when its Active flag differs. When it is active on both
                // sides, type, formats, text and font are compared too. When it is inactive on
                // both sides, detail differences are ignored: a slot off in both places with
                // different text is not changed. Image properties are not compared, so only the
                // two flags in the final check can add a change outside these fields.
                bool phlChanged;

                phlChanged = ReportPageHeaderLeftActive != _projectSettings.ReportPageHeaderLeftActive;
                if (ReportPageHeaderLeftActive && !phlChanged)
                {
                    phlChanged = ReportPageHeaderLeftType != _projectSettings.ReportPageHeaderLeftType ||
                        ReportPageHeaderLeftPNumberFormat != _projectSettings.ReportPageHeaderLeftPNumberFormat ||
                        ReportPageHeaderLeftDateFormat != _projectSettings.ReportPageHeaderLeftDateFormat ||
                        ReportPageHeaderLeftText != _projectSettings.ReportPageHeaderLeftText ||
                        ReportPageHeaderLeftFont != _projectSettings.ReportPageHeaderLeftFont;
                }

                bool phmChanged;

                phmChanged = ReportPageHeaderMiddleActive != _projectSettings.ReportPageHeaderMiddleActive;
                if (ReportPageHeaderMiddleActive && !phmChanged)
                {
                    phmChanged = ReportPageHeaderMiddleType != _projectSettings.ReportPageHeaderMiddleType ||
                        ReportPageHeaderMiddlePNumberFormat != _projectSettings.ReportPageHeaderMiddlePNumberFormat ||
                        ReportPageHeaderMiddleDateFormat != _projectSettings.ReportPageHeaderMiddleDateFormat ||
                        ReportPageHeaderMiddleText != _projectSettings.ReportPageHeaderMiddleText ||
                        ReportPageHeaderMiddleFont != _projectSettings.ReportPageHeaderMiddleFont;
                }

                bool phrChanged;

                phrChanged = ReportPageHeaderRightActive != _projectSettings.ReportPageHeaderRightActive;
                if (ReportPageHeaderRightActive && !phrChanged)
                {
                    phrChanged = ReportPageHeaderRightType != _projectSettings.ReportPageHeaderRightType ||
                        ReportPageHeaderRightPNumberFormat != _projectSettings.ReportPageHeaderRightPNumberFormat ||
                        ReportPageHeaderRightDateFormat != _projectSettings.ReportPageHeaderRightDateFormat ||
                        ReportPageHeaderRightText != _projectSettings.ReportPageHeaderRightText ||
                        ReportPageHeaderRightFont != _projectSettings.ReportPageHeaderRightFont;
                }

                bool pflChanged;

                pflChanged = ReportPageFooterLeftActive != _projectSettings.ReportPageFooterLeftActive;
                if (ReportPageFooterLeftActive && !pflChanged)
                {
                    pflChanged = ReportPageFooterLeftType != _projectSettings.ReportPageFooterLeftType ||
                        ReportPageFooterLeftPNumberFormat != _projectSettings.ReportPageFooterLeftPNumberFormat ||
                        ReportPageFooterLeftDateFormat != _projectSettings.ReportPageFooterLeftDateFormat ||
                        ReportPageFooterLeftText != _projectSettings.ReportPageFooterLeftText ||
                        ReportPageFooterLeftFont != _projectSettings.ReportPageFooterLeftFont;
                }

                bool pfmChanged;

                pfmChanged = ReportPageFooterMiddleActive != _projectSettings.ReportPageFooterMiddleActive;
                if (ReportPageFooterMiddleActive && !pfmChanged)
                {
                    pfmChanged = ReportPageFooterMiddleType != _projectSettings.ReportPageFooterMiddleType ||
                        ReportPageFooterMiddlePNumberFormat != _projectSettings.ReportPageFooterMiddlePNumberFormat ||
                        ReportPageFooterMiddleDateFormat != _projectSettings.ReportPageFooterMiddleDateFormat ||
                        ReportPageFooterMiddleText != _projectSettings.ReportPageFooterMiddleText ||
                        ReportPageFooterMiddleFont != _projectSettings.ReportPageFooterMiddleFont;
                }

                bool pfrChanged;

                pfrChanged = ReportPageFooterRightActive != _projectSettings.ReportPageFooterRightActive;
                if (ReportPageFooterRightActive && !pfrChanged)
                {
                    pfrChanged = ReportPageFooterRightType != _projectSettings.ReportPageFooterRightType ||
                        ReportPageFooterRightPNumberFormat != _projectSettings.ReportPageFooterRightPNumberFormat ||
                        ReportPageFooterRightDateFormat != _projectSettings.ReportPageFooterRightDateFormat ||
                        ReportPageFooterRightText != _projectSettings.ReportPageFooterRightText ||
                        ReportPageFooterRightFont != _projectSettings.ReportPageFooterRightFont;
                }

                // Any slot difference, or either flag, adds a single ReportHeadersFooters entry.
                if (phlChanged || phmChanged || phrChanged ||
                    pflChanged || pfmChanged || pfrChanged ||
                    ReportPageHeaderFooterChanged || reportWatermarkIsChanged)
                {
                    changes.Add(SettingsPageViewModelChange.ReportHeadersFooters);
                }

                // All four row lists are gathered to be compared against the stored color records
                // as one set.
                var tempCollection = new ExtendedBindingList<ColorSettingsRow>();
                tempCollection.Add(ColorSettingsYearRows);
                tempCollection.Add(ColorSettingsItemRows);
                tempCollection.Add(ColorSettingsScenarioRows);
                tempCollection.Add(ColorSettingsUtilityRows);

                // A count difference decides the result at once. With equal counts, each row needs
                // a stored record with the same type, name and ARGB value. Id is ignored here,
                // unlike in SaveAndApplySettings. The loop stops at the first row without a match.
                if (tempCollection.Count != _colorSettings.Count)
                {
                    changes.Add(SettingsPageViewModelChange.ColorSettings);
                }
                else
                {
                    foreach (var colorSettingRow in tempCollection)
                    {
                        if (!_colorSettings.Any(x => x.ColorItemType == colorSettingRow.ColorItemType && x.Name == colorSettingRow.Name && x.ColorARGB == colorSettingRow.Color.ToArgb()))
                        {
                            changes.Add(SettingsPageViewModelChange.ColorSettings);
                            break;
                        }
                    }
                }
            }
            // Runs even when _projectSettings is null, so FormulaText follows the current tuning
            // values on every check.
            SetFormulaText();
            return changes;
        }
        #endregion

        #region Propeties
        /// <summary>
        /// CurrencyName, CurrencyCode and CurrencySymbol are parallel arrays: entry i of each
        /// describes one currency, and CurrencyIndex selects the same position in all three. Adding
        /// or reordering a currency means changing all three arrays in the same way.
        /// </summary>
        public string[] CurrencyName { set; get; } = { "United States Dollar", "Canadian Dollar", "Euro", "Pound Sterling", "Chinese Yuan", "Japanese Yen", "Indian Rupee", "Saudi Riyal" };
        public string[] CurrencyCode { set; get; } = { "USD", "CAD", "EUR", "GBP", "CNY", "JPY", "INR", "SAR" };
        public string[] CurrencySymbol { set; get; } = { "$", "$", "€", "£", "¥", "¥", "₹", "Rl" };
        /// <summary>
        /// Index into the three currency arrays, set by ReloadSettings and read by GetChanges and
        /// SaveAndApplySettings.
        /// </summary>
        public int CurrencyIndex { get; set; }
        public UnitSystem UnitSystem { get; set; }
        public int StartingMonth { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public OpeningPosition BillRegisterOpeningPosition { get; set; }
        public OpeningPosition WeatherRegisterOpeningPosition { get; set; }
        public SortType ModificationMeasuresSortType { get; set; }
        public float TuningPrefR2 { get; set; }
        public bool TuningPrefR2Selected { get; set; }
        public float TuningPrefCVRMSE { get; set; }
        public float TuningPrefCVRMSEDemand { get; set; }
        public bool TuningPrefCVRMSESelected { get; set; }
        public float TuningPrefMeanBias { get; set; }
        public bool TuningPrefMeanBiasSelected { get; set; }
        public short TuningPrefBaseLoadDiff { get; set; }
        public bool TuningPrefBaseLoadDiffSelected { get; set; }
        public bool TuningPrefPercenDeselected { get; set; }
        public float TuningPrefMultA { get; set; }
        public float TuningPrefMultB { get; set; }
        public float TuningPrefMultC { get; set; }
        public float TuningPrefMultD { get; set; }
        public float TuningPrefMultE { get; set; }
        /// <summary>
        /// Compared in GetChanges with the tuning preferences but not used by SetFormulaText.
        /// </summary>
        public string TuningEquationMemberFormat { get; set; }

        private bool _hasChanges;
        /// <summary>
        /// MvvmLight's Set with broadcast true does nothing when the value is unchanged. Otherwise
        /// it raises PropertyChanged and sends a PropertyChangedMessage through the messenger.
        /// </summary>
        public bool HasChanges
        {
            get { return _hasChanges; }
            set
            {
                Set("HasChanges", ref _hasChanges, value, true);
            }
        }
        public ExtendedBindingList<LookUpEntry<int>> MonthList { get; set; }

        public bool TuningPrefZeroNMBE { get; set; }
        public bool TuningMaxDeltaTDemand { get; set; }

        public bool TuningViewDisplayGraphicMarks { get; set; }

        public bool TreeViewDisplayGraphicMarks { get; set; }

        public BaselineMethod BaselineMethod { get; set; }

        /// <summary>
        /// Rebuilt by SetFormulaText each time GetChanges runs.
        /// </summary>
        public string FormulaText { get; private set; }
        public bool ShowPeriodStartDates { get; set; }
        public bool ReportingMonthReadOnly { get; set; }
        public bool IsLastModifyActive { get; set; }
        public bool IsMultipleTargetsEnabled { get; set; }
        public string Target1Name { get; set; }
        public string Target2Name { get; set; }
        /// <summary>
        /// Filled by ReloadSettings from the normalized stored values and written back as they
        /// stand by SaveAndApplySettings.
        /// </summary>
        public double Target2DefaultMultiplier { get; set; }

        public bool ReportPageHeaderLeftActive { get; set; }
        public ReportPageHeaderFooterType ReportPageHeaderLeftType { get; set; }
        public int ReportPageHeaderLeftPNumberFormat { get; set; }
        public int ReportPageHeaderLeftDateFormat { get; set; }
        public string ReportPageHeaderLeftText { get; set; }
        /// <summary>
        /// A slot's font and image notify on assignment, with broadcast; the slot's other
        /// properties are plain auto-properties.
        /// </summary>
        private string _reportPageHeaderLeftFont;
        public string ReportPageHeaderLeftFont
        {
            get { return _reportPageHeaderLeftFont; }
            set
            {
                Set("ReportPageHeaderLeftFont", ref _reportPageHeaderLeftFont, value, true);
            }
        }
        private Image _reportPageHeaderLeftImage;
        public Image ReportPageHeaderLeftImage
        {
            get { return _reportPageHeaderLeftImage; }
            set
            {
                Set("ReportPageHeaderLeftImage", ref _reportPageHeaderLeftImage, value, true);
            }
        }
        public bool ReportPageHeaderMiddleActive { get; set; }
        public ReportPageHeaderFooterType ReportPageHeaderMiddleType { get; set; }
        public int ReportPageHeaderMiddlePNumberFormat { get; set; }
        public int ReportPageHeaderMiddleDateFormat { get; set; }
        public string ReportPageHeaderMiddleText { get; set; }
        private string _reportPageHeaderMiddleFont;
        public string ReportPageHeaderMiddleFont
        {
            get { return _reportPageHeaderMiddleFont; }
            set
            {
                Set("ReportPageHeaderMiddleFont", ref _reportPageHeaderMiddleFont, value, true);
            }
        }
        private Image _reportPageHeaderMiddleImage;
        public Image ReportPageHeaderMiddleImage
        {
            get { return _reportPageHeaderMiddleImage; }
            set
            {
                Set("ReportPageHeaderMiddleImage", ref _reportPageHeaderMiddleImage, value, true);
            }
        }
        public bool ReportPageHeaderRightActive { get; set; }
        public ReportPageHeaderFooterType ReportPageHeaderRightType { get; set; }
        public int ReportPageHeaderRightPNumberFormat { get; set; }
        public int ReportPageHeaderRightDateFormat { get; set; }
        public string ReportPageHeaderRightText { get; set; }
        private string _reportPageHeaderRightFont;
        public string ReportPageHeaderRightFont
        {
            get { return _reportPageHeaderRightFont; }
            set
            {
                Set("ReportPageHeaderRightFont", ref _reportPageHeaderRightFont, value, true);
            }
        }
        private Image _reportPageHeaderRightImage;
        public Image ReportPageHeaderRightImage
        {
            get { return _reportPageHeaderRightImage; }
            set
            {
                Set("ReportPageHeaderRightImage", ref _reportPageHeaderRightImage, value, true);
            }
        }

        public bool ReportPageFooterLeftActive { get; set; }
        public ReportPageHeaderFooterType ReportPageFooterLeftType { get; set; }
        public int ReportPageFooterLeftPNumberFormat { get; set; }
        public int ReportPageFooterLeftDateFormat { get; set; }
        public string ReportPageFooterLeftText { get; set; }
        private string _reportPageFooterLeftFont;
        public string ReportPageFooterLeftFont
        {
            get { return _reportPageFooterLeftFont; }
            set
            {
                Set("ReportPageFooterLeftFont", ref _reportPageFooterLeftFont, value, true);
            }
        }
        private Image _reportPageFooterLeftImage;
        public Image ReportPageFooterLeftImage
        {
            get { return _reportPageFooterLeftImage; }
            set
            {
                Set("ReportPageFooterLeftImage", ref _reportPageFooterLeftImage, value, true);
            }
        }
        public bool ReportPageFooterMiddleActive { get; set; }
        public ReportPageHeaderFooterType ReportPageFooterMiddleType { get; set; }
        public int ReportPageFooterMiddlePNumberFormat { get; set; }
        public int ReportPageFooterMiddleDateFormat { get; set; }
        public string ReportPageFooterMiddleText { get; set; }
        private string _reportPageFooterMiddleFont;
        public string ReportPageFooterMiddleFont
        {
            get { return _reportPageFooterMiddleFont; }
            set
            {
                Set("ReportPageFooterMiddleFont", ref _reportPageFooterMiddleFont, value, true);
            }
        }
        private Image _reportPageFooterMiddleImage;
        public Image ReportPageFooterMiddleImage
        {
            get { return _reportPageFooterMiddleImage; }
            set
            {
                Set("ReportPageFooterMiddleImage", ref _reportPageFooterMiddleImage, value, true);
            }
        }
        public bool ReportPageFooterRightActive { get; set; }
        public ReportPageHeaderFooterType ReportPageFooterRightType { get; set; }
        public int ReportPageFooterRightPNumberFormat { get; set; }
        public int ReportPageFooterRightDateFormat { get; set; }
        public string ReportPageFooterRightText { get; set; }
        private string _reportPageFooterRightFont;
        public string ReportPageFooterRightFont
        {
            get { return _reportPageFooterRightFont; }
            set
            {
                Set("ReportPageFooterRightFont", ref _reportPageFooterRightFont, value, true);
            }
        }
        private Image _reportPageFooterRightImage;
        public Image ReportPageFooterRightImage
        {
            get { return _reportPageFooterRightImage; }
            set
            {
                Set("ReportPageFooterRightImage", ref _reportPageFooterRightImage, value, true);
            }
        }

        /// <summary>
        /// Created in the constructor and kept for the view model's lifetime; only its contents
        /// change.
        /// </summary>
        private Watermark _reportWatermark;
        public Watermark ReportWatermark
        {
            get { return _reportWatermark; }
            // Copies the given watermark into the held instance instead of replacing it, so
            // anything holding ReportWatermark sees the new values. Any assignment marks the
            // watermark as changed, even with identical values. The flag is cleared only by
            // ReloadSettings and SaveAndApplySettings.
            set
            {
                _reportWatermark.CopyFrom(value);
                reportWatermarkIsChanged = true;
            }
        }
        /// <summary>
        /// Makes GetChanges report ReportHeadersFooters and makes
        /// CopyReportHeadersAndFootersToProjectSettings write the watermark.
        /// </summary>
        private bool reportWatermarkIsChanged;

        /// <summary>
        /// Extra flag that GetChanges adds to the header/footer check. In this class it is only
        /// cleared, never set.
        /// </summary>
        public bool ReportPageHeaderFooterChanged { get; set; }

        /// <summary>
        /// Returns the same list instance every time; its contents are swapped in place.
        /// </summary>
        public ExtendedBindingList<ColorSettingsRow> ColorSettingsYearRows
        {
            get
            {
                return _colorSettingsYearRows;
            }
        }
        public ExtendedBindingList<ColorSettingsRow> ColorSettingsItemRows
        {
            get
            {
                return _colorSettingsItemRows;
            }
        }
        public ExtendedBindingList<ColorSettingsRow> ColorSettingsScenarioRows
        {
            get
            {
                return _colorSettingsScenarioRows;
            }
        }
        public ExtendedBindingList<ColorSettingsRow> ColorSettingsUtilityRows
        {
            get
            {
                return _colorSettingsUtilityRows;
            }
        }

        /// <summary>
        /// Stored color records as last read from the data reader. They are the baseline for
        /// GetChanges and the source of delete and update jobs, and stay null until ReloadSettings
        /// runs.
        /// </summary>
        IList<ColorSettings> _colorSettings;

        /// <summary>
        /// Filled only by LoadSecurityAuditRows.
        /// </summary>
        public ExtendedBindingList<SecurityAuditRow> SecurityAuditRows
        {
            get
            {
                return _securityAuditRows;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds a readable formula from the selected tuning terms, joined with "+". Example: R2
        /// selected with MultA 1 and R2 0.7 gives "(R2-0.7)"; adding CVRMSE selected with MultB 2
        /// and CVRMSE 15 gives "(R2-0.7)+2*(15-CVRMSE)". Numbers are formatted with the current
        /// culture, so decimal separators follow it.
        /// </summary>
        private void SetFormulaText()
        {
            // Must start as string.Empty, not null, because AddFormulaPart tests against
            // string.Empty when deciding whether to add "+".
            FormulaText = string.Empty;
            var parts = new List<string>();

            // The multiplier prefix is left out when it equals 1. A term is dropped when its
            // multiplier is 0 or its selection flag is off.
            var multA = TuningPrefMultA != 1 ? string.Format("{0}*", TuningPrefMultA) : string.Empty;
            parts.Add(TuningPrefR2Selected && TuningPrefMultA != 0 ? string.Format("{0}(R2-{1})", multA, TuningPrefR2) : string.Empty);

            var multB = TuningPrefMultB != 1 ? string.Format("{0}*", TuningPrefMultB) : string.Empty;
            parts.Add(TuningPrefCVRMSESelected && TuningPrefMultB != 0 ? string.Format("{0}({1}-CVRMSE)", multB, TuningPrefCVRMSE) : string.Empty);

            var multC = TuningPrefMultC != 1 ? string.Format("{0}*", TuningPrefMultC) : string.Empty;
            // The mean-bias value appears twice. Example: MultC 1 and MeanBias 5 give
            // "(5-MeanBias)/5".
            parts.Add(TuningPrefMeanBiasSelected && TuningPrefMultC != 0 ? string.Format("{0}({1}-MeanBias)/{1}", multC, TuningPrefMeanBias) : string.Empty);

            var multD = TuningPrefMultD != 1 ? string.Format("{0}*", TuningPrefMultD) : string.Empty;
            parts.Add(TuningPrefBaseLoadDiffSelected && TuningPrefMultD != 0 ? string.Format("{0}(100-abs(BaseLoad Diff[%]))/100", multD) : string.Empty);

            var multE = TuningPrefMultE != 1 ? string.Format("{0}*", TuningPrefMultE) : string.Empty;
            // The fifth term uses TuningPrefPercenDeselected as its on/off toggle.
            parts.Add(TuningPrefPercenDeselected && TuningPrefMultE != 0 ? string.Format("{0}(100-DeSelectedBills[%])/100", multE) : string.Empty);


            // Parts are added in fixed order A to E, and empty parts are skipped.
            foreach (var part in parts)
            {
                AddFormulaPart(part);
            }
        }

        /// <summary>
        /// Appends a term, with a leading "+" unless it is the first. If FormulaText were null, the
        /// first term would get a stray leading "+", so SetFormulaText resets it to string.Empty
        /// first.
        /// </summary>
        private void AddFormulaPart(string newPart)
        {
            if (newPart != string.Empty)
            {
                if (FormulaText != string.Empty)
                {
                    FormulaText += "+" + newPart;
                }
                else
                {
                    FormulaText = newPart;
                }
            }
        }
        #endregion
    }
}

/*
 * Edits one consumption charge item of a rate in a WinForms view built from DevExpress controls.
 * EditorChangeTask is the entry point: for a RateConsumptionItem message it applies the user's
 * edit rights, creates or reads the item through RateConsumptionItemViewModel, and then calls
 * BindViewModel to tie the header controls and time-of-use check boxes to that view model. The
 * view model reports back through PropertyChanged, which shows or hides time-of-use tabs and
 * enables the season controls. It also raises AfterReadData, which runs RefreshControls to fit the
 * selected period's controls to what the utility allows. The ten tier rows are reached through
 * parallel control arrays built in the constructor, and suspendCount is shared so that nested
 * calls suspend and resume layout only once.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraTab;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel.Rates;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Utils;
using Sytebex.Shell.Security;
using Sytebex.Shell.Properties;
using Sytebex.Shell.Resources;
using Sytebex.Data.Repository;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel.DataAnnotations;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

namespace Sytebex.Shell.View
{
    public partial class RateConsumptionItemView : BaseView
    {
        #region Members

        /// <summary>
        /// Created once in the constructor and kept for the life of the view, so each item this
        /// view loads reuses the same instance and its event subscriptions.
        /// </summary>
        public RateConsumptionItemViewModel ViewModel;

        /// <summary>
        /// Set to true at the end of the header bindings in BindViewModel.
        /// </summary>
        private bool _viewModelIsBinded;
        /// <summary>
        /// While true, Record_PropertyChanged neither updates the name header nor saves when
        /// ItemName changes.
        /// </summary>
        private bool _isUpdating = false;
        /// <summary>
        /// Nesting depth of SuspendLayout, shared by EditorChangeTask and BindViewModel. Only the
        /// call that raises it from 0 suspends layout, and only the call that brings it back to 0
        /// resumes layout and hides panelCover. EditorChangeTask calls BindViewModel, so the count
        /// reaches 2 there and the inner call leaves layout suspended.
        /// </summary>
        private int suspendCount = 0;
        /// <summary>
        /// Jagged array indexed [column][row], filled in the constructor with the group, charge,
        /// size and unit arrays in that order; each holds the ten tier rows. For example,
        /// tierColumns[1][0] is editConsumptionCharge1. Column index 3, the units, has no member in
        /// the enum below.
        /// </summary>
        private TextEdit[][] tierColumns;
        /// <summary>
        /// The columns of tierColumns by number: group (threshold), charge, size.
        /// </summary>
        public enum TierConsumptionColumnType
        {
            TierThreshold = 0,
            DataCharge = 1,
            DataChargeSize = 2
        }
        /// <summary>
        /// Each array holds ten controls, with index 0 being tier 1; the same index picks the same
        /// tier row in every array.
        /// </summary>
        private TextEdit[] tierColumn_Group;
        private TextEdit[] tierColumn_Charge;
        private TextEdit[] tierColumn_Size;
        private TextEdit[] tierColumn_Unit;
        /// <summary>
        /// Label arrays built row for row like the editor arrays, so index i labels tier i + 1.
        /// </summary>
        private LabelControl[] tierColumnLabel_Charge;
        private LabelControl[] tierColumnLabel_Size;
        private LabelControl[] tierColumnLabel_Size2;
        /// <summary>
        /// True only while EditorChangeTask is loading an item; its finally block clears it even if
        /// loading throws.
        /// </summary>
        private bool readingData = false;
        /// <summary>
        /// True while RefreshControls changes controls and view model values; cleared in a finally
        /// block.
        /// </summary>
        private bool controlsUpdating = false;
        private bool chargeBindingInProcess = false;
        private Control FocusedControl = null;
        private int currentTierRow = 0, currentTierColumn = 0;

        private System.Drawing.Color highLightBackColor;
        private System.Drawing.Color hideSelectionBackColor;
        private System.Drawing.Color highLightTextColor;
        private System.Drawing.Color windowBackColor;
        private System.Drawing.Color windowTextColor;
        private System.Drawing.Color disabledBackColor;
        private System.Drawing.Color disabledTextColor;

        #endregion

        #region Designer Fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel3;
        private XtraTabControl tabsTOU;
        private XtraTabPage _tabOnPeak;
        private System.Windows.Forms.Panel panelChargeDetails;
        private System.Windows.Forms.Panel panelConsumptionSizeUnits;
        private TextEdit textSizeUnit10;
        private TextEdit textSizeUnit9;
        private TextEdit textSizeUnit8;
        private TextEdit textSizeUnit7;
        private TextEdit textSizeUnit6;
        private TextEdit textSizeUnit5;
        private TextEdit textSizeUnit4;
        private TextEdit textSizeUnit3;
        private LabelControl labelControl6;
        private TextEdit textSizeUnit2;
        private TextEdit textSizeUnit1;
        private System.Windows.Forms.Panel panelGroupCharges;
        private TextEdit textEditGroup10;
        private TextEdit textEditGroup9;
        private TextEdit textEditGroup8;
        private TextEdit textEditGroup7;
        private TextEdit textEditGroup6;
        private TextEdit textEditGroup5;
        private TextEdit textEditGroup4;
        private TextEdit textEditGroup3;
        private LabelControl labelControl22;
        private TextEdit textEditGroup2;
        private TextEdit textEditGroup1;
        private System.Windows.Forms.Panel panelTieredCharges;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit10;
        private LabelControl labelConsumptionSize2_10;
        private LabelControl labelConsumptionSize10;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit9;
        private LabelControl labelConsumptionSize2_9;
        private LabelControl labelConsumptionSize9;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit8;
        private LabelControl labelConsumptionSize2_8;
        private LabelControl labelConsumptionSize8;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit7;
        private LabelControl labelConsumptionSize2_7;
        private LabelControl labelConsumptionSize7;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit6;
        private LabelControl labelConsumptionSize2_6;
        private LabelControl labelConsumptionSize6;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit5;
        private LabelControl labelConsumptionSize2_5;
        private LabelControl labelConsumptionSize5;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit4;
        private LabelControl labelConsumptionSize2_4;
        private LabelControl labelConsumptionSize4;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit3;
        private LabelControl labelConsumptionSize2_3;
        private LabelControl labelConsumptionSize3;
        private LabelControl labelConsumptionCharge10;
        private TextEdit editConsumptionSize10;
        private TextEdit editConsumptionCharge10;
        private LabelControl labelConsumptionCharge9;
        private TextEdit editConsumptionSize9;
        private TextEdit editConsumptionCharge9;
        private LabelControl labelConsumptionCharge8;
        private TextEdit editConsumptionSize8;
        private TextEdit editConsumptionCharge8;
        private LabelControl labelConsumptionCharge7;
        private TextEdit editConsumptionSize7;
        private TextEdit editConsumptionCharge7;
        private LabelControl labelConsumptionCharge6;
        private TextEdit editConsumptionSize6;
        private TextEdit editConsumptionCharge6;
        private LabelControl labelConsumptionCharge5;
        private TextEdit editConsumptionSize5;
        private TextEdit editConsumptionCharge5;
        private LabelControl labelConsumptionCharge4;
        private TextEdit editConsumptionSize4;
        private TextEdit editConsumptionCharge4;
        private LabelControl labelConsumptionCharge3;
        private TextEdit editConsumptionSize3;
        private TextEdit editConsumptionCharge3;
        private System.Windows.Forms.Panel panelNoTieredCharge;
        private LabelControl labelConsumptionCharge;
        private LabelControl labelControl4;
        private TextEdit editConsumptionCharge;
        private System.Windows.Forms.Panel panelThresholds;
        private GroupControl bevel2;
        private System.Windows.Forms.Panel panelThreshold1;
        private ComboBoxEdit _comboThresholdUnit1;
        private LabelControl label4Threshold1;
        private LabelControl label3Threshold1;
        private TextEdit _editThreshold1;
        private LabelControl labelThreshold2;
        private LabelControl labelThreshold1;
        private RadioGroup _radioThreshold1;
        private System.Windows.Forms.Panel panelConsumptionQuestions;
        private GroupControl bevel1;
        private System.Windows.Forms.Panel panelThresholdsOptions;
        private RadioGroup _radioHasThresholds;
        private LabelControl labelControl3;
        private System.Windows.Forms.Panel panelTiersOptions;
        private RadioGroup _radioHasTiers;
        private LabelControl labelTieredCharges;
        private System.Windows.Forms.Panel panelConsumptionQuestions2;
        private System.Windows.Forms.Panel panelDenominatorOptions;
        private ComboBoxEdit _comboDenominator;
        private LabelControl labelControl2;
        private System.Windows.Forms.Panel panelTierSizeUnit;
        private ComboBoxEdit _comboTierSizesUnit;
        private LabelControl labelTierSizesUnit;
        private XtraTabPage _tabOffPeak;
        private XtraTabPage _tabPartPeak;
        private XtraTabPage _tabSuperOffPeak;
        private System.Windows.Forms.Panel panelConsumptionOptions;
        private XtraTabControl xtraTabControl4;
        private XtraTabPage xtraTabPage4;
        private TextEdit _consumptionItemName;
        private ComboBoxEdit _comboStraddleSeasons;
        private LabelControl labelChargeName;
        private LabelControl labelChargesFor;
        private System.Windows.Forms.Label labelSeasonFrom;
        private System.Windows.Forms.Label labelStraddleSeasons;
        private System.Windows.Forms.Label labelSeasonTo;
        private LabelControl _labelName;
        private GroupControl panelMain;
        private XtraTabPage _tabSuperOnPeak;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit2;
        private LabelControl labelConsumptionSize2_2;
        private LabelControl labelConsumptionSize2;
        private System.Windows.Forms.Panel panelConsumptionSizeUnit1;
        private LabelControl labelConsumptionSize2_1;
        private LabelControl labelConsumptionSize1;
        private LabelControl labelConsumptionCharge2;
        private LabelControl labelControl5;
        private TextEdit editConsumptionCharge2;
        private TextEdit editConsumptionSize2;
        private TextEdit editConsumptionSize1;
        private LabelControl labelConsumptionCharge1;
        private LabelControl labelControl8;
        private TextEdit editConsumptionCharge1;
        private GroupControl panelCover;
        private LookUpEdit _season;
        private DateEdit _effectiveTo;
        private DateEdit _effectiveFrom;
        private LabelControl labelControl1;
        private PanelControl touPeriodsPanel;
        private CheckEdit _SuperOnPeakActive;
        private CheckEdit _OnPeakActive;
        private CheckEdit _SuperOffPeakActive;
        private CheckEdit _PartPeakActive;
        private CheckEdit _OffPeakActive;
        private TextEdit touPeriodsBorder;
        private LabelControl labelControl7;
        private LookUpEdit _demandTouPeriod;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Panel panelName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelDrawing;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelGroupCover;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem menuItemCopySelectedTiers;
        private DevExpress.XtraBars.BarButtonItem menuItemCopySelectedCells;
        private DevExpress.XtraBars.BarButtonItem menuItemCopyAllTiers;
        private DevExpress.XtraBars.BarButtonItem menuItemPaste;

        #endregion

        /// <summary>
        /// GetWindowDC returns a device context for the whole window, non-client area included, and
        /// each context it returns has to be given back with ReleaseDC for the same window handle.
        /// </summary>
        [DllImport("user32")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);

        [DllImport("user32")]
        private static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// DefaultValue only tells the designer which value needs no serializing; it does not set
        /// the property. The getter reads panelName.Visible, which in WinForms is false whenever
        /// the view or any parent is hidden, so the ItemName handler does not save while the view
        /// is not shown.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        public bool LabelNameVisible
        {
            get
            {
                return panelName.Visible;
            }
            set
            {
                // Showing or hiding the name panel changes the space left for the rest of the
                // view, so ResizeForm lays it out again at once.
                panelName.Visible = value;
                ResizeForm();
            }
        }

        private Point startPos = new Point(0, 0);
        private Point currentPos = new Point(0, 0);
        private bool isSelecting = false;
        private List<int> SelectedTiers = new List<int>();
        private List<int> SelectedColumns = new List<int>();
        private List<int> SelectedCells = new List<int>();

        /// <summary>
        /// Sets EditorType before InitializeComponent, then gathers the numbered designer controls
        /// into row arrays so that tiers can be handled by index in loops rather than by naming
        /// each control.
        /// </summary>
        public RateConsumptionItemView()
        {

            EditorType = EditorNavigationState.RateConsumptionItem;

            InitializeComponent();

            tierColumn_Group = new TextEdit[] { 
                textEditGroup1, textEditGroup2, textEditGroup3, textEditGroup4, textEditGroup5, 
                textEditGroup6, textEditGroup7, textEditGroup8, textEditGroup9, textEditGroup10
            };
            tierColumn_Charge = new TextEdit[] { 
                editConsumptionCharge1, editConsumptionCharge2, editConsumptionCharge3, editConsumptionCharge4, editConsumptionCharge5, 
                editConsumptionCharge6, editConsumptionCharge7, editConsumptionCharge8, editConsumptionCharge9, editConsumptionCharge10
            };
            tierColumn_Size = new TextEdit[] { 
                editConsumptionSize1, editConsumptionSize2, editConsumptionSize3, editConsumptionSize4, editConsumptionSize5, 
                editConsumptionSize6, editConsumptionSize7, editConsumptionSize8, editConsumptionSize9, editConsumptionSize10
            };
            tierColumn_Unit = new TextEdit[] { 
                textSizeUnit1, textSizeUnit2, textSizeUnit3, textSizeUnit4, textSizeUnit5, 
                textSizeUnit6, textSizeUnit7, textSizeUnit8, textSizeUnit9, textSizeUnit10
            };
            tierColumns = new TextEdit[][] { tierColumn_Group, tierColumn_Charge, tierColumn_Size, tierColumn_Unit };

            tierColumnLabel_Charge = new LabelControl[] { 
                labelConsumptionCharge1, labelConsumptionCharge2, labelConsumptionCharge3, labelConsumptionCharge4, 
                labelConsumptionCharge5, labelConsumptionCharge6, labelConsumptionCharge7, labelConsumptionCharge8, labelConsumptionCharge9, labelConsumptionCharge10
            };
            tierColumnLabel_Size = new LabelControl[] { 
                labelConsumptionSize1, labelConsumptionSize2, labelConsumptionSize3, labelConsumptionSize4, labelConsumptionSize5, 
                labelConsumptionSize6, labelConsumptionSize7, labelConsumptionSize8, labelConsumptionSize9, labelConsumptionSize10
            };
            tierColumnLabel_Size2 = new LabelControl[] { 
                labelConsumptionSize2_1, labelConsumptionSize2_2, labelConsumptionSize2_3, labelConsumptionSize2_4, labelConsumptionSize2_5, 
                labelConsumptionSize2_6, labelConsumptionSize2_7, labelConsumptionSize2_8, labelConsumptionSize2_9, labelConsumptionSize2_10
            };

            // SendToBack moves these panels to the back of their parent's z-order, so overlapping
            // siblings draw over them; for docked controls, the back-most ones are laid out first.
            panelConsumptionSizeUnits.SendToBack();
            panelGroupCharges.SendToBack();

            // Both radio groups start on their second item before any item is loaded.
            _radioHasTiers.SelectedIndex = 1;
            _radioHasThresholds.SelectedIndex = 1;

            // Both handlers are attached here once and stay attached for every item this view
            // loads.
            ViewModel = new RateConsumptionItemViewModel();
            ViewModel.PropertyChanged += new PropertyChangedEventHandler(Record_PropertyChanged);
            ViewModel.AfterReadData += AfterReadData;
            ResizeForm();

            // Double buffering draws off-screen, and ResizeRedraw repaints the whole view on each
            // resize, which avoids partial repaints and flicker.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);

            // Any change of the user's access level re-applies the read-only states through
            // SetEditingEnabled, so an open item follows the new rights without being reloaded.
            Sytebex.Shell.Security.AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        #region Overrides

        private void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        /// <summary>
        /// Dispatches on the changed property's name. Because the name box pushes each edit, a
        /// changed ItemName updates the header and saves right away. IsSeasonal enables or disables
        /// the six season date and straddle controls together, and each of the five period flags
        /// shows or hides its tab. Other names are ignored, and Equals here is ordinal and
        /// case-sensitive.
        /// </summary>
        private void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ItemName"))
            {
                if (LabelNameVisible && !_isUpdating)
                {
                    // Save(false) sits under the same guard, so a hidden header or a set
                    // _isUpdating also suppresses saving.
                    _labelName.Text = "Consumption Charge Item: " + ViewModel.ItemName;
                    ViewModel.Save(false);
                }
            }
            else if (e.PropertyName.Equals("IsSeasonal"))
            {
                labelSeasonFrom.Enabled = ViewModel.IsSeasonal;
                _effectiveFrom.Enabled = ViewModel.IsSeasonal;
                labelSeasonTo.Enabled = ViewModel.IsSeasonal;
                _effectiveTo.Enabled = ViewModel.IsSeasonal;
                labelStraddleSeasons.Enabled = ViewModel.IsSeasonal;
                _comboStraddleSeasons.Enabled = ViewModel.IsSeasonal;
            }
            else if (e.PropertyName.Equals("OnPeakActive"))
            {
                // The page is hidden rather than removed, so it keeps its place in the tab
                // collection whose index RefreshControls maps to a TouPeriod.
                _tabOnPeak.PageVisible = ViewModel.OnPeakActive;
            }
            else if (e.PropertyName.Equals("OffPeakActive"))
            {
                _tabOffPeak.PageVisible = ViewModel.OffPeakActive;
            }
            else if (e.PropertyName.Equals("PartPeakActive"))
            {
                _tabPartPeak.PageVisible = ViewModel.PartPeakActive;
            }
            else if (e.PropertyName.Equals("SuperOffPeakActive"))
            {
                _tabSuperOffPeak.PageVisible = ViewModel.SuperOffPeakActive;
            }
            else if (e.PropertyName.Equals("SuperOnPeakActive"))
            {
                _tabSuperOnPeak.PageVisible = ViewModel.SuperOnPeakActive;
            }
        }
        #endregion

        #region IEditor Implementation

        public void RegisterEditorChangeTask()
        {
        }

        /// <summary>
        /// Ignores messages for other entity types. For a RateConsumptionItem, it covers the view
        /// with panelCover, creates a new item or reads the given one, binds the controls and shows
        /// the load time in the status bar. The finally block still runs when creation fails and
        /// the method returns before binding.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType == typeof(RateConsumptionItem))
            {
                // Read-only states are applied before data is read, so the fields are already
                // locked for non-administrators when the bound values appear.
                SetEditingEnabled();
                
                // panelCover stays up until the outermost layout suspension ends in the finally
                // block.
                readingData = true;
                panelCover.Visible = true;
                if (suspendCount == 0)
                    SuspendLayout();
                suspendCount++;
                try
                {
                    if (msg.IsCreateNew)
                    {
                        // The view model is refreshed and the project tree message below is sent
                        // only when creating the item succeeded. The message uses the view model's
                        // current item Id and name.
                        if (!ViewModel.CreateAndSaveNewRateItem(msg.ParentEntityId))
                            return;
                        ViewModel.Refresh();
                        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(ViewModel.RateConsumptionItem.Id, typeof(RateConsumptionItem), RateItemType.Consumption.GetDisplayAttribute<RateItemType>() + ": " + ViewModel.ItemName, msg.ParentEntityId, msg.ParentEntityType, this));
                    }
                    else
                    {
                        // Reads an existing item by its own Id and its parent's Id. AfterReadData,
                        // subscribed in the constructor, runs RefreshControls whenever the view
                        // model raises it.
                        ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);
                    }
                    // Reached on both paths once an item is available; binding replaces any
                    // bindings left over from a previously shown item.
                    BindViewModel();
                    // Fills the resource's three placeholders with the measure label, the item
                    // name and msg.ElapsedSeconds.
                    Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage() { StatusText = string.Format(Sytebex.Shell.Properties.Resources.param0_param1_loaded_in_param2_seconds,
                     Sytebex.Shell.Properties.Resources.StatusText_Measure, ViewModel.RateConsumptionItem.Name, msg.ElapsedSeconds) });
                }
                finally
                {
                    readingData = false;
                    // Runs whether the load succeeded, threw or returned early, and only after
                    // readingData is cleared.
                    ResizeForm();

                    suspendCount--;
                    if (suspendCount == 0)
                    {
                        ResumeLayout(true);
                        panelCover.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// For non-administrators, it makes the name box, the season lookup and every control
        /// inside touPeriodsPanel and panelChargeDetails read-only, reaching nested controls
        /// recursively through SmallUtils. For administrators, it makes the same controls editable
        /// again, so the method can be rerun at any time.
        /// </summary>
        public void SetEditingEnabled()
        {
            bool ro = !AuthContext.IsAdministrator;

            _consumptionItemName.ReadOnly = ro;
            _season.ReadOnly = ro;

            foreach (object obj in touPeriodsPanel.Controls)
                SmallUtils.ApplyReadOnlyRecursive((System.Windows.Forms.Control)obj, ro);
            foreach (object obj in panelChargeDetails.Controls)
                SmallUtils.ApplyReadOnlyRecursive((System.Windows.Forms.Control)obj, ro);
        }

        #endregion

        #region ViewModel Related Methods
        /// <summary>
        /// Runs RefreshControls after the view model reads data, so the period controls match the
        /// newly read item.
        /// </summary>
        void AfterReadData(object sender, EventArgs e)
        {
            RefreshControls();
        }

        /// <summary>
        /// Fits the selected period's controls to the utility's options. tou_id is the tab index
        /// plus one, so the first tab maps to TouPeriod 1 and the third to 3. With no tab selected,
        /// the index is -1, tou_id is 0 and nothing changes. Where the utility disallows hours use,
        /// thresholds or tiers, the period's stored value is forced as well as the control being
        /// hidden, so the saved data matches what the user sees.
        /// </summary>
        private void RefreshControls()
        {
            int tou_id = tabsTOU.SelectedTabPageIndex + 1;
            if (tou_id <= 0)
                return;

            controlsUpdating = true;
            try
            {
                // Replaces every '$' in the six-decimal currency format with the project's
                // currency symbol and applies the result to the ten tier charge editors and the
                // untiered charge editor. Without project settings, the existing formats are kept.
                if (CacheManager.ProjectSettings != null)
                {
                    string curSym = CacheManager.ProjectSettings.CurrencySymbol;
                    string curFormat = Strings.CurrencyFormatString6D.Replace("$", curSym);
                    for (int i = 0; i < 10; i++)
                        tierColumn_Charge[i].Properties.DisplayFormat.FormatString = curFormat;
                    editConsumptionCharge.Properties.DisplayFormat.FormatString = curFormat;
                }

                TouPeriod touId = (TouPeriod)tou_id;

                // Without hours use, only the consumption unit is valid, so the period's unit and
                // the combo's index 0 are reset together and the choice is hidden.
                if (!ViewModel.Utility.AllowHoursUse)
                {
                    panelTierSizeUnit.Visible = false;
                    panelDenominatorOptions.Visible = false;
                    ViewModel.TOUPeriods[touId].TierSizesUnit = (int)Enums.TierSizesUnit.ConsumptionUnitSymbol;
                    _comboTierSizesUnit.SelectedIndex = 0;
                }
                if (!ViewModel.Utility.AllowThresholds)
                {
                    ViewModel.TOUPeriods[touId].HasThresholds = (int)Enums.NoYes.No;
                    panelThresholdsOptions.Visible = false;
                }
                // The untiered charge panel moves up when the tier question is hidden. Both
                // offsets are scaled by the display factor and floored; for example, at factor
                // 1.5, 40 and 53 become 60 and 79.
                if (!ViewModel.Utility.AllowTiers)
                {
                    ViewModel.TOUPeriods[touId].HasTiers = (int)Enums.NoYes.No;
                    panelNoTieredCharge.Top = (int)(Math.Floor(40 * ViewUtils.DisplayScalingFactor()));
                }
                else
                    panelNoTieredCharge.Top = (int)(Math.Floor(53 * ViewUtils.DisplayScalingFactor()));
                
                panelTiersOptions.Visible = ViewModel.Utility.AllowTiers;
                // Tiers show only when the period says Yes and the utility allows them; in the
                // disallowed case HasTiers was already forced to No above, so the second test
                // repeats that limit.
                changeTiersVisibility(ViewModel.TOUPeriods[touId].HasTiers == (int)Enums.NoYes.Yes && ViewModel.Utility.AllowTiers);
            }
            finally
            {
                controlsUpdating = false;
            }
        }

        #region Unit String Calculations
        /// <summary>
        /// Wraps a symbol that contains '/' in brackets so it reads as one unit when joined to
        /// another by '/'. For example, kWh with a demand unit m3/h gives kWh/[m3/h] (Hours Use).
        /// </summary>
        private string ConsumptionUnitSymbol()
        {
            string result = ViewModel.ConsumptionUnit.Symbol;
            if (result.Contains("/"))
            {
                result = "[" + result + "]";
            }
            return result;
        }
        /// <summary>
        /// Applies the same bracketing rule to the demand unit's symbol.
        /// </summary>
        private string DemandUnitSymbol()
        {
            string result = ViewModel.DemandUnit.Symbol;
            if (result.Contains("/"))
            {
                result = "[" + result + "]";
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Rebinds the view to the current view model. Each control's bindings are cleared before
        /// one is added, because WinForms rejects a second binding to the same control property,
        /// which lets the method run again for each loaded item. Layout suspension uses the shared
        /// suspendCount, so when called from EditorChangeTask it leaves the final resume to that
        /// method.
        /// </summary>
        public void BindViewModel()
        {
            panelCover.Visible = true;
            if (suspendCount == 0)
                SuspendLayout();
            suspendCount++;
            try
            {
                _consumptionItemName.DataBindings.Clear();
                // OnPropertyChanged pushes each edit into ItemName right away instead of waiting
                // until the box is left; the date bindings below keep the default mode, which
                // pushes on validation.
                _consumptionItemName.DataBindings.Add("EditValue", ViewModel, "ItemName", false, DataSourceUpdateMode.OnPropertyChanged);

                _effectiveFrom.DataBindings.Clear();
                _effectiveFrom.DataBindings.Add("EditValue", ViewModel, "EffectiveFrom");

                _effectiveTo.DataBindings.Clear();
                _effectiveTo.DataBindings.Add("EditValue", ViewModel, "EffectiveTo");

                // The lookup's columns and season list are rebuilt before EditValue is bound, so
                // Season_Id is resolved against the current seasons. Setting DropDownRows to the
                // list count shows every season without scrolling.
                _season.DataBindings.Clear();
                _season.Properties.Columns.Clear();
                ViewModel.RefreshSeasonList();
                ViewUtils.BindComboBox(_season, ViewModel.SeasonList, "Name", "Season_Id");
                _season.DataBindings.Add("EditValue", ViewModel, "Season_Id", false, DataSourceUpdateMode.OnPropertyChanged);
                _season.Properties.DropDownRows = ViewModel.SeasonList.Count;

                _comboStraddleSeasons.DataBindings.Clear();
                // Binds SelectedIndex, so the order of the combo's items must match the numeric
                // StraddleSeasonsAction values.
                _comboStraddleSeasons.DataBindings.Add("SelectedIndex", ViewModel, "StraddleSeasonsAction", false, DataSourceUpdateMode.OnPropertyChanged);

                _OnPeakActive.DataBindings.Clear();
                _OnPeakActive.DataBindings.Add("Checked", ViewModel, "OnPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);

                _OffPeakActive.DataBindings.Clear();
                _OffPeakActive.DataBindings.Add("Checked", ViewModel, "OffPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);

                _PartPeakActive.DataBindings.Clear();
                _PartPeakActive.DataBindings.Add("Checked", ViewModel, "PartPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);

                _SuperOffPeakActive.DataBindings.Clear();
                _SuperOffPeakActive.DataBindings.Add("Checked", ViewModel, "SuperOffPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);

                _SuperOnPeakActive.DataBindings.Clear();
                _SuperOnPeakActive.DataBindings.Add("Checked", ViewModel, "SuperOnPeakActive", false, DataSourceUpdateMode.OnPropertyChanged);

                _viewModelIsBinded = true;

                // Items are replaced at the positions given by Enums.TierSizesUnit, so the combo's
                // index equals the stored unit value. With kWh and kW, the hours-use entry reads
                // kWh/kW (Hours Use), and the untiered charge label reads / kWh.
                _comboTierSizesUnit.Properties.Items[(int)Enums.TierSizesUnit.ConsumptionUnitSymbol] = ViewModel.ConsumptionUnit.Symbol;
                _comboTierSizesUnit.Properties.Items[(int)Enums.TierSizesUnit.HoursUse] = ConsumptionUnitSymbol() + "/" + DemandUnitSymbol() + " (Hours Use)";
                labelConsumptionCharge.Text = "/ " + ConsumptionUnitSymbol();

                // Per-period bindings are made only when a tab is selected; an index of -1 means
                // no period page is current.
                if (tabsTOU.SelectedTabPageIndex >= 0)
                    BindConsumptionTOUViewModel(tabsTOU.SelectedTabPageIndex);
            }
            finally
            {
                suspendCount--;
                if (suspendCount == 0)
                {
                    ResumeLayout(true);
                    panelCover.Visible = false;
                }
            }
        }
        #endregion

    }
}

/*
 * Provides the WinForms/DevExpress editor screen for one power-factor rate item and binds its
 * controls to a RatePowerFactorItemViewModel. EditorChangeTask drives each load in a fixed order:
 * it applies read-only state from the user's access level, creates and saves a new item or reads
 * an existing one, binds every control, then calls Record_PropertyChanged by hand so panel and tab
 * state match the data, and finally posts a status-bar message. Two option check boxes enable one
 * of two setup panels. Option 2 combined with Calc3 shows a table tab of fifteen rows of three
 * edits, each row bound to its own charge ViewModel found by control name. Access-level changes
 * re-apply read-only state at any time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.Rates;
using Sytebex.Shell.Properties;
using GalaSoft.MvvmLight.Messaging;

namespace Sytebex.Shell.View
{
    public partial class RatePowerFactorItemView : BaseView
    {
        /// <summary>
        /// Created once in the constructor and kept for the view's lifetime; each load refills this
        /// same instance, so the PropertyChanged subscription made in the constructor stays
        /// attached across items.
        /// </summary>
        public RatePowerFactorItemViewModel ViewModel;
        bool validatingPFtabControls;

        IContainer components;
        GroupControl panelMain;
        XtraTabControl xtraTabControl1;
        XtraTabPage _tabPowerFactorTable;
        Panel PFtabPanel;
        RadioGroup _independedVariable;
        LabelControl labelControl72;
        /// <summary>
        /// The table controls follow the pattern PFtabEdit{column}_{row} (columns 1–3, rows 1–15).
        /// BindPowerFactorChargeViewModel finds them by building these names as strings, so
        /// renaming a control breaks that row's binding at run time.
        /// </summary>
        LabelControl PFtabLabel1_1;
        TextEdit PFtabEdit1_1;
        LabelControl PFtabLabel2_1;
        TextEdit PFtabEdit2_1;
        LabelControl PFtabLabel3_1;
        TextEdit PFtabEdit3_1;
        LabelControl PFtabLabel4_1;
        LabelControl PFtabLabel1_2;
        TextEdit PFtabEdit1_2;
        LabelControl PFtabLabel2_2;
        TextEdit PFtabEdit2_2;
        LabelControl PFtabLabel3_2;
        TextEdit PFtabEdit3_2;
        LabelControl PFtabLabel4_2;
        LabelControl PFtabLabel1_3;
        TextEdit PFtabEdit1_3;
        LabelControl PFtabLabel2_3;
        TextEdit PFtabEdit2_3;
        LabelControl PFtabLabel3_3;
        TextEdit PFtabEdit3_3;
        LabelControl PFtabLabel4_3;
        LabelControl PFtabLabel1_4;
        TextEdit PFtabEdit1_4;
        LabelControl PFtabLabel2_4;
        TextEdit PFtabEdit2_4;
        LabelControl PFtabLabel3_4;
        TextEdit PFtabEdit3_4;
        LabelControl PFtabLabel4_4;
        LabelControl PFtabLabel1_5;
        TextEdit PFtabEdit1_5;
        LabelControl PFtabLabel2_5;
        TextEdit PFtabEdit2_5;
        LabelControl PFtabLabel3_5;
        TextEdit PFtabEdit3_5;
        LabelControl PFtabLabel4_5;
        LabelControl PFtabLabel1_6;
        TextEdit PFtabEdit1_6;
        LabelControl PFtabLabel2_6;
        TextEdit PFtabEdit2_6;
        LabelControl PFtabLabel3_6;
        TextEdit PFtabEdit3_6;
        LabelControl PFtabLabel4_6;
        LabelControl PFtabLabel1_7;
        TextEdit PFtabEdit1_7;
        LabelControl PFtabLabel2_7;
        TextEdit PFtabEdit2_7;
        LabelControl PFtabLabel3_7;
        TextEdit PFtabEdit3_7;
        LabelControl PFtabLabel4_7;
        LabelControl PFtabLabel1_8;
        TextEdit PFtabEdit1_8;
        LabelControl PFtabLabel2_8;
        TextEdit PFtabEdit2_8;
        LabelControl PFtabLabel3_8;
        TextEdit PFtabEdit3_8;
        LabelControl PFtabLabel4_8;
        LabelControl PFtabLabel1_9;
        TextEdit PFtabEdit1_9;
        LabelControl PFtabLabel2_9;
        TextEdit PFtabEdit2_9;
        LabelControl PFtabLabel3_9;
        TextEdit PFtabEdit3_9;
        LabelControl PFtabLabel4_9;
        LabelControl PFtabLabel1_10;
        TextEdit PFtabEdit1_10;
        LabelControl PFtabLabel2_10;
        TextEdit PFtabEdit2_10;
        LabelControl PFtabLabel3_10;
        TextEdit PFtabEdit3_10;
        LabelControl PFtabLabel4_10;
        LabelControl PFtabLabel1_11;
        TextEdit PFtabEdit1_11;
        LabelControl PFtabLabel2_11;
        TextEdit PFtabEdit2_11;
        LabelControl PFtabLabel3_11;
        TextEdit PFtabEdit3_11;
        LabelControl PFtabLabel4_11;
        LabelControl PFtabLabel1_12;
        TextEdit PFtabEdit1_12;
        LabelControl PFtabLabel2_12;
        TextEdit PFtabEdit2_12;
        LabelControl PFtabLabel3_12;
        TextEdit PFtabEdit3_12;
        LabelControl PFtabLabel4_12;
        LabelControl PFtabLabel1_13;
        TextEdit PFtabEdit1_13;
        LabelControl PFtabLabel2_13;
        TextEdit PFtabEdit2_13;
        LabelControl PFtabLabel3_13;
        TextEdit PFtabEdit3_13;
        LabelControl PFtabLabel4_13;
        LabelControl PFtabLabel1_14;
        TextEdit PFtabEdit1_14;
        LabelControl PFtabLabel2_14;
        TextEdit PFtabEdit2_14;
        LabelControl PFtabLabel3_14;
        TextEdit PFtabEdit3_14;
        LabelControl PFtabLabel4_14;
        LabelControl PFtabLabel1_15;
        TextEdit PFtabEdit1_15;
        LabelControl PFtabLabel2_15;
        TextEdit PFtabEdit2_15;
        LabelControl PFtabLabel3_15;
        TextEdit PFtabEdit3_15;
        LabelControl PFtabLabel4_15;
        XtraTabPage _tabPowerFactorSetup;
        Panel panel8;
        Panel PFpanel2;
        /// <summary>
        /// Bound by SelectedIndex, so the ViewModel stores the item's position in the list and
        /// reordering the items changes what a saved value means.
        /// </summary>
        ComboBoxEdit _penaltyOption;
        CheckEdit _opt2Calc3Active;
        CheckEdit _opt2Calc2Active;
        CheckEdit _opt2Calc1Active;
        CheckEdit _opt2Cond3Active;
        CheckEdit _opt2Cond2Active;
        CheckEdit _opt2Cond1Active;
        TextEdit _opt2Calc2Value1;
        TextEdit _opt2Cond2Value;
        TextEdit _opt2Cond1Value;
        LabelControl PFlabel15;
        LabelControl labelControl76;
        LabelControl PFlabel5;
        LabelControl PFlabel4;
        LabelControl PFlabel17;
        LabelControl PFlabel14;
        LabelControl PFlabel16;
        LabelControl PFlabel8;
        LabelControl PFlabel7;
        LabelControl PFlabel6;
        LabelControl PFlabel3;
        Panel PFpanel3;
        CheckEdit _opt2Calc1Value4Active;
        CheckEdit _opt2Calc1Value3Active;
        CheckEdit _opt2Calc1Value2Active;
        CheckEdit _opt2Calc1Value1Active;
        TextEdit _opt2Calc1Value4d2;
        TextEdit _opt2Calc1Value4d1;
        TextEdit _opt2Calc1Value3;
        TextEdit _opt2Calc1Value2d2;
        TextEdit _opt2Calc1Value1d2;
        LabelControl PFlabel13;
        LabelControl PFlabel12;
        LabelControl PFlabel11;
        LabelControl PFlabel10d2;
        LabelControl PFlabel9d2;
        Panel PFpanel1;
        TextEdit _opt1Value2;
        LabelControl PFlabel2;
        TextEdit _opt1Value1;
        LabelControl PFlabel1;
        LabelControl _labelName;
        TextEdit _opt2Calc1Value2d1;
        LabelControl PFlabel10d1;
        TextEdit _opt2Calc1Value1d1;
        LabelControl PFlabel9d1;
        XtraTabControl xtraTabControl3;
        XtraTabPage xtraTabPage2;
        XtraTabControl xtraTabControl2;
        XtraTabPage xtraTabPage1;
        Panel panelContainer;
        Panel panelName;
        /// <summary>
        /// Declared as CheckEdit despite the name. Checked is bound to PFOption1/PFOption2, and
        /// change notifications for those names are what enable or disable the two setup panels.
        /// </summary>
        CheckEdit PFradioOption1;
        CheckEdit PFradioOption2;

        /// <summary>
        /// DefaultValue tells the designer that true needs no serialized code. The getter reads
        /// panelName.Visible, which in WinForms also reports false while any parent control is
        /// hidden.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        public bool LabelNameVisible
        {
            get { return panelName.Visible; }
            set { panelName.Visible = value; }
        }

        /// <summary>
        /// EditorType is set before InitializeComponent, and the handlers are attached only after
        /// the ViewModel exists. The AccessLevelChanged subscription lets a change of role re-apply
        /// read-only state while the view is open.
        /// </summary>
        public RatePowerFactorItemView()
        {
            EditorType = EditorNavigationState.RatePowerFactorItem;
            InitializeComponent();
            ViewModel = new RatePowerFactorItemViewModel();
            _labelName.Text = Strings.PowerFactor;
            ViewModel.PropertyChanged += Record_PropertyChanged;
            AuthContext.AccessLevelChanged += OnAccessLevelChanged;
        }

        /// <summary>
        /// The level argument is ignored; SetEditingEnabled rereads AuthContext.IsAdministrator
        /// itself.
        /// </summary>
        void OnAccessLevelChanged(AccessLevel level)
        {
            SetEditingEnabled();
        }

        public void RegisterEditorChageTask()
        {
        }

        /// <summary>
        /// Handles only messages whose EntityType is RatePowerFactorItem; all others pass through
        /// without effect. A message either asks for a new item under msg.ParentEntityId or names
        /// an existing item to read.
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg)
        {
            if (msg.EntityType == typeof(RatePowerFactorItem))
            {
                // Permissions are applied before loading, so read-only state is in place before
                // the bound values appear.
                SetEditingEnabled();

                if (msg.IsCreateNew)
                {
                    // The new item is read back (its charge rows with it) and the project tree told
                    // about the new node only when creating and saving succeeded. On failure no node
                    // is added, but the screen is still bound to the ViewModel.
                    if (ViewModel.CreateAndSaveNewRateItem(msg.ParentEntityId))
                    {
                        ViewModel.Refresh();
                        Messages.Event.ProjectTreeChange.Send(ProjectTreeChangeMessage.MakeCreateNodeMessage(ViewModel.RatePowerFactorItem.Id, typeof(RatePowerFactorItem), SmallUtils.GetDisplayAttribute(RateItemType.Power_factor), msg.ParentEntityId, msg.ParentEntityType, this));
                    }
                }
                else
                {
                    // An existing item is loaded by its own id together with its parent's id,
                    // refilling the same ViewModel instance.
                    ViewModel.ReadData(msg.EntityId, msg.ParentEntityId);
                }
                // Binding must follow loading: each binding reads the current ViewModel value when
                // it is added, and BindViewModel enumerates TableCharges, so charge rows must
                // already be loaded to get bound.
                BindViewModel();
                // Calling the handler by hand after binding sets the panels' enabled state and the
                // table tab's visibility to match the loaded data. Loading alone may raise no
                // cyrirelhange, so without this call a stale layout from the previous item could
                // stay on screen. The name "PFOption1" is enough because both option names take
                // the same branch.
                Record_PropertyChanged(null, new PropertyChangedEventArgs("PFOption1"));

                // The format takes three arguments: a resource label, the display name of the
                // Power_factor item type, and the load time taken from the message.
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage
                {
                    StatusText = string.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Measure, SmallUtils.GetDisplayAttribute(RateItemType.Power_factor), msg.ElapsedSeconds)
                });
            }
        }

        /// <summary>
        /// Only two states exist: administrators get editable controls, everyone else gets
        /// read-only ones. Each top-level control is handed to SmallUtils.ApplyReadOnlyRecursive
        /// with the same flag.
        /// </summary>
        public void SetEditingEnabled()
        {
            bool readOnly = !AuthContext.IsAdministrator;
            foreach (Control ctrl in Controls)
            {
                SmallUtils.ApplyReadOnlyRecursive(ctrl, readOnly);
            }
        }

        /// <summary>
        /// Runs on every load, rebinding every control to the same ViewModel. All bindings use
        /// formattingEnabled false and OnPropertyChanged, so each edit is written to the ViewModel
        /// immediately rather than on validation.
        /// </summary>
        public void BindViewModel()
        {
            // The currency symbol is read from cached project settings on each bind, so a changed
            // symbol shows the next time an item is loaded.
            string currencySymbol = CacheManager.ProjectSettings.CurrencySymbol;
            // Every "$" in the resource format strings is replaced by the project symbol; with a
            // symbol of "€", each "$" becomes "€". The 6-decimal format is used only for
            // Opt1Value2, and the 2-decimal format for the Calc1 amount fields.
            string currFormat6D = Strings.CurrencyFormatString6D.Replace("$", currencySymbol);
            string currFormat2D = Strings.CurrencyFormatString2D.Replace("$", currencySymbol);

            // Clear before Add is required because WinForms throws ArgumentException when a second
            // binding targets the same control property, and this method runs again for every
            // loaded item.
            PFradioOption1.DataBindings.Clear();
            PFradioOption1.DataBindings.Add("Checked", ViewModel, "PFOption1", false, DataSourceUpdateMode.OnPropertyChanged);
            PFradioOption2.DataBindings.Clear();
            PFradioOption2.DataBindings.Add("Checked", ViewModel, "PFOption2", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt1Value1.DataBindings.Clear();
            _opt1Value1.DataBindings.Add("EditValue", ViewModel, "Opt1Value1", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt1Value2.DataBindings.Clear();
            _opt1Value2.DataBindings.Add("EditValue", ViewModel, "Opt1Value2", false, DataSourceUpdateMode.OnPropertyChanged);
            // Display, edit and mask formats are all given the same string, so the value looks the
            // same while editing and typed input follows that pattern.
            _opt1Value2.Properties.DisplayFormat.FormatString = currFormat6D;
            _opt1Value2.Properties.EditFormat.FormatString = currFormat6D;
            _opt1Value2.Properties.Mask.EditMask = currFormat6D;
            _opt2Cond1Active.DataBindings.Clear();
            _opt2Cond1Active.DataBindings.Add("Checked", ViewModel, "Opt2Cond1Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Cond1Value.DataBindings.Clear();
            _opt2Cond1Value.DataBindings.Add("EditValue", ViewModel, "Opt2Cond1Value", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Cond2Active.DataBindings.Clear();
            _opt2Cond2Active.DataBindings.Add("Checked", ViewModel, "Opt2Cond2Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Cond2Value.DataBindings.Clear();
            _opt2Cond2Value.DataBindings.Add("EditValue", ViewModel, "Opt2Cond2Value", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Cond3Active.DataBindings.Clear();
            _opt2Cond3Active.DataBindings.Add("Checked", ViewModel, "Opt2Cond3Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Active.DataBindings.Clear();
            _opt2Calc1Active.DataBindings.Add("Checked", ViewModel, "Opt2Calc1Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value1Active.DataBindings.Clear();
            _opt2Calc1Value1Active.DataBindings.Add("Checked", ViewModel, "Opt2Calc1Value1Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value1d1.DataBindings.Clear();
            _opt2Calc1Value1d1.DataBindings.Add("EditValue", ViewModel, "Opt2Calc1Value1d1", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value1d1.Properties.DisplayFormat.FormatString = currFormat2D;
            _opt2Calc1Value1d1.Properties.EditFormat.FormatString = currFormat2D;
            _opt2Calc1Value1d1.Properties.Mask.EditMask = currFormat2D;
            _opt2Calc1Value1d2.DataBindings.Clear();
            _opt2Calc1Value1d2.DataBindings.Add("EditValue", ViewModel, "Opt2Calc1Value1d2", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value2Active.DataBindings.Clear();
            _opt2Calc1Value2Active.DataBindings.Add("Checked", ViewModel, "Opt2Calc1Value2Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value2d1.DataBindings.Clear();
            _opt2Calc1Value2d1.DataBindings.Add("EditValue", ViewModel, "Opt2Calc1Value2d1", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value2d1.Properties.DisplayFormat.FormatString = currFormat2D;
            _opt2Calc1Value2d1.Properties.EditFormat.FormatString = currFormat2D;
            _opt2Calc1Value2d1.Properties.Mask.EditMask = currFormat2D;
            _opt2Calc1Value2d2.DataBindings.Clear();
            _opt2Calc1Value2d2.DataBindings.Add("EditValue", ViewModel, "Opt2Calc1Value2d2", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value3Active.DataBindings.Clear();
            _opt2Calc1Value3Active.DataBindings.Add("Checked", ViewModel, "Opt2Calc1Value3Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value3.DataBindings.Clear();
            _opt2Calc1Value3.DataBindings.Add("EditValue", ViewModel, "Opt2Calc1Value3", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value3.Properties.DisplayFormat.FormatString = currFormat2D;
            _opt2Calc1Value3.Properties.EditFormat.FormatString = currFormat2D;
            _opt2Calc1Value3.Properties.Mask.EditMask = currFormat2D;
            _opt2Calc1Value4Active.DataBindings.Clear();
            _opt2Calc1Value4Active.DataBindings.Add("Checked", ViewModel, "Opt2Calc1Value4Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value4d1.DataBindings.Clear();
            _opt2Calc1Value4d1.DataBindings.Add("EditValue", ViewModel, "Opt2Calc1Value4d1", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc1Value4d1.Properties.DisplayFormat.FormatString = currFormat2D;
            _opt2Calc1Value4d1.Properties.EditFormat.FormatString = currFormat2D;
            _opt2Calc1Value4d1.Properties.Mask.EditMask = currFormat2D;
            _opt2Calc1Value4d2.DataBindings.Clear();
            _opt2Calc1Value4d2.DataBindings.Add("EditValue", ViewModel, "Opt2Calc1Value4d2", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc2Active.DataBindings.Clear();
            _opt2Calc2Active.DataBindings.Add("Checked", ViewModel, "Opt2Calc2Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc2Value1.DataBindings.Clear();
            _opt2Calc2Value1.DataBindings.Add("EditValue", ViewModel, "Opt2Calc2Value1", false, DataSourceUpdateMode.OnPropertyChanged);
            _penaltyOption.DataBindings.Clear();
            _penaltyOption.DataBindings.Add("SelectedIndex", ViewModel, "PenaltyOption", false, DataSourceUpdateMode.OnPropertyChanged);
            _opt2Calc3Active.DataBindings.Clear();
            _opt2Calc3Active.DataBindings.Add("Checked", ViewModel, "Opt2Calc3Active", false, DataSourceUpdateMode.OnPropertyChanged);
            _independedVariable.DataBindings.Clear();
            // As with the penalty combo, the RadioGroup's selected position is what is stored.
            _independedVariable.DataBindings.Add("SelectedIndex", ViewModel, "IndependedVariable", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each charge locates its own table row through its TableRow number, so only rows that
            // have a charge are rebound.
            foreach (RatePFTableChargeViewModel tableCharge in ViewModel.TableCharges)
            {
                BindPowerFactorChargeViewModel(tableCharge);
            }
        }

        /// <summary>
        /// Takes the row number from TableRow and finds that row's three edits by name; the true
        /// argument searches nested containers, since the edits sit inside a tab page and panel.
        /// For TableRow 4 it binds PFtabEdit1_4, PFtabEdit2_4 and PFtabEdit3_4 to Value1, Value2
        /// and Value3. TableRow must be 1 to 15; any other value makes Find return an empty array,
        /// and indexing it throws IndexOutOfRangeException.
        /// </summary>
        void BindPowerFactorChargeViewModel(RatePFTableChargeViewModel tableChargeViewModel)
        {
            int pfTableIndex = tableChargeViewModel.TableRow;

            TextEdit editValue1 = (TextEdit)Controls.Find("PFtabEdit1_" + pfTableIndex, true)[0];
            TextEdit editValue2 = (TextEdit)Controls.Find("PFtabEdit2_" + pfTableIndex, true)[0];
            TextEdit editValue3 = (TextEdit)Controls.Find("PFtabEdit3_" + pfTableIndex, true)[0];

            editValue1.DataBindings.Clear();
            editValue1.DataBindings.Add("EditValue", tableChargeViewModel, "Value1", false, DataSourceUpdateMode.OnPropertyChanged);
            editValue2.DataBindings.Clear();
            editValue2.DataBindings.Add("EditValue", tableChargeViewModel, "Value2", false, DataSourceUpdateMode.OnPropertyChanged);
            editValue3.DataBindings.Clear();
            editValue3.DataBindings.Add("EditValue", tableChargeViewModel, "Value3", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Reacts to only three property names; any other notification is ignored. PropertyName
        /// must not be null, because Equals is called on it. EditorChangeTask also calls this
        /// handler directly with a null sender.
        /// </summary>
        void Record_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("PFOption1") || e.PropertyName.Equals("PFOption2"))
            {
                // Each panel follows its own flag, so if both flags are true both panels are
                // enabled, and if both are false neither is.
                PFpanel1.Enabled = ViewModel.PFOption1;
                PFpanel2.Enabled = ViewModel.PFOption2;
                // Cond3 acts as the fallback condition: it is true only when Cond1 and Cond2 are
                // both off. With Cond1 on it becomes false; with both off it becomes true. This
                // branch recomputes it only while option 2 is active.
                if (ViewModel.PFOption2)
                    ViewModel.Opt2Cond3Active = !ViewModel.Opt2Cond1Active && !ViewModel.Opt2Cond2Active;
                // The table tab is shown only when option 2 and Calc3 are both on; option 2 with
                // Calc1 keeps it hidden.
                _tabPowerFactorTable.PageVisible = ViewModel.PFOption2 && ViewModel.Opt2Calc3Active;
            }
            if (e.PropertyName.Equals("Opt2Calc3Active"))
            {
                // Turning Calc3 on clears Calc1 and Calc2, but turning it off does not restore
                // them. Notifications named Opt2Calc1Active or Opt2Calc2Active match neither
                // branch here, so setting them does not re-enter this handler's logic.
                if (ViewModel.Opt2Calc3Active)
                {
                    ViewModel.Opt2Calc1Active = false;
                    ViewModel.Opt2Calc2Active = false;
                }
                _tabPowerFactorTable.PageVisible = ViewModel.PFOption2 && ViewModel.Opt2Calc3Active;
            }
        }

        /// <summary>
        /// Sender must be a CheckEdit, or the cast throws InvalidCastException. Callers copy the
        /// resulting ForeColor onto companion labels, so this must run before those copies.
        /// </summary>
        private void CheckBoxSetForeColor(object sender)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            if (checkEdit.Checked) checkEdit.ForeColor = SystemColors.ControlText;
            else checkEdit.ForeColor = SystemColors.GrayText;
        }

        /// <summary>
        /// Returns the run of digits at the end of a control's name, or -1 if there is none. For
        /// "PFtabEdit2_13" the scan reads '3' and '1', stops at '_' with count 3, decrements to 2,
        /// and parses "13", which is the row number, not the column. An empty name also gives -1.
        /// The loop stops before index 0, so the first character is never included: "123" yields
        /// 23. A digit run too large for Int32 makes Parse throw OverflowException.
        /// </summary>
        private int ControlNumber(object sender)
        {
            int count, test;
            Control ctl = (Control)sender;
            for (count = 1; count < ctl.Name.Length; count++)
            {
                if (!Int32.TryParse(ctl.Name.Substring(ctl.Name.Length - count, 1), out test))
                {
                    break;
                }
            }
            count--;
            if (count < 1) return -1;
            test = Int32.Parse(ctl.Name.Substring(ctl.Name.Length - count, count));
            return test;
        }

        /// <summary>
        /// Keeps the Cond1 label and value edit in step with the check box and recomputes the Cond3
        /// fallback.
        /// </summary>
        void _opt2Cond1Active_CheckedChanged(object sender, EventArgs e)
        {
            // The new state is written to the ViewModel first, so the Cond3 computation below sees
            // it no matter when data binding pushes the same value.
            ViewModel.Opt2Cond1Active = _opt2Cond1Active.Checked;
            CheckBoxSetForeColor(sender);
            // Copied after CheckBoxSetForeColor has run, so the label takes the box's updated
            // color.
            PFlabel4.ForeColor = _opt2Cond1Active.ForeColor;
            _opt2Cond1Value.Enabled = _opt2Cond1Active.Checked;
            // Unlike Record_PropertyChanged, this recomputes Cond3 whether or not option 2 is
            // active.
            ViewModel.Opt2Cond3Active = !ViewModel.Opt2Cond1Active && !ViewModel.Opt2Cond2Active;
        }

        /// <summary>
        /// Same steps as the Cond1 handler, for Cond2; here two labels, PFlabel5 and PFlabel6,
        /// follow the box's color.
        /// </summary>
        void _opt2Cond2Active_CheckedChanged(object sender, EventArgs e)
        {
            ViewModel.Opt2Cond2Active = _opt2Cond2Active.Checked;
            CheckBoxSetForeColor(sender);
            PFlabel5.ForeColor = _opt2Cond2Active.ForeColor;
            _opt2Cond2Value.Enabled = _opt2Cond2Active.Checked;
            PFlabel6.ForeColor = _opt2Cond2Active.ForeColor;
            ViewModel.Opt2Cond3Active = !ViewModel.Opt2Cond1Active && !ViewModel.Opt2Cond2Active;
        }

        /// <summary>
        /// Starts at -1, the value SelectedIndex uses when no item is selected.
        /// </summary>
        int penaltyOptionSelectedIndex = -1;
    }
}

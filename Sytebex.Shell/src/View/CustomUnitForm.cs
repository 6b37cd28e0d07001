/*
 * Runs a dialog that adds, edits or deletes a custom unit for one utility, defined as a multiplier
 * and offset relative to a chosen base unit of the same type and unit system. The constructor
 * fills the unit type lookup and, when a unit is passed, loads its fields and converts its stored
 * absolute values to values relative to a base. Changing the type or system rebuilds the base list
 * through resetBaseUnitList, and each field edit reruns areDataValid, which enables or disables
 * OK. OK turns the relative values back into absolute ones and saves the unit, plus a link row for
 * new units. Delete removes the link rows and then the unit; both paths mark the project dirty and
 * close with DialogResult OK.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Callers can treat DialogResult OK as a sign that units were saved or deleted, because Cancel
    /// is left unchanged.
    /// </summary>
    public class CustomUnitForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the Id and UtilityType used to query units, and the TOU types that link rows
        /// attach to.
        /// </summary>
        private Utility utility;
        /// <summary>
        /// Bound to cbUnitType; resetBaseUnitList also uses its Count to check that a type can be
        /// selected.
        /// </summary>
        private BindingList<LookUpEntry<UnitType>> unitTypeLookupList;
        /// <summary>
        /// Bound to cbBaseUnit and rebuilt in place by each resetBaseUnitList call, so the binding
        /// stays attached to the same list.
        /// </summary>
        private BindingList<LookUpEntry<Unit>> baseUnitLookupList;
        /// <summary>
        /// Null means add mode; after OK in add mode it holds the newly created unit.
        /// </summary>
        private Unit editedUnit;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelBottom;
        private DevExpress.XtraEditors.SimpleButton _cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.TextEdit teName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit teSymbol;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit teDescription;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit teMultiplier;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit teDecimals;
        private DevExpress.XtraEditors.LookUpEdit cbUnitType;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit cbBaseUnit;
        private DevExpress.XtraEditors.RadioGroup rgUnitSystem;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit teOffset;
        private DevExpress.XtraEditors.SimpleButton deleteButton;

        /// <summary>
        /// _unitTypePreset chooses the starting type only in add mode; passing _unit switches the
        /// form to edit mode.
        /// </summary>
        public CustomUnitForm(Utility _utility, UnitType _unitTypePreset, Unit _unit = null)
        {
            utility = _utility;
            editedUnit = _unit;

            InitializeComponent();

            // Both lists exist before the radio index is set, because that assignment can raise
            // SelectedIndexChanged, and resetBaseUnitList clears baseUnitLookupList.
            unitTypeLookupList = new BindingList<LookUpEntry<UnitType>>();
            baseUnitLookupList = new BindingList<LookUpEntry<Unit>>();
            // The radio index equals the UnitSystem value, with IP as 0 and SI as 1. The project
            // setting is only the default for new units.
            rgUnitSystem.SelectedIndex = (int)CacheManager.ProjectSettings.UnitSystem;

            // If the utility has no unit types, no type is selected, the base list stays empty and
            // OK can never be enabled.
            var unitTypeList = Application.DataReader.GetUnitTypesForUtilityId(utility.Id);

            if (unitTypeList.Count > 0)
            {
                foreach (UnitType unitType in unitTypeList)
                {
                    unitTypeLookupList.Add(new LookUpEntry<UnitType>(unitType, SmallUtils.GetDisplayAttribute(unitType)));
                }
                // Setting the first type raises EditValueChanged, which runs resetBaseUnitList
                // before the combo is bound.
                this.cbUnitType.EditValue = unitTypeList[0];
            }
            ViewUtils.BindComboBox(cbUnitType, unitTypeLookupList, "Name", "Value");
            // Sizing the drop-down to the entry count shows every type without scrolling.
            cbUnitType.Properties.DropDownRows = unitTypeLookupList.Count;

            ViewUtils.BindComboBox(cbBaseUnit, baseUnitLookupList, "Name", "Value");
            cbBaseUnit.Properties.DropDownRows = baseUnitLookupList.Count;

            if (editedUnit != null)
            {
                this.Text = "Edit Custom Utility Unit";
                okButton.Text = "Save";
                teName.Text = editedUnit.Name;
                teSymbol.Text = editedUnit.Symbol;
                teDescription.Text = editedUnit.Description;
                rgUnitSystem.SelectedIndex = (int)editedUnit.UnitSystem;
                cbUnitType.EditValue = editedUnit.UnitType;
                teDecimals.Text = editedUnit.DisplayFormatDecimals().ToString();
                // Must run before the multiplier and offset lines, because it fills the base list
                // and selects its first unit. The base shown is that first unit, not necessarily
                // the one chosen on creation. The relative values below are still exact for
                // whichever base is picked.
                resetBaseUnitList();
                // The stored multiplier is absolute, so it is shown relative to the current base.
                // For example, stored 7.57 over a base of 3.785 shows as 2. This works only
                // because resetBaseUnitList has just set cbBaseUnit; with no candidate base units,
                // the cast yields null and this line throws.
                teMultiplier.EditValue = editedUnit.Multiplier / ((Unit)cbBaseUnit.EditValue).Multiplier;
                // Offsets combine additively, so the stored offset minus the base offset gives the
                // relative offset entered on creation.
                teOffset.EditValue = editedUnit.Offset - ((Unit)cbBaseUnit.EditValue).Offset;
                // Type and system are locked because they decide which base units are offered and
                // where the unit is linked.
                this.cbUnitType.Enabled = false;
                this.rgUnitSystem.Enabled = false;
                // Delete is offered only in edit mode; the designer hides it by default.
                this.deleteButton.Visible = true;
            }
            else
            {
                // Assigning the preset raises EditValueChanged, which refills the base unit list.
                this.cbUnitType.EditValue = _unitTypePreset;
            }
        }

        /// <summary>
        /// A new type means a different set of candidate base units.
        /// </summary>
        private void cbUnitType_EditValueChanged(object sender, EventArgs e)
        {
            resetBaseUnitList();
        }

        /// <summary>
        /// Base units are filtered by unit system, so the list is rebuilt when the system changes.
        /// </summary>
        private void rgUnitSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            resetBaseUnitList();
        }

        /// <summary>
        /// Rebuilds the base candidates for the selected type, the utility type and the system,
        /// selects the first one or null, and then recomputes whether OK is enabled.
        /// </summary>
        private void resetBaseUnitList()
        {
            // Cleared before the guard so that a failed check leaves no stale candidates.
            baseUnitLookupList.Clear();
            // Without a UnitType selected, the base list stays empty.
            if (unitTypeLookupList.Count > 0 && this.cbUnitType.EditValue.GetType() == typeof(UnitType))
            {
                var unitList = Application.DataReader.GetAllUnitsForUtility(utility.Id, (UnitType)this.cbUnitType.EditValue, utility.UtilityType, (UnitSystem)rgUnitSystem.SelectedIndex);
                if (editedUnit != null)
                {
                    // The edited unit is dropped from the candidates so it cannot be chosen as its
                    // own base.
                    var toRemove = unitList.Where(x => x.Id == editedUnit.Id).FirstOrDefault();
                    if (toRemove != null)
                    {
                        unitList.Remove(toRemove);
                    }
                }
                if (unitList.Count > 0)
                {
                    foreach (Unit unit in unitList)
                    {
                        baseUnitLookupList.Add(new LookUpEntry<Unit>(unit, unit.Symbol));
                    }
                    cbBaseUnit.Properties.DropDownRows = unitList.Count;
                    // Selecting the first unit raises EditValueChanging; in edit mode that handler
                    // rescales the multiplier and offset to this base.
                    this.cbBaseUnit.EditValue = unitList[0];
                }
                else
                {
                    // With no base unit, areDataValid fails and OK stays disabled.
                    this.cbBaseUnit.EditValue = null;
                }
            }
            // Validity depends on the base selection, so it is checked again after every rebuild.
            okButton.Enabled = areDataValid();
        }

        /// <summary>
        /// Name, symbol and description must be non-empty. The multiplier must parse and be above
        /// zero, the decimals must be a whole number of zero or more, the offset may be any
        /// number, including negative, and a base unit must be selected.
        /// </summary>
        private bool areDataValid()
        {
            bool valid = true;
            double mult, offset;
            int dec;
            // The || chain short-circuits, so mult and dec are compared only after their TryParse
            // calls succeeded. Text is parsed with the current culture and default number styles,
            // which accept the group separators the masks display.
            if (String.IsNullOrEmpty(teName.Text) || String.IsNullOrEmpty(teSymbol.Text) || String.IsNullOrEmpty(teDescription.Text) ||
                !double.TryParse(teMultiplier.Text, out mult) || !double.TryParse(teOffset.Text, out offset) || !int.TryParse(teDecimals.Text, out dec) ||
                mult <= 0 || dec < 0 || !(cbBaseUnit.EditValue is Unit))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Shared EditValueChanged handler for every text field, so OK is re-checked on each edit.
        /// </summary>
        private void teName_EditValueChanged(object sender, EventArgs e)
        {
            okButton.Enabled = areDataValid();
        }

        /// <summary>
        /// Converts the relative inputs to absolute values against the selected base, then either
        /// creates the unit and its link row or updates the existing unit in place.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            double mult;
            // The parse result is ignored because okButton is enabled only after areDataValid has
            // accepted both numbers.
            double.TryParse(teMultiplier.Text, out mult);
            double offset;
            double.TryParse(teOffset.Text, out offset);

            // Null editedUnit means add mode; the assignment below makes later clicks take the
            // edit branch.
            if (editedUnit == null)
            {
                // For example, multiplier 2 over a base of 3.785 is stored as 7.57, and offset 5
                // over a base offset of 10 is stored as 15. DisplayFormat becomes a standard
                // numeric format, so 2 decimals gives "n2".
                editedUnit = new Unit()
                {
                    Id = Application.DataReader.GetNewUnitsId(),
                    Name = this.teName.Text,
                    Symbol = this.teSymbol.Text,
                    Description = this.teDescription.Text,
                    IsCustomUnit = true,
                    Multiplier = mult * ((Unit)this.cbBaseUnit.EditValue).Multiplier,
                    Offset = offset + ((Unit)this.cbBaseUnit.EditValue).Offset,
                    UnitSystem = (UnitSystem)this.rgUnitSystem.SelectedIndex,
                    UnitType = (UnitType)this.cbUnitType.EditValue,
                    UtilityType = utility.UtilityType,
                    DisplayFormat = String.Format("n{0}", this.teDecimals.Text)
                };
                // The unit is saved before the link row that references it.
                Application.DataEditor.SaveEntity(this.editedUnit);

                //add the utilityTouTypeUnit
                UnitType utType = (UnitType)this.cbUnitType.EditValue;
                // Energy, Temperature and Volume units are registered under the
                // Consumption TOU type and all others under Demand. deleteButton_Click
                // relies on the same split to find the link rows, so both places must change
                // together.
                if (utType == UnitType.Energy || utType == UnitType.Temperature || utType == UnitType.Volume)
                {
                    UtilityTouTypeUnits toSave = new UtilityTouTypeUnits() { Id = 0, Unit = editedUnit, UnitSystem = (UnitSystem)this.rgUnitSystem.SelectedIndex, UtilityTouType = utility.UtilityTouTypes[TouType.Consumption] };
                    Application.DataEditor.SaveEntity(toSave);
                    // The link is also added to the in-memory UnitList so the cached utility shows
                    // the new unit without a reload.
                    utility.UtilityTouTypes[TouType.Consumption].UnitList.Add(toSave);
                }
                else
                {
                    UtilityTouTypeUnits toSave = new UtilityTouTypeUnits() { Id = 0, Unit = editedUnit, UnitSystem = (UnitSystem)this.rgUnitSystem.SelectedIndex, UtilityTouType = utility.UtilityTouTypes[TouType.Demand] };
                    Application.DataEditor.SaveEntity(toSave);
                    utility.UtilityTouTypes[TouType.Demand].UnitList.Add(toSave);
                }
            }
            else
            {
                // Only fields the form can still change are updated; type and system are locked in
                // edit mode, so the existing link row stays valid.
                editedUnit.Name = teName.Text;
                editedUnit.Symbol = teSymbol.Text;
                editedUnit.Description = teDescription.Text;
                editedUnit.IsCustomUnit = true;
                editedUnit.Multiplier = mult * ((Unit)this.cbBaseUnit.EditValue).Multiplier;
                editedUnit.Offset = offset + ((Unit)this.cbBaseUnit.EditValue).Offset;
                editedUnit.DisplayFormat = String.Format("n{0}", this.teDecimals.Text);

                Application.DataEditor.SaveEntity(this.editedUnit);
            }
            // Marks the project as having unsaved changes; setting DialogResult closes the modal
            // dialog.
            Application.Context.ProjectInfo.IsDirty = true;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Removes the edited unit's link rows from the matching TOU type, then the unit, and then
        /// reloads the utilities cache.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Does nothing in add mode, where the button is hidden anyway.
            if (editedUnit != null)
            {
                UnitType unitType = this.editedUnit.UnitType;
                // Chooses the TOU type with the same three-type split that creation uses.
                bool isCumFlow = unitType == UnitType.Energy || unitType == UnitType.Temperature || unitType == UnitType.Volume;
                // The matches are copied with ToList before deleting, so the loop does not
                // enumerate a list that the deletions act on.
                foreach (var utilityTouTypeUnit in utility.UtilityTouTypes[isCumFlow ? TouType.Consumption : TouType.Demand].UnitList.Where(x => x.Unit.Id == this.editedUnit.Id).ToList())
                {
                    Application.DataEditor.DeleteEntity(utilityTouTypeUnit);
                }

                // Link rows are deleted first, then the unit they point to.
                Application.DataEditor.DeleteEntity(editedUnit);

                // Creation appends the link to the in-memory UnitList, but deletion does not
                // remove it, so the cache is reloaded instead.
                CacheManager.RefreshUtilitiesCache();

                Application.Context.ProjectInfo.IsDirty = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// When editing, the relative multiplier and offset are re-expressed against the newly
        /// chosen base so that the absolute unit stays unchanged. For example, 2 against a base of
        /// 3.785 becomes 7.57 against a base of 1. New units skip this and keep the typed numbers.
        /// </summary>
        private void cbBaseUnit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            Unit prevBaseUnit = (Unit)e.OldValue;
            Unit nextBaseUnit = (Unit)e.NewValue;
            double mult;
            double offset;
            // The conversion is skipped when either side is null, as on the first fill or a
            // cleared list, or when either text does not parse.
            if (editedUnit != null && double.TryParse(teMultiplier.Text, out mult) && double.TryParse(teOffset.Text, out offset) && e.OldValue != null && e.NewValue != null)
            {
                // Rounding keeps as many decimals as the entered multiplier, the old base
                // multiplier or the converted value carry. This trims division noise such as
                // 7.5700000000000003 without losing typed precision.
                var places = decimalPlaces(mult);
                places = Math.Max(decimalPlaces(prevBaseUnit.Multiplier), places);
                // The converted value's own digits count too, so a conversion that needs more
                // places than either input still keeps them.
                places = Math.Max(decimalPlaces(mult * prevBaseUnit.Multiplier / nextBaseUnit.Multiplier), places);
                // Math.Round accepts at most 15 digits and throws above that.
                places = Math.Min(15, places);
                teMultiplier.EditValue = Math.Round(mult * prevBaseUnit.Multiplier / nextBaseUnit.Multiplier, places);
                // For example, offset 5 over a base offset of 10, moved to a base offset of 0,
                // becomes 5 + 10 - 0 = 15.
                teOffset.EditValue = offset + prevBaseUnit.Offset - nextBaseUnit.Offset;
            }
        }

        /// <summary>
        /// Counts the digits after '.' in the invariant round-trip text, so 0.125 gives 3, and
        /// adds the negative exponent of exponent forms, so 1E-05 gives 5. Whole numbers give 0.
        /// </summary>
        private int decimalPlaces(double value)
        {
            // "R" gives text that parses back to the same double, so its digits reflect the stored
            // value; the invariant culture fixes '.' as the separator and 'E' as the exponent
            // marker.
            var parts = value.ToString("R", CultureInfo.InvariantCulture).Split('E');
            var vals = parts[0].Split('.');
            var places = vals.Length > 1 ? vals[1].Length : 0;
            if (parts.Length > 1)
            {
                // A negative exponent adds places: 1.5E-05 gives 1 - (-5) = 6.
                places -= int.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            // A large positive exponent, as in 1.5E+20, gives 1 - 20, which is clamped to 0.
            return Math.Max(0, places);
        }

        /// <summary>
        /// Disposes the designer components container, if one was created, before base disposal.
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
        /// Builds and wires the controls. Every text field shares teName_EditValueChanged, and
        /// cbBaseUnit uses EditValueChanging so the old base is still available. OK starts disabled
        /// with the text "Add", and the multiplier and offset masks allow up to 16 decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this._cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.teSymbol = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.teDescription = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.teMultiplier = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.teDecimals = new DevExpress.XtraEditors.TextEdit();
            this.cbUnitType = new DevExpress.XtraEditors.LookUpEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.rgUnitSystem = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbBaseUnit = new DevExpress.XtraEditors.LookUpEdit();
            this.teOffset = new DevExpress.XtraEditors.TextEdit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMultiplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDecimals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnitType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgUnitSystem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBaseUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOffset.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.deleteButton);
            this.panelBottom.Controls.Add(this._cancelButton);
            this.panelBottom.Controls.Add(this.okButton);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(6, 223);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(393, 38);
            this.panelBottom.TabIndex = 15;
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.deleteButton.Image = global::Sytebex.Shell.Properties.Resources.delete_16x16;
            this.deleteButton.Location = new System.Drawing.Point(20, 6);
            this.deleteButton.MinimumSize = new System.Drawing.Size(75, 24);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(134, 24);
            this.deleteButton.TabIndex = 100;
            this.deleteButton.Text = "Delete Custom Unit";
            this.deleteButton.Visible = false;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Image = global::Sytebex.Shell.Properties.Resources.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(305, 5);
            this._cancelButton.MinimumSize = new System.Drawing.Size(75, 24);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 24);
            this._cancelButton.TabIndex = 99;
            this._cancelButton.Text = "Cancel";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Enabled = false;
            this.okButton.Image = global::Sytebex.Shell.Properties.Resources.OK;
            this.okButton.Location = new System.Drawing.Point(224, 5);
            this.okButton.MinimumSize = new System.Drawing.Size(75, 24);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 24);
            this.okButton.TabIndex = 98;
            this.okButton.Text = "Add";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // teName
            // 
            this.teName.Location = new System.Drawing.Point(82, 31);
            this.teName.Name = "teName";
            this.teName.Size = new System.Drawing.Size(100, 20);
            this.teName.TabIndex = 16;
            this.teName.EditValueChanged += new System.EventHandler(this.teName_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 127);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 13);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "Base Unit ";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(49, 34);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(27, 13);
            this.labelControl3.TabIndex = 21;
            this.labelControl3.Text = "Name";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(221, 34);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(34, 13);
            this.labelControl4.TabIndex = 23;
            this.labelControl4.Text = "Symbol";
            // 
            // teSymbol
            // 
            this.teSymbol.Location = new System.Drawing.Point(261, 31);
            this.teSymbol.Name = "teSymbol";
            this.teSymbol.Size = new System.Drawing.Size(100, 20);
            this.teSymbol.TabIndex = 22;
            this.teSymbol.EditValueChanged += new System.EventHandler(this.teName_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(23, 61);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(53, 13);
            this.labelControl5.TabIndex = 25;
            this.labelControl5.Text = "Description";
            // 
            // teDescription
            // 
            this.teDescription.Location = new System.Drawing.Point(82, 58);
            this.teDescription.Name = "teDescription";
            this.teDescription.Size = new System.Drawing.Size(279, 20);
            this.teDescription.TabIndex = 24;
            this.teDescription.EditValueChanged += new System.EventHandler(this.teName_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(213, 101);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(42, 13);
            this.labelControl6.TabIndex = 27;
            this.labelControl6.Text = "Multiplier";
            // 
            // teMultiplier
            // 
            this.teMultiplier.EditValue = "1";
            this.teMultiplier.Location = new System.Drawing.Point(261, 98);
            this.teMultiplier.Name = "teMultiplier";
            this.teMultiplier.Properties.Appearance.Options.UseTextOptions = true;
            this.teMultiplier.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.teMultiplier.Properties.DisplayFormat.FormatString = "#,###,###,###,##0.################";
            this.teMultiplier.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teMultiplier.Properties.EditFormat.FormatString = "#,###,###,###,##0.################";
            this.teMultiplier.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teMultiplier.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.teMultiplier.Properties.Mask.EditMask = "#,###,###,###,##0.################";
            this.teMultiplier.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teMultiplier.Properties.Mask.SaveLiteral = false;
            this.teMultiplier.Properties.Mask.ShowPlaceHolders = false;
            this.teMultiplier.Size = new System.Drawing.Size(100, 20);
            this.teMultiplier.TabIndex = 26;
            this.teMultiplier.EditValueChanged += new System.EventHandler(this.teName_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(224, 127);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(31, 13);
            this.labelControl7.TabIndex = 29;
            this.labelControl7.Text = "Offset";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(202, 164);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(102, 13);
            this.labelControl8.TabIndex = 31;
            this.labelControl8.Text = "Display # of Decimals";
            // 
            // teDecimals
            // 
            this.teDecimals.EditValue = 0;
            this.teDecimals.Location = new System.Drawing.Point(310, 161);
            this.teDecimals.Name = "teDecimals";
            this.teDecimals.Properties.Appearance.Options.UseTextOptions = true;
            this.teDecimals.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.teDecimals.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teDecimals.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teDecimals.Size = new System.Drawing.Size(51, 20);
            this.teDecimals.TabIndex = 30;
            this.teDecimals.EditValueChanged += new System.EventHandler(this.teName_EditValueChanged);
            // 
            // cbUnitType
            // 
            this.cbUnitType.Location = new System.Drawing.Point(82, 98);
            this.cbUnitType.Name = "cbUnitType";
            this.cbUnitType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbUnitType.Size = new System.Drawing.Size(100, 20);
            this.cbUnitType.TabIndex = 32;
            this.cbUnitType.EditValueChanged += new System.EventHandler(this.cbUnitType_EditValueChanged);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(6, 6);
            this.xtraTabControl1.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(393, 217);
            this.xtraTabControl1.TabIndex = 117;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.rgUnitSystem);
            this.xtraTabPage1.Controls.Add(this.labelControl9);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this.cbBaseUnit);
            this.xtraTabPage1.Controls.Add(this.teName);
            this.xtraTabPage1.Controls.Add(this.cbUnitType);
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Controls.Add(this.labelControl8);
            this.xtraTabPage1.Controls.Add(this.teDecimals);
            this.xtraTabPage1.Controls.Add(this.labelControl7);
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.teOffset);
            this.xtraTabPage1.Controls.Add(this.teSymbol);
            this.xtraTabPage1.Controls.Add(this.labelControl6);
            this.xtraTabPage1.Controls.Add(this.labelControl4);
            this.xtraTabPage1.Controls.Add(this.teMultiplier);
            this.xtraTabPage1.Controls.Add(this.teDescription);
            this.xtraTabPage1.Controls.Add(this.labelControl5);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(387, 211);
            this.xtraTabPage1.Text = "xtraTabPage2";
            // 
            // rgUnitSystem
            // 
            this.rgUnitSystem.Location = new System.Drawing.Point(82, 158);
            this.rgUnitSystem.Name = "rgUnitSystem";
            this.rgUnitSystem.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgUnitSystem.Properties.Appearance.Options.UseBackColor = true;
            this.rgUnitSystem.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgUnitSystem.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "IP"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "SI")});
            this.rgUnitSystem.Size = new System.Drawing.Size(87, 26);
            this.rgUnitSystem.TabIndex = 36;
            this.rgUnitSystem.SelectedIndexChanged += new System.EventHandler(this.rgUnitSystem_SelectedIndexChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(19, 164);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(57, 13);
            this.labelControl9.TabIndex = 35;
            this.labelControl9.Text = "Unit System";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(30, 101);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 13);
            this.labelControl2.TabIndex = 34;
            this.labelControl2.Text = "Unit Type";
            // 
            // cbBaseUnit
            // 
            this.cbBaseUnit.Location = new System.Drawing.Point(82, 124);
            this.cbBaseUnit.Name = "cbBaseUnit";
            this.cbBaseUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBaseUnit.Size = new System.Drawing.Size(100, 20);
            this.cbBaseUnit.TabIndex = 33;
            this.cbBaseUnit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbBaseUnit_EditValueChanging);
            // 
            // teOffset
            // 
            this.teOffset.EditValue = 0D;
            this.teOffset.Location = new System.Drawing.Point(261, 124);
            this.teOffset.Name = "teOffset";
            this.teOffset.Properties.Appearance.Options.UseTextOptions = true;
            this.teOffset.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.teOffset.Properties.DisplayFormat.FormatString = "#,###,###,###,##0.################";
            this.teOffset.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teOffset.Properties.EditFormat.FormatString = "#,###,###,###,##0.################";
            this.teOffset.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teOffset.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.teOffset.Properties.Mask.EditMask = "#,###,###,###,##0.################";
            this.teOffset.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teOffset.Properties.Mask.SaveLiteral = false;
            this.teOffset.Properties.Mask.ShowPlaceHolders = false;
            this.teOffset.Size = new System.Drawing.Size(100, 20);
            this.teOffset.TabIndex = 28;
            this.teOffset.EditValueChanged += new System.EventHandler(this.teName_EditValueChanged);
            // 
            // CustomUnitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 262);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CustomUnitForm";
            this.Padding = new System.Windows.Forms.Padding(6, 6, 1, 1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Custom Utility Unit";
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMultiplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDecimals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnitType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgUnitSystem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBaseUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOffset.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds an editable grid of modifier values for one modification of a meter, with one column per
 * tuning (time-of-use type and period) and rows for the modifier kinds found in those tunings'
 * equations, plus one row per distinct variable. ReadData loads the meter, its tunings and the
 * saved modifier members, then rebuilds ModifiersColumnList before ModificationModifierRows,
 * because each row's items are added by walking the columns in order. CollectItemsFromGrid reads
 * the rows back into ModificationModifierMember objects, reusing members already on the
 * modification and creating the rest. ConvertKind links each modifier kind to the equation term a
 * tuning must contain for that kind to be editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.BusinessLogic;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.Shell.View;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Describes one grid column built from one tuning; FieldName joins the tuning's type and
    /// period, so a type X with period Y gives "XYModifierValueRowValue".
    /// </summary>
    [Serializable]
    public class ModificationModifierColumn
    {
        public string Caption { get; set; }
        public string SuperHeader { get; set; }
        public Utility UsageUtility { get; set; }
        public Unit DisplayUnit { get; set; }
        /// <summary>
        /// Holds the display unit's symbol, or an empty string when the meter type has no display
        /// unit.
        /// </summary>
        public string ModificationUnit { get; set; }
        public string FieldName { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        /// <summary>
        /// ReadData sets this to true on every column it builds.
        /// </summary>
        public bool IsOffset { get; set; }
    }

    /// <summary>
    /// A grid row is either one modifier kind or, for the Variable kind, one variable identified by
    /// EntityId; its items are the cells, appended column by column.
    /// </summary>
    public class ModificationModifierRow : ObservableObject
    {
        public string Name { get; set; }
        /// <summary>
        /// Set to the variable id on Variable rows and left at 0 on every other row.
        /// </summary>
        public long EntityId { get; set; }
        public ModifierKind ModifierKind { get; set; }
        public IList<ModificationModifierItemRow> ModificationModifierItems { get; private set; }

        public ModificationModifierRow()
        {
            ModificationModifierItems = new List<ModificationModifierItemRow>();
        }
    }

    /// <summary>
    /// A single cell; CollectItemsFromGrid skips cells whose IsEditable is false, so placeholders
    /// never reach the saved members.
    /// </summary>
    public class ModificationModifierItemRow
    {
        public double RowValue { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public bool IsEditable { get; set; }
    }

    public class ModificationModifierViewModel : BaseViewModel
    {
        /// <summary>
        /// Supplies the meter and modification ids, so its Meter and Modification must be set
        /// before ReadData runs.
        /// </summary>
        private readonly ModificationViewModel _parent;

        public List<ModificationModifierColumn> ModifiersColumnList
        {
            get { return _modifiersColumnList; }
        }

        private readonly List<ModificationModifierColumn> _modifiersColumnList = new List<ModificationModifierColumn>();

        /// <summary>
        /// A BindingList, so a bound grid is notified of each Clear and Add that ReadData performs.
        /// </summary>
        public BindingList<ModificationModifierRow> ModificationModifierRows { get; } = new BindingList<ModificationModifierRow>();

        public ModificationModifierViewModel(ModificationViewModel parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Calling again rebuilds everything from the data reader; both lists are cleared first, so
        /// earlier grid edits that were not collected are discarded.
        /// </summary>
        public void ReadData()
        {
            Meter selectedMeter = Application.DataReader.GetMeterById(_parent.Meter.Id);
            // The project's baseline method decides which tunings form the model: post-retrofit
            // tunings for pre-and-post-retrofit projects, pre-retrofit tunings otherwise.
            var tuningType = Shell.Utils.CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit
                ? TuningType.PostRetrofit : TuningType.PreRetrofit;

            // Tunings without a period (zero) are dropped here, so they never get a column or a cell.
            List<Tuning> tunings = Application.DataReader.GetTunings(_parent.Meter.Id, tuningType)
                                               .Where(x => x.TouPeriod != default(TouPeriod)).ToList();

            // Saved modifier values for this modification, used only to prefill cells; cells
            // without a saved match start at 0.
            IList<ModificationModifierMember> modModifierMembers =
                Application.DataReader.GetModificationModifiers(_parent.Modification.Id);
            // Clears the same list instance that the property exposes and the loop below fills
            // through the backing field.
            ModifiersColumnList.Clear();
            foreach (Tuning item in tunings)
            {
                if (item.TouPeriod != default(TouPeriod))
                {
                    // When the meter type has no display unit, both the symbol and a placeholder
                    // Unit use an empty symbol, so DisplayUnit is never null.
                    string unit = selectedMeter.MeterTouTypes[item.TouType].DisplayUnit != null
                                      ? selectedMeter.MeterTouTypes[item.TouType].DisplayUnit.Symbol
                                      : string.Empty;
                    Unit displayUnit = selectedMeter.MeterTouTypes[item.TouType].DisplayUnit ?? new Unit(){Symbol =  string.Empty};
                    var column = new ModificationModifierColumn()
                    {
                        SuperHeader = SmallUtils.FromTouTypeToString(item.TouType),
                        Caption = string.Format("{0}", item.TouPeriod),
                        UsageUtility = selectedMeter.Utility,
                        DisplayUnit = displayUnit,
                        ModificationUnit = unit,
                        FieldName = string.Format("{0}{1}ModifierValueRowValue", item.TouType, item.TouPeriod),
                        TouPeriod = item.TouPeriod,
                        TouType = item.TouType,
                        IsOffset = true,
                    };

                    _modifiersColumnList.Add(column);
                }
            }

            ModificationModifierRows.Clear();

            // When no tuning has a Variable term, the Variable kind is skipped and produces no
            // rows.
            var hasVariable = tunings.Any(x => x.TuningEquationMembers.Any(y => y.TuningEquationMemberKind == TuningEquationMemberKind.Variable));

            // Rows come out in the enum's declaration order, with all variable rows placed where
            // Variable sits in that order.
            foreach (ModifierKind modifierKind in Enum.GetValues(typeof(ModifierKind)))
            {
                if (!hasVariable && modifierKind == ModifierKind.Variable)
                {
                    continue;
                }

                ModificationModifierRow row;
                // Degree-day kinds never get a row in this loop.
                if (modifierKind == ModifierKind.BaseTempCooling || modifierKind == ModifierKind.BaseTempHaating)
                {
                    continue;
                }

                // A non-variable kind gets a row only if some tuning has its matching term: a
                // Cooling row exists when at least one tuning has a Cooling term, and only columns
                // whose tuning has that term are editable.
                if (modifierKind != ModifierKind.Variable)
                {
                    if (tunings.Any(x => x.TuningEquationMembers.Any(y => y.TuningEquationMemberKind == ConvertKind(modifierKind))))
                    {
                        row = new ModificationModifierRow {Name = GetRowName(modifierKind), ModifierKind = modifierKind};

                        foreach (ModificationModifierColumn column in ModifiersColumnList)
                        {
                            var modificationModifierItem = new ModificationModifierItemRow()
                            {
                                TouPeriod = column.TouPeriod,
                                TouType = column.TouType,
                                RowValue = 0,
                                IsEditable = false
                            };

                            // Columns are matched back to tunings by type and period; if two
                            // tunings shared both, FirstOrDefault would return the first one for
                            // both of their columns.
                            Tuning tuning = tunings.FirstOrDefault(x => x.TouType == column.TouType && x.TouPeriod == column.TouPeriod);

                            if (tuning != null)
                            {
                                modificationModifierItem.IsEditable = tuning.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == ConvertKind(modifierKind));

                                // Saved values are loaded only into editable cells, and when
                                // several saved members match, First takes the earliest.
                                if (modificationModifierItem.IsEditable && modModifierMembers.Any(
                                        x => x.ModificationModifierKind == modifierKind && x.TouType == column.TouType && x.TouPeriod == column.TouPeriod))
                                {
                                    ModificationModifierMember modModifierMember = modModifierMembers.First(
                                        x => x.ModificationModifierKind == modifierKind && x.TouType == column.TouType && x.TouPeriod == column.TouPeriod);

                                    modificationModifierItem.RowValue = modModifierMember.Value;
                                }
                            }
                            row.ModificationModifierItems.Add(modificationModifierItem);
                        }
                        ModificationModifierRows.Add(row);
                    }
                }
                else
                {
                    // Keyed by variable id, so a variable that appears in several tunings still
                    // yields a single row.
                    var idItemsVar = new Dictionary<long, ModificationModifierRow>();

                    foreach (var tuningVariableMember in tunings.Where(x => x.TuningEquationMembers.Any(y => y.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
                                                               .SelectMany(x => x.TuningEquationMembers)
                                                               .Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
                    {
                        if (!idItemsVar.ContainsKey(tuningVariableMember.Variable.Id))
                        {
                            idItemsVar.Add(tuningVariableMember.Variable.Id, new ModificationModifierRow()
                            {
                                EntityId = tuningVariableMember.Variable.Id,
                                Name = tuningVariableMember.Variable.VariableDefinition.Name + " %",
                                ModifierKind = modifierKind
                            });
                        }
                    }

                    foreach (ModificationModifierColumn column in ModifiersColumnList)
                    {
                        // Each column gets an item in every variable row, either from the term
                        // loop below or from the placeholder loop after it.
                        Tuning tuningByTou = tunings.FirstOrDefault(x => x.TouType == column.TouType && x.TouPeriod == column.TouPeriod);

                        if (tuningByTou != null)
                        {
                            if (tuningByTou.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == ConvertKind(modifierKind)))
                            {
                                foreach (var tuningVariableMember in tuningByTou.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == ConvertKind(modifierKind)))
                                {
                                    var modificationModifierItem = new ModificationModifierItemRow()
                                    {
                                        TouPeriod = column.TouPeriod,
                                        TouType = column.TouType,
                                        RowValue = 0,
                                        IsEditable = false
                                    };


                                    // Set unconditionally, because the term being iterated belongs
                                    // to this column's tuning.
                                    modificationModifierItem.IsEditable = true;

                                    // The match also includes the variable id, so two variables in
                                    // the same column keep separate saved values.
                                    if (modificationModifierItem.IsEditable &&
                                        modModifierMembers.Any(x => x.ModificationModifierKind == modifierKind && x.TouType == column.TouType && x.TouPeriod == column.TouPeriod && x.Variable.Id == tuningVariableMember.Variable.Id))
                                    {
                                        ModificationModifierMember modModifierMember =
                                            modModifierMembers.First(x => x.ModificationModifierKind == modifierKind && x.TouType == column.TouType && x.TouPeriod == column.TouPeriod && x.Variable.Id == tuningVariableMember.Variable.Id);

                                        modificationModifierItem.RowValue = modModifierMember.Value;
                                    }

                                    // Every variable row receives one item for this column. A
                                    // row owning a term of this tuning gets its editable item; the
                                    // other rows get a non-editable placeholder on the first term,
                                    // so that each row's items stay in step with the column order.
                                    foreach (var item in idItemsVar)
                                    {
                                        if (item.Key == tuningVariableMember.Variable.Id)
                                        {
                                            item.Value.ModificationModifierItems.Add(modificationModifierItem);
                                        }
                                        else if (tuningVariableMember == tuningByTou.TuningEquationMembers.First(x => x.TuningEquationMemberKind == ConvertKind(modifierKind))
                                            && !tuningByTou.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == ConvertKind(modifierKind) && x.Variable.Id == item.Key))
                                        {
                                            item.Value.ModificationModifierItems.Add(new ModificationModifierItemRow(){ IsEditable = false, TouType = column.TouType, TouPeriod = column.TouPeriod});    
                                        }

                                    }
                                }

                                // Skips the placeholder loop below, which would otherwise add a
                                // second item to each variable row for this column.
                                continue;
                            }
                        }

                        // Reached when the column has no tuning or its tuning has no variable
                        // term, so every variable row gets a non-editable placeholder here.
                        foreach (var add in idItemsVar)
                        {
                            add.Value.ModificationModifierItems.Add(new ModificationModifierItemRow() { IsEditable = false, TouType = column.TouType, TouPeriod = column.TouPeriod });
                        }
                    }

                    // Variable rows are added only after every column has been processed, so each
                    // row is complete when the grid sees it.
                    foreach (var item in idItemsVar)
                    {
                        ModificationModifierRows.Add(item.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Other kinds use the enum name, so Cooling becomes "Cooling %"; the degree-day kinds use
        /// a degree sign and the project's temperature unit name.
        /// </summary>
        private string GetRowName(ModifierKind item)
        {
            switch (item)
            {
                case ModifierKind.BaseTempCooling:
                    return string.Format("ClgDD {0}{1}", '°', CacheManager.ProjectSettings.TemperatureUnit.Name);

                case ModifierKind.BaseTempHaating:
                    return string.Format("HtgDD {0}{1}", '°', CacheManager.ProjectSettings.TemperatureUnit.Name);

                default:
                    return string.Format("{0} %", item);
            }
        }

        /// <summary>
        /// Returns one member for each editable cell with a non-zero value; a cell set to 0 is left
        /// out of the result instead of being saved as 0.
        /// </summary>
        public List<ModificationModifierMember> CollectItemsFromGrid(Modification modification)
        {
            var result = new List<ModificationModifierMember>();

            for (int i = 0; i < ModificationModifierRows.Count; i++)
            {
                ModificationModifierRow modModifierRow = ModificationModifierRows[i];

                foreach (ModificationModifierItemRow modModifierMember in modModifierRow.ModificationModifierItems)
                {
                    if (modModifierMember.IsEditable && modModifierMember.RowValue != 0)
                    {
                        // An existing member matches by kind, type and period, and Variable rows
                        // also match the variable id, so each variable keeps its own member.
                        var modificationModifierMember =
                        modification.ModificationModifierMembers.Where(x => x.ModificationModifierKind == modModifierRow.ModifierKind && x.TouType == modModifierMember.TouType && x.TouPeriod == modModifierMember.TouPeriod
                            && (modModifierRow.ModifierKind != ModifierKind.Variable || (x.Variable != null && x.Variable.Id == modModifierRow.EntityId))).FirstOrDefault();

                        if (modificationModifierMember == null)
                        {
                            // A new member is created only when the modification has no match; it
                            // is linked to the modification but only added to the returned list
                            // here.
                            modificationModifierMember = new ModificationModifierMember()
                                {
                                    Modification = modification,
                                    TouPeriod = modModifierMember.TouPeriod,
                                    TouType = modModifierMember.TouType,
                                    ModificationModifierKind = modModifierRow.ModifierKind
                                };

                            if (modModifierRow.ModifierKind == ModifierKind.Variable)
                            {
                                // Indexing [0] requires the lookup to return at least one variable
                                // for the row's EntityId.
                                modificationModifierMember.Variable = Application.DataReader.GetAllVariables(x => x.Id == modModifierRow.EntityId)[0];
                            }
                        }

                        // Writes into reused members as well, so members already on the
                        // modification are updated in place.
                        modificationModifierMember.Value = modModifierMember.RowValue;

                        result.Add(modificationModifierMember);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a modifier kind to the tuning equation term it adjusts. Degree-day kinds share the
        /// Cooling/Heating terms, and any other kind maps to Baseload.
        /// </summary>
        private TuningEquationMemberKind ConvertKind(ModifierKind item)
        {
            switch (item)
            {
                case ModifierKind.Cooling:
                case ModifierKind.BaseTempCooling:
                    return TuningEquationMemberKind.Cooling;

                case ModifierKind.Heating:
                case ModifierKind.BaseTempHaating:
                    return TuningEquationMemberKind.Heating;

                case ModifierKind.Variable:
                    return TuningEquationMemberKind.Variable;
            }

            return TuningEquationMemberKind.Baseload;
        }

    }
}

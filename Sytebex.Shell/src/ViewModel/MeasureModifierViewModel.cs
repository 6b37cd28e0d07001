/*
 * Builds the editable grid of measure modifiers for one meter and measure, and turns that grid
 * back into modifier records. ReadData loads the meter, its tunings and the measure's saved
 * modifiers. It makes one column per tuning TouType and TouPeriod, then adds one row per modifier
 * kind whose tuning term exists, or one row per variable. Each row gets a cell per column holding
 * the saved value or 0. CollectItems later walks those rows and returns a record for each editable
 * non-zero cell, so ReadData must run first. ConvertKind links modifier kinds to tuning terms for
 * both steps.
 */
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.EditorBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Sytebex.Shell.Utils;
using MeasureModifierMember = Sytebex.Data.Model.MeasureModifierMember;

namespace Sytebex.Shell.ViewModel
{
    public class MeasureModifierViewModel : BaseViewModel
    {
        /// <summary>
        /// Supplies the MeterId and Measure.Id that each ReadData call reads.
        /// </summary>
        private readonly MeasureViewModel _parent;
        public List<MeasureModifierColumn> ModifiersColumnList => _modifiersColumnList;
        private readonly List<MeasureModifierColumn> _modifiersColumnList = new List<MeasureModifierColumn>();
        /// <summary>
        /// Each row's MeasureModifierItems are built to line up by index with ModifiersColumnList,
        /// one item per column in column order.
        /// </summary>
        public BindingList<MeasureModifierRow> MeasureModifierRows { get; } = new BindingList<MeasureModifierRow>();

        public MeasureModifierViewModel(MeasureViewModel parent)
        {
            _parent = parent;
        }

        public void ReadData()
        {
            // The meter supplies the utility and the display unit of each column; MeterTouTypes is
            // indexed by each tuning's TouType.
            Meter meter = Application.DataReader.GetMeterById(_parent.MeterId);
            // Pre-and-post-retrofit projects read their post-retrofit tunings and every other method
            // the pre-retrofit ones, so the columns depend on the project setting.
            TuningType tuningtype = Shell.Utils.CacheManager.ProjectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit ? TuningType.PostRetrofit : TuningType.PreRetrofit;
            List<Tuning> Tunings = Application.DataReader.GetTunings(_parent.MeterId, tuningtype).ToList();
            // Saved modifiers only seed cell values; a cell with no matching saved modifier starts
            // at 0.
            var modifierMembers = Application.DataReader.GetMeasureModifiers(_parent.Measure.Id);

            // Both lists are cleared before they are refilled, so calling ReadData again rebuilds
            // the grid instead of appending to it.
            ModifiersColumnList.Clear();
            foreach (var item in Tunings)
            {
                // SumMax tunings get no column, so no modifier can be entered or loaded for them.
                if (item.TouPeriod == TouPeriod.SumMax) continue;

                // The symbol is empty when the TouType has no display unit, and DisplayUnit falls
                // back to a Unit with an empty symbol, so a column never holds a null unit.
                var measureUnit = meter.MeterTouTypes[item.TouType].DisplayUnit != null ? meter.MeterTouTypes[item.TouType].DisplayUnit.Symbol : string.Empty;
                var displayUnit = meter.MeterTouTypes[item.TouType].DisplayUnit ?? new Unit() {Symbol = string.Empty};
                // FieldName joins the TouType and TouPeriod names with a fixed suffix, which gives
                // each pair its own binding name; IsOffset is set on every column built here.
                var newColumn = new MeasureModifierColumn()
                {
                    SuperHeader = SmallUtils.FromTouTypeToString(item.TouType),
                    Caption = $"{item.TouPeriod}",
                    UsageUtility = meter.Utility,
                    DisplayUnit = displayUnit,
                    MeasureUnit = measureUnit,
                    FieldName = $"{item.TouType}{item.TouPeriod}ModifierValueRowValue",
                    TouPeriod = item.TouPeriod,
                    TouType = item.TouType,
                    IsOffset = true,
                };
                ModifiersColumnList.Add(newColumn);
            }

            MeasureModifierRows.Clear();
            // Computed once, this says whether any tuning has a Variable term, which decides
            // whether the Variable kind is processed at all.
            var allowToDisplayVariablesValue = Tunings.Any(x => x.TuningEquationMembers.Any(y => y.TuningEquationMemberKind == TuningEquationMemberKind.Variable));
            // Rows are added in the order of the ModifierKind values, and the variable rows go in
            // at the position of the Variable value.
            foreach (ModifierKind modifierKind in Enum.GetValues(typeof(ModifierKind)))
            {
                if (!allowToDisplayVariablesValue && modifierKind == ModifierKind.Variable)
                    continue;

                if (modifierKind != ModifierKind.Variable)
                {
                    // A fixed kind gets a row only if some tuning has the term it maps to.
                    // BaseTempCooling and Cooling both map to Cooling, so one cooling term yields
                    // both a BaseTempCooling row and a Cooling row.
                    if (!Tunings.Any(x => x.TuningEquationMembers.Any(y => y.TuningEquationMemberKind == ConvertKind(modifierKind))))
                        continue;

                    var measureModifierRow = new MeasureModifierRow()
                    {
                        Name = GetRowName(modifierKind),
                        ModifierKind = modifierKind
                    };
                    foreach (var columnn in ModifiersColumnList)
                    {
                        // Each cell starts as a read-only 0, so a column whose tuning lacks this
                        // term keeps a placeholder that CollectItems skips.
                        var gridItemrow = new MeasureModifierItemRow()
                        {
                            TouPeriod = columnn.TouPeriod,
                            TouType = columnn.TouType,
                            RowValue = 0,
                            IsEditable = false
                        };

                        // Columns are made from the tunings, so this finds the column's own
                        // tuning; if several tunings share a TouType and TouPeriod, the first one
                        // wins.
                        var tuningItem = Tunings.FirstOrDefault(x => x.TouType == columnn.TouType && x.TouPeriod == columnn.TouPeriod);
                        if (tuningItem != null)
                        {
                            // A cell is editable only when its own column's tuning has the term,
                            // even if other tunings have it too.
                            gridItemrow.IsEditable = tuningItem.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == ConvertKind(modifierKind));
                            if (gridItemrow.IsEditable)
                            {
                                // Any and First use the same match, so the first saved modifier
                                // for this kind, TouType and TouPeriod supplies the value, and any
                                // further duplicates are ignored.
                                var exist = modifierMembers.Any(x => x.MeasureModifierKind == modifierKind && x.TouType == columnn.TouType && x.TouPeriod == columnn.TouPeriod);
                                if (exist)
                                {
                                    var modifier = modifierMembers.First(x => x.MeasureModifierKind == modifierKind && x.TouType == columnn.TouType && x.TouPeriod == columnn.TouPeriod);
                                    gridItemrow.RowValue = modifier.Value;
                                }
                            }
                        }

                        measureModifierRow.MeasureModifierItems.Add(gridItemrow);
                    }
                    MeasureModifierRows.Add(measureModifierRow);
                }
                else
                {
                    // Holds one row per distinct variable Id across all tunings, keyed so that a
                    // variable used by several tunings still gets a single row.
                    Dictionary<long, MeasureModifierRow> gridVariableRows = new Dictionary<long, MeasureModifierRow>();
                    foreach (var tuningVariableMembers in Tunings.Where(x => x.TuningEquationMembers.Any(y => y.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
                        .Select(x => x.TuningEquationMembers))
                    {
                        foreach (var tuningVariableMember in tuningVariableMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Variable))
                        {
                            if (!gridVariableRows.ContainsKey(tuningVariableMember.Variable.Id))
                            {
                                // EntityId keeps the variable Id so CollectItems can load the
                                // variable back; the row name is the variable definition name plus
                                // " %".
                                gridVariableRows.Add(tuningVariableMember.Variable.Id, new MeasureModifierRow()
                                {
                                    EntityId = tuningVariableMember.Variable.Id,
                                    Name = $"{tuningVariableMember.Variable.VariableDefinition.Name} %",
                                    ModifierKind = modifierKind
                                });
                            }
                        }
                    }

                    // Example: tuning A has variable 1, B has variables 1 and 2, and C has none.
                    // Column A gives row 1 an editable cell and row 2 a blank. Column B gives each
                    // row its editable cell and no blanks. Column C gives both rows blanks, so
                    // each row ends with three items.
                    foreach (var columnn in ModifiersColumnList)
                    {
                        var tuningItem = Tunings.FirstOrDefault(x => x.TouType == columnn.TouType && x.TouPeriod == columnn.TouPeriod);
                        if (tuningItem != null)
                        {
                            // For a column whose tuning has variables, every variable row receives
                            // one item for that column: a row owning a term gets the editable cell
                            // and the rest get read-only blanks.
                            if (tuningItem.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == ConvertKind(modifierKind)))
                            {
                                // Each variable term of this tuning makes one editable cell, which
                                // goes to the row of its own variable.
                                foreach (var tuningVariableMember in tuningItem.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == ConvertKind(modifierKind)))
                                {
                                    var gridItemrow = new MeasureModifierItemRow()
                                    {
                                        TouPeriod = columnn.TouPeriod,
                                        TouType = columnn.TouType,
                                        RowValue =  0,
                                        IsEditable = false
                                    };
                                    // A variable cell is editable whenever the column's tuning
                                    // holds that variable's term.
                                    gridItemrow.IsEditable = true;
                                    if (gridItemrow.IsEditable)
                                    {
                                        // Matching also requires the saved modifier's variable Id;
                                        // the kind test comes first, so Variable is read only on
                                        // saved members of the Variable kind.
                                        var exist = modifierMembers.Any(x => x.MeasureModifierKind == modifierKind && x.TouType == columnn.TouType && x.TouPeriod == columnn.TouPeriod && x.Variable.Id == tuningVariableMember.Variable.Id);
                                        if (exist)
                                        {
                                            var modifier = modifierMembers.First(x => x.MeasureModifierKind == modifierKind && x.TouType == columnn.TouType && x.TouPeriod == columnn.TouPeriod && x.Variable.Id == tuningVariableMember.Variable.Id);
                                            gridItemrow.RowValue = modifier.Value;
                                        }
                                    }

                                    // Blanks for rows this tuning does not use are added only
                                    // while the tuning's first variable term is handled, so each
                                    // such row gets one blank per column rather than one per term.
                                    foreach (var gridvariablerow in gridVariableRows)
                                    {
                                        if (gridvariablerow.Key == tuningVariableMember.Variable.Id)
                                        {
                                            gridvariablerow.Value.MeasureModifierItems.Add(gridItemrow);
                                        }
                                        else if (tuningVariableMember == tuningItem.TuningEquationMembers.First(x => x.TuningEquationMemberKind == ConvertKind(modifierKind))
                                            && !tuningItem.TuningEquationMembers.Any(x => x.TuningEquationMemberKind == ConvertKind(modifierKind) && x.Variable.Id == gridvariablerow.Key))
                                        {
                                            gridvariablerow.Value.MeasureModifierItems.Add(new MeasureModifierItemRow()
                                            {
                                                IsEditable = false,
                                                TouType = columnn.TouType,
                                                TouPeriod = columnn.TouPeriod
                                            });
                                        }
                                    }
                                }

                                // Skips the fallback below, which would otherwise add a second
                                // item to every variable row for this column.
                                continue;
                            }
                        }

                        // Reached when the column's tuning has no variable term: every variable
                        // row gets a read-only blank, which keeps its items aligned with the
                        // columns.
                        foreach (var gridvariablerow in gridVariableRows)
                        {
                            gridvariablerow.Value.MeasureModifierItems.Add(new MeasureModifierItemRow()
                            {
                                IsEditable = false,
                                TouType = columnn.TouType,
                                TouPeriod = columnn.TouPeriod
                            });
                        }
                    }

                    // Variable rows are appended in the dictionary's enumeration order.
                    foreach (var variableItem in gridVariableRows)
                    {
                        MeasureModifierRows.Add(variableItem.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Labels a row: the two base-temperature kinds read as ClgDD or HtgDD followed by a degree
        /// sign and the project temperature unit name. Every other kind is its enum name plus " %",
        /// such as "Cooling %".
        /// </summary>
        private string GetRowName(ModifierKind item)
        {
            switch (item)
            {
                case ModifierKind.BaseTempCooling:
                    return $"ClgDD {(char) '°'}{Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Name}";

                case ModifierKind.BaseTempHaating:
                    return $"HtgDD {(char) '°'}{Shell.Utils.CacheManager.ProjectSettings.TemperatureUnit.Name}";
            }

            return $"{item} %";
        }

        /// <summary>
        /// Turns the grid back into modifier records for the given measure. Each editable cell with
        /// a non-zero value becomes one MeasureModifierMember that carries its row's kind and its
        /// cell's TouType and TouPeriod. A cell set to 0 produces no record, so 0 means no
        /// modifier.
        /// </summary>
        public List<MeasureModifierMember> CollectItems(Measure measure)
        {
            List<MeasureModifierMember> retval = new List<MeasureModifierMember>();
            for (int i = 0; i < MeasureModifierRows.Count; i++)
            {
                var rowItem = MeasureModifierRows[i];

                foreach (var subItem in rowItem.MeasureModifierItems)
                {
                    if (!subItem.IsEditable || subItem.RowValue == 0)
                        continue;

                    MeasureModifierMember mmm = new MeasureModifierMember()
                    {
                        Measure = measure,
                        TouPeriod = subItem.TouPeriod,
                        TouType = subItem.TouType,
                        Value = subItem.RowValue,
                        MeasureModifierKind = rowItem.ModifierKind
                    };

                    if (rowItem.ModifierKind == ModifierKind.Variable)
                    {
                        // Variable rows look the variable up by the EntityId stored in ReadData
                        // and take the first result; this runs one lookup per non-zero variable
                        // cell.
                        mmm.Variable = Application.DataReader.GetAllVariables(x => x.Id == rowItem.EntityId)[0];
                    }

                    retval.Add(mmm);
                }
            }

            return retval;
        }

        /// <summary>
        /// Maps a modifier kind to the tuning term it adjusts; degree days and slope share the same
        /// term, and kinds that are not listed map to Baseload.
        /// </summary>
        private TuningEquationMemberKind ConvertKind(ModifierKind item)
        {
            switch (item)
            {
                case ModifierKind.BaseTempCooling:
                case ModifierKind.Cooling:
                    return TuningEquationMemberKind.Cooling;

                case ModifierKind.BaseTempHaating:
                case ModifierKind.Heating:
                    return TuningEquationMemberKind.Heating;

                case ModifierKind.Variable:
                    return TuningEquationMemberKind.Variable;
            }

            return TuningEquationMemberKind.Baseload;
        }
    }


    /// <summary>
    /// One grid row, which is either a fixed modifier kind or, when ModifierKind is Variable, a
    /// single variable whose Id is held in EntityId.
    /// </summary>
    public class MeasureModifierRow : GalaSoft.MvvmLight.ObservableObject
    {
        public string Name { get; set; }
        public long EntityId { get; set; }
        public ModifierKind ModifierKind { get; set; }
        public IList<MeasureModifierItemRow> MeasureModifierItems { get; private set; }

        public MeasureModifierRow()
        {
            MeasureModifierItems = new List<MeasureModifierItemRow>();
        }

    }

    /// <summary>
    /// One grid cell for a TouType and TouPeriod; RowValue is the loaded or entered modifier value,
    /// and CollectItems ignores read-only cells.
    /// </summary>
    public class MeasureModifierItemRow
    {
        public double RowValue { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public bool IsEditable { get; set; }
    }

    /// <summary>
    /// Describes one grid column built per tuning in ReadData, with its header text, units and
    /// binding field name.
    /// </summary>
    [Serializable()]
    public class MeasureModifierColumn
    {
        public string Caption { get; set; }
        public string SuperHeader { get; set; }
        public Utility UsageUtility { get; set; }
        public Unit DisplayUnit { get; set; }
        public string MeasureUnit { get; set; }
        public string FieldName { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public bool IsOffset { get; set; }
    }
}

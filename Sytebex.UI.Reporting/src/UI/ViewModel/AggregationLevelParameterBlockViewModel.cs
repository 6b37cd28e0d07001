/*
 * Lets a view bind to an AggregationLevelParameter's aggregation level. The choices and the
 * current selection are read from and written to the parameter's AggregationLevel, so the
 * parameter holds the state, and an event reports each real change of selection.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{
    using System.Collections.Generic;

    using Sytebex.Data.Model;
    using Sytebex.UI.Reporting.Parameters;

    public class AggregationLevelParameterBlockViewModel
    {
        private readonly AggregationLevelParameter _aggregationLevelParameter;

        public delegate void SelectedLevelChanged(Level selectedLevel);

        public event SelectedLevelChanged SelectedLevelChangedEvent;

        public AggregationLevelParameterBlockViewModel(AggregationLevelParameter aggregationLevelParameter)
        {
            _aggregationLevelParameter = aggregationLevelParameter;
            SourceList = _aggregationLevelParameter.AggregationLevel.List; 
        }

        public Level SelectedLevel
        {
            get
            {
                return _aggregationLevelParameter.AggregationLevel.Value;
            }
            set
            {
                // The change flag is taken before the assignment, so setting the level that is
                // already selected raises no event.
                bool changed = _aggregationLevelParameter.AggregationLevel.Value != value;
                _aggregationLevelParameter.AggregationLevel.Value = value;

                // The event fires only when a handler is attached and the value actually differed.
                if (changed && SelectedLevelChangedEvent != null)
                    SelectedLevelChangedEvent(value);
            }
        }

        public IList<Level> SourceList { get; set; }
    }
}

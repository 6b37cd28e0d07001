/*
 * Lets a view choose a reference period option by list index, edit the end date and ask whether
 * each option is enabled, all backed by a ReferencePeriodParameter. Choosing the option at index 2
 * enables the end-date control.
 */
namespace Sytebex.UI.Reporting.UI.ViewModel
{        
    using Sytebex.Data.Model;
    using Sytebex.UI.Reporting.Parameters;
    using System;
    using System.Collections.Generic;

    public class ReferencePeriodParameterBlockViewModel 
    {
        private readonly ReferencePeriodParameter _referencePeriodParam;

        public IList<ReferencePeriodParameterOption> SourceList { get; set; }
        /// <summary>
        /// Starts false in the constructor and is changed only by the SelectedIndex setter, and no
        /// change notification is raised.
        /// </summary>
        public bool IsEndDateControlEnabled { get; set; }
        public DateTime EndDate
        {
            get
            {
                return _referencePeriodParam.EndDate;
            }
            set
            {
                _referencePeriodParam.EndDate = value;
            }
        }

        public bool IsOptionEnabled(ReferencePeriodParameterOption opt)
        {
            // The answer comes from the parameter's enabledOptions lookup, keyed by option.
            return _referencePeriodParam.enabledOptions[opt];
        }

        public int SelectedIndex
        {
            get
            {
                // Returns -1 when the parameter's current option is not in SourceList.
                return SourceList.IndexOf(_referencePeriodParam.ReferencePeriodParameterOption.Value);
            }
            set
            {
                _referencePeriodParam.ReferencePeriodParameterOption.Value = SourceList[value];
                // Only index 2 turns the end-date control on. For example, setting 1 after 2 turns
                // it back off; the option is written before the flag.
                IsEndDateControlEnabled = value == 2;
            }
        }

        public ReferencePeriodParameterBlockViewModel(ReferencePeriodParameter ReferencePeriodPar)
        {
            _referencePeriodParam = ReferencePeriodPar;
            IsEndDateControlEnabled = false;
            SourceList = _referencePeriodParam.ReferencePeriodParameterOption.List; 
        }
    }
}

using System;
using System.Linq.Expressions;
using Sytebex.Data.Model;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Describes one grid column: its captions, units and the TOU type and period it edits.
    /// </summary>
    [Serializable]
    public class ModificationItemColumn
    {
        #region constructor

         public ModificationItemColumn() { }

        #endregion
        #region Properties

        public string Caption { get; set; }
        public string SuperHeader { get; set; }
        public Utility UsageUtility { get; set; }
        public Unit DisplayUnit { get; set; }// display unit for the grid
        public string ModificationUnit { get; set; }// display unit for the modification - used for the hover status text

        public string FieldName { get; set; }

        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }

        /// <summary>
        /// True when the column edits an offset; false when it edits a multiplier.
        /// </summary>
        public bool IsOffset { get; set; }

        #endregion
    }
}

/*
 * Holds one term of a tuning equation: its kind, variable, balance point, regression coefficient,
 * bias adjustment, t-statistic and optimal flag. It derives from Record, not EqualableRecord.
 */
namespace Sytebex.Data.Model
{
    public class TuningEquationMember : Record, IDataObject
    {
        public TuningEquationMember()
        {
        }

        /// <summary>
        /// The copy assigns the original's Variable directly rather than cloning it, and leaves
        /// Tuning unset for the caller to assign.
        /// </summary>
        public TuningEquationMember(TuningEquationMember orig)
        {
            TuningEquationMemberKind = orig.TuningEquationMemberKind;
            Variable = orig.Variable;
            BalancePoint = orig.BalancePoint;
            RegressionCoefficient = orig.RegressionCoefficient;
            BiasAdjustValue = orig.BiasAdjustValue;
            TStats = orig.TStats;
            IsOptimal = orig.IsOptimal;
        }

        public virtual Tuning Tuning { get; set; }

        public virtual TuningEquationMemberKind TuningEquationMemberKind { get; set; }
        public virtual Variable Variable { get; set; }
        public virtual double BalancePoint { get; set; }
        public virtual double RegressionCoefficient { get; set; }
        public virtual double BiasAdjustValue { get; set; }
        public virtual double TStats { get; set; }
        public virtual bool IsOptimal { get; set; }

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.TuningEquationMember; }
        }
    }
}

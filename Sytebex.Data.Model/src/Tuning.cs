/*
 * Stores a tuning of one meter for a TOU type and period. It holds the tuning type, an equation
 * made of TuningEquationMember entries, excluded bills and included variables as JSON strings,
 * manual, bill-matched and closed flags, and the fit statistics CVRMSE, R2, bias and SSE. The copy
 * constructor chains to the default one so the member list exists, then deep-copies each member
 * and points it back at the new tuning. Meter is not copied.
 */
using System.Collections.Generic;

namespace Sytebex.Data.Model
{
    public class Tuning : EqualableRecord<Tuning>, IDataObject
    {

        public Tuning()
        {
            TuningEquationMembers = new List<TuningEquationMember>();
        }

        public Tuning(Tuning orig) : this()
        {
            TuningType = orig.TuningType;
            TouType = orig.TouType;
            TouPeriod = orig.TouPeriod;
            orig.TuningEquationMembers.ForEachNullable(member =>
            {
                var item = new TuningEquationMember(member);
                item.Tuning = this;
                TuningEquationMembers.Add(item);
            });
            // The JSON strings are copied as is, without parsing, so their content is not checked
            // here.
            ExcludedBillsJson = orig.ExcludedBillsJson;
            IncludedVariablesJson = orig.IncludedVariablesJson;
            IsManual = orig.IsManual;
            IsBillMatched = orig.IsBillMatched;
            TuningClosed = orig.TuningClosed;
            // The fit statistics are copied, not recomputed, so they stay those of the source even
            // if the copy's members change later.
            Cvrmse = orig.Cvrmse;
            R2 = orig.R2;
            Bias = orig.Bias;
            SSE = orig.SSE;
        }
        #region IDataObject Members

        public virtual Meter Meter { get; set; }

        public virtual TuningType TuningType { get; set; }

        public virtual TouType TouType { get; set; }

        public virtual TouPeriod TouPeriod { get; set; }

        public virtual IList<TuningEquationMember> TuningEquationMembers { get; protected set; }

        public virtual string ExcludedBillsJson { get; set; }

        public virtual string IncludedVariablesJson { get; set; }

        public virtual bool IsManual { get; set; }

        public virtual bool IsBillMatched { get; set; }

        public virtual bool TuningClosed { get; set; }

        public virtual double Cvrmse { get; set; }

        public virtual double R2 { get; set; }

        public virtual double Bias { get; set; }

        public virtual double SSE { get; set; }

        #endregion

        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.Tuning; }
        }

        #endregion

    }
}

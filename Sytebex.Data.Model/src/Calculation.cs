/*
 * Records one calculation for a target object, with its kind, completion flag, state and info
 * text.
 */
namespace Sytebex.Data.Model
{
    public class Calculation : EqualableRecord<Calculation>, IDataObject
    {
        #region Constructors
        public Calculation()
        {
        }

        /// <summary>
        /// Copies kind, completion flag, state and info only; the Meter, Area and Variable links
        /// stay null on the copy until they are assigned.
        /// </summary>
        public Calculation(Calculation orig)
        {
            this.DataObjectType = orig.DataObjectType;
            IsCompleted = orig.IsCompleted;
            State = orig.State;
            Info = orig.Info;
        }
        #endregion

        public virtual DataObjectType DataObjectType { get; set; }
        public virtual Meter Meter { get; set; }
        public virtual Area Area { get; set; }
        public virtual Variable Variable { get; set; }
        public virtual bool IsCompleted { get; set; }
        public virtual CalculationState State { get; set; }
        public virtual string Info { get; set; }

        /// <summary>
        /// The calculation's target as text, kind and id, e.g. "Meter 1001"; queued calculations are
        /// matched by it.
        /// </summary>
        public virtual string AsString => string.Format("{0} {1}", DataObjectType, this.GetCalculatableObjectId());
    }
}

/*
 * Holds one modifier of a measure: its kind, a Variable, the TouType and TouPeriod it applies to,
 * and a numeric Value. It derives from Record rather than EqualableRecord, unlike its siblings.
 * Its copy constructor leaves Measure unset for the owning measure to fill in.
 */
namespace Sytebex.Data.Model
{
    public class MeasureModifierMember : Record, IDataObject // entity
    {
        public MeasureModifierMember()
        {
        }

        public MeasureModifierMember(MeasureModifierMember orig) // copy
        {
            this.MeasureModifierKind = orig.MeasureModifierKind;
            this.Variable = orig.Variable;
            this.TouType = orig.TouType;
            this.TouPeriod = orig.TouPeriod;
            this.Value = orig.Value;
        }

        public virtual Measure Measure { get; set; }

        public virtual ModifierKind MeasureModifierKind { get; set; }

        public virtual Variable Variable { get; set; }

        public virtual TouType TouType { get; set; }

        public virtual TouPeriod TouPeriod { get; set; }

        public virtual double Value { get; set; }


        public virtual DataObjectType DataObjectType { get { return DataObjectType.MeasureModifierMember; } }
    }
}

/*
 * Holds one modifier of a modification, with its kind, variable, TOU type and period, and a
 * numeric value.
 */
namespace Sytebex.Data.Model
{
    /// <summary>
    /// Derives from Record rather than EqualableRecord, so Equals is reference equality, not an Id
    /// match.
    /// </summary>
    public class ModificationModifierMember : Record, IDataObject
    {
        #region Constructors
        public ModificationModifierMember()
        {
        }

        /// <summary>
        /// The copy refers to the same Variable, TouType and TouPeriod objects as the original;
        /// Modification and Id are not copied.
        /// </summary>
        public ModificationModifierMember(ModificationModifierMember orig)
        {
            this.ModificationModifierKind = orig.ModificationModifierKind;
            this.Variable = orig.Variable;
            this.TouType = orig.TouType;
            this.TouPeriod = orig.TouPeriod;
            this.Value = orig.Value;
        }
        #endregion

        public virtual Modification Modification { get; set; }
        public virtual ModifierKind ModificationModifierKind { get; set; } 
        public virtual Variable Variable { get; set; }
        public virtual TouType TouType { get; set; }
        public virtual TouPeriod TouPeriod { get; set; }
        public virtual double Value { get; set; } 
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.ModificationModifierMember; }
        }
    }
}

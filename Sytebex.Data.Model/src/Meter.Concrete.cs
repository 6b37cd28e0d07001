/*
 * Defines the Meter record, which holds a meter's settings for tuning periods, scenarios, pricing
 * minimums and maximums, bill cutoff and demand, along with the child collections it owns. The
 * parameterless constructor creates every collection empty and sets the defaults, and the copy
 * constructor chains to it before filling those collections. Copying duplicates each owned child
 * through that child's copy constructor or CopyTo and points the child's Meter back-reference at
 * the new meter, while Area and Utility are shared with the source. Variables are copied after
 * Tunings and Measures so that equation and modifier members can be repointed to the copied
 * variables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

// ReSharper disable LoopCanBeConvertedToQuery
// ReSharper disable PossibleMultipleEnumeration
// ReSharper disable once IdentifierTypo

namespace Sytebex.Data.Model
{
    public class Meter : EqualableRecord<Meter>, ITreeItem, ICalculatableObject
    {
        /// <summary>
        /// Starts the meter as Status.New with every collection created empty, not null, so the
        /// copy constructor and callers can Add to them straight away.
        /// </summary>
        public Meter()
        {
            Bills = new List<Bill>();
            Scenarios = new Dictionary<ScenarioType, Scenario>();
            MeterTouTypes = new Dictionary<TouType, MeterTouType>();
            Tunings = new List<Tuning>();
            Variables = new List<Variable>();
            Modifications = new List<Modification>();
            Measures = new List<Measure>();
            MeterRateGroupItems = new List<MeterRateGroupItem>();
            Calculations = new List<Calculation>();
            MeterMonthlyMinimums = new List<MeterMonthlyMinimum>();
            MeterMonthlyMaximums = new List<MeterMonthlyMaximum>();
            NoteItems = new List<MeterNoteItem>();
            EventItems = new List<MeterEventItem>();

            // Defaults: pricing by AverageTotal, both escalation factors 0 with empty escalation
            // dates, BillCutoffDay 1 with BillCutoffDayStart and BillCutoffManual true,
            // MaxDeltaTDemand unset as null, and degree-day calculation set to OptionDisabled.
            Status = Status.New;
            PricingMode = PricingModeKind.AverageTotal;
            MonthlyMinimumEscalationFactor = 0;
            MonthlyMinimumEscalationDate = String.Empty;
            MonthlyMaximumEscalationFactor = 0;
            MonthlyMaximumEscalationDate = String.Empty;
            BillCutoffDay = 1;
            BillCutoffDayStart = true;
            BillCutoffManual = true;
            MaxDeltaTDemand = null;
            DegreeDaysCalculationMethod = DDCalculationMethod.OptionDisabled;
        }

        /// <summary>
        /// Copy an existing meter
        /// </summary>
        /// <param name="orig">The source meter</param>
        public Meter(Meter orig)
            : this()
        {
            // Chaining to this() first gives the copy its empty collections before anything is
            // added. Scalars are copied by value, while Area and Utility are copied as references,
            // so the copy sits under the same Area object and uses the same Utility object.
            // Status, ManualPricingMinimums, Scenarios and Calculations are not taken from the
            // source, so the copy keeps Status.New, false and empty collections.
            IsReverse = orig.IsReverse;
            IsUsingYear1Tuning = orig.IsUsingYear1Tuning;
            Area = orig.Area;
            MeterNumber = orig.MeterNumber;
            AccountNumber = orig.AccountNumber;
            Description = orig.Description;
            FirstBillDate = orig.FirstBillDate;
            Utility = orig.Utility;
            HasMisc = orig.HasMisc;
            HasCredit = orig.HasCredit;
            HasTax = orig.HasTax;
            IsTuningClosed = orig.IsTuningClosed;
            IsTuneBySumTou = orig.IsTuneBySumTou;
            TotalType = orig.TotalType;
            TuningStartBillNumber = orig.TuningStartBillNumber;
            TuningNumberOfBills = orig.TuningNumberOfBills;
            Tuning2StartBillNumber = orig.Tuning2StartBillNumber;
            Tuning2NumberOfBills = orig.Tuning2NumberOfBills;
            ScenarioStartBillNumber = orig.ScenarioStartBillNumber;
            ScenarioNumberOfBills = orig.ScenarioNumberOfBills;
            DisabledForMultipleTargets = orig.DisabledForMultipleTargets;
            Target2Multiplier = orig.Target2Multiplier;
            PricingMode = orig.PricingMode;
            PricingMinimumMode = orig.PricingMinimumMode;
            PricingMinimumUsage = orig.PricingMinimumUsage;
            PricingMinimumDemand = orig.PricingMinimumDemand;
            MonthlyMinimumEscalationFactor = orig.MonthlyMinimumEscalationFactor;
            MonthlyMinimumEscalationDate = orig.MonthlyMinimumEscalationDate;
            PricingMaximumMode = orig.PricingMaximumMode;
            PricingMaximumUsage = orig.PricingMaximumUsage;
            PricingMaximumDemand = orig.PricingMaximumDemand;
            MonthlyMaximumEscalationFactor = orig.MonthlyMaximumEscalationFactor;
            MonthlyMaximumEscalationDate = orig.MonthlyMaximumEscalationDate;
            IsPricingAdjustMisc = orig.IsPricingAdjustMisc;
            IsPricingAdjustCredit = orig.IsPricingAdjustCredit;
            BillCutoffDay = orig.BillCutoffDay;
            BillCutoffDayStart = orig.BillCutoffDayStart;
            BillCutoffManual = orig.BillCutoffManual;
            ContractDemand = orig.ContractDemand;
            DemandCredit = orig.DemandCredit;
            DemandCreditTouPeriod = orig.DemandCreditTouPeriod;
            Name = orig.Name;
            MaxDeltaTDemand = orig.MaxDeltaTDemand;
            IncludeInPortfolioStatistic = orig.IncludeInPortfolioStatistic;
            DegreeDaysCalculationMethod = orig.DegreeDaysCalculationMethod;

            // Each bill is rebuilt by Bill's copy constructor and re-parented, so the copy's list
            // holds new Bill objects rather than the source's.
            orig.Bills.ForEachNullable(
                bill =>
                {
                    var copy = new Bill(bill);
                    copy.Meter = this;
                    Bills.Add(copy);
                });

            // Keeps each TouType key and stores a copied MeterTouType under it;
            // orig.MeterTouTypes[key] is the same entry as tou.Value, so the new dictionary ends
            // with the same keys as the source.
            orig.MeterTouTypes.ForEachNullable(
                tou =>
                {
                    var key = tou.Key;
                    var copy = new MeterTouType(orig.MeterTouTypes[key]);
                    copy.Meter = this;
                    MeterTouTypes[key] = copy;
                });

            // Tunings are copied before Variables because the Variables loop below repoints
            // members inside these copied tunings; with the order reversed there would be no
            // copied tunings to repoint.
            orig.Tunings.ForEachNullable(
                tuning =>
                {
                    var copy = new Tuning(tuning);
                    copy.Meter = this;
                    Tunings.Add(copy);
                });

            orig.Modifications.ForEachNullable(
                mod =>
                {
                    var copy = new Modification(mod);
                    copy.Meter = this;
                    Modifications.Add(copy);
                });

            // Measures, like Tunings, must already be in this meter before the Variables loop
            // runs, since their modifier members are repointed there.
            orig.Measures.ForEachNullable(
                measure =>
                {
                    var copy = new Measure(measure);
                    copy.Meter = this;
                    Measures.Add(copy);
                });

            // Each source variable is duplicated and re-parented, and then the copied tunings and
            // measures are searched for members that refer to it.
            orig.Variables.ForEachNullable(
                variable =>
                {
                    var copy = new Variable(variable);
                    copy.Meter = this;
                    Variables.Add(copy);
                    // Members are matched by Id, not by reference. For example, a tuning member
                    // whose Variable has Id 7 is switched to the copy made from the source
                    // variable with Id 7. Members with a null Variable are skipped.
                    Tunings.ForEachNullable(
                        tuning => tuning.TuningEquationMembers.ForEachNullable(
                            member =>
                            {
                                if (member.Variable != null && member.Variable.Id == variable.Id)
                                    member.Variable = copy;
                            }));
                    // Measure modifier members are matched and repointed the same way.
                    Measures.ForEachNullable(
                        measure => measure.MeasureModifierMembers.ForEachNullable(
                            modifier =>
                            {
                                if (modifier.Variable != null && modifier.Variable.Id == variable.Id)
                                    modifier.Variable = copy;
                            }));
                });

            // Rate group items, monthly minimums and monthly maximums are duplicated the same way,
            // each with Meter set to this meter. Unlike variables, nothing else is repointed to
            // them.
            orig.MeterRateGroupItems.ForEachNullable(
                rateGroup =>
                {
                    var copy = new MeterRateGroupItem(rateGroup);
                    copy.Meter = this;
                    MeterRateGroupItems.Add(copy);
                });

            orig.MeterMonthlyMinimums.ForEachNullable(
                monthlyMin =>
                {
                    var copy = new MeterMonthlyMinimum(monthlyMin);
                    copy.Meter = this;
                    MeterMonthlyMinimums.Add(copy);
                });

            orig.MeterMonthlyMaximums.ForEachNullable(
                monthlyMin =>
                {
                    var copy = new MeterMonthlyMaximum(monthlyMin);
                    copy.Meter = this;
                    MeterMonthlyMaximums.Add(copy);
                });

            // These items are not built with a copy constructor. An empty item gets its Meter
            // first, the source item's CopyTo then fills it, and only after that is it added to
            // the list.
            orig.EventItems.ForEachNullable(
                eventItem =>
                {
                    var copy = new MeterEventItem();
                    copy.Meter = this;
                    eventItem.CopyTo(copy);
                    EventItems.Add(copy);
                });

            // Note items follow the same Meter-then-CopyTo order.
            orig.NoteItems.ForEachNullable(
                noteItem =>
                {
                    var copy = new MeterNoteItem();
                    copy.Meter = this;
                    noteItem.CopyTo(copy);
                    NoteItems.Add(copy);
                });
        }

        public virtual bool IsReverse { get; set; } // Reverse normalization cyrirelheckbox
        public virtual bool IsUsingYear1Tuning { get; set; } // This equals to "This meter is using Year 1 tuning period when reverting to Bill Parsing data"
        public virtual Area Area { get; set; }  //We keep spelling the same as in the database. It's not "Building" yet.
        public virtual string MeterNumber { get; set; }
        public virtual string AccountNumber { get; set; }
        public virtual string Description { get; set; }
        public virtual DateTime FirstBillDate { get; set; } // Not in DB
        public virtual IList<Bill> Bills { get; set; }
        public virtual Utility Utility { get; set; }
        /// <summary>
        /// Keyed by ScenarioType, so the meter holds at most one Scenario of each type.
        /// </summary>
        public virtual IDictionary<ScenarioType, Scenario> Scenarios { get; set; }
        /// <summary>
        /// Keyed by TouType, so there is at most one MeterTouType per time-of-use type.
        /// </summary>
        public virtual IDictionary<TouType, MeterTouType> MeterTouTypes { get; set; }
        public virtual IList<Tuning> Tunings { get; set; }

        public virtual bool HasMisc { get; set; }
        public virtual bool HasCredit { get; set; }
        public virtual bool HasTax { get; set; }
        public virtual bool IsTuningClosed { get; set; }
        public virtual bool IsTuneBySumTou { get; set; }
        public virtual BillTotalType TotalType { get; set; }
        /// <summary>
        /// Each range is set as a start bill number plus a number of bills. Tuning2 and Scenario
        /// have their own pairs, and all six values are copied unchanged.
        /// </summary>
        public virtual int TuningStartBillNumber { get; set; }
        public virtual int TuningNumberOfBills { get; set; }
        public virtual int Tuning2StartBillNumber { get; set; }
        public virtual int Tuning2NumberOfBills { get; set; }
        public virtual DDCalculationMethod DegreeDaysCalculationMethod { get; set; }
        public virtual int ScenarioStartBillNumber { get; set; }
        public virtual int ScenarioNumberOfBills { get; set; }
        public virtual bool DisabledForMultipleTargets { get; set; }
        /// <summary>
        /// Nullable; the parameterless constructor leaves it null.
        /// </summary>
        public virtual double? Target2Multiplier { get; set; }
        public virtual PricingModeKind PricingMode { get; set; }
        public virtual PricingMinimumKind PricingMinimumMode { get; set; }
        public virtual decimal PricingMinimumUsage { get; set; }
        public virtual decimal PricingMinimumDemand { get; set; }
        /// <summary>
        /// Starts at 0 with an empty MonthlyMinimumEscalationDate. The date is held as a string,
        /// not a DateTime.
        /// </summary>
        public virtual double MonthlyMinimumEscalationFactor { get; set; }
        public virtual string MonthlyMinimumEscalationDate { get; set; }
        public virtual IList<MeterMonthlyMinimum> MeterMonthlyMinimums { get; set; }
        public virtual bool ManualPricingMinimums { get; set; } // Not in DB
        public virtual PricingMaximumKind PricingMaximumMode { get; set; }
        public virtual decimal PricingMaximumUsage { get; set; }
        public virtual decimal PricingMaximumDemand { get; set; }
        public virtual double MonthlyMaximumEscalationFactor { get; set; }
        public virtual string MonthlyMaximumEscalationDate { get; set; }
        public virtual IList<MeterMonthlyMaximum> MeterMonthlyMaximums { get; set; }        
        public virtual bool IsPricingAdjustMisc { get; set; }
        public virtual bool IsPricingAdjustCredit { get; set; }
        /// <summary>
        /// Defaults to 1, with BillCutoffDayStart and BillCutoffManual both defaulting to true.
        /// </summary>
        public virtual int BillCutoffDay { get; set; }
        public virtual bool BillCutoffDayStart { get; set; }
        public virtual bool BillCutoffManual { get; set; }
        public virtual IList<Variable> Variables { get; set; }
        public virtual IList<Modification> Modifications { get; set; }
        public virtual IList<Measure> Measures { get; set; }
        public virtual IList<MeterRateGroupItem> MeterRateGroupItems { get; set; }
        public virtual IList<Calculation> Calculations { get; set; }

        public virtual IList<MeterEventItem> EventItems { get; set; }
        public virtual IList<MeterNoteItem> NoteItems { get; set; }

        public virtual double ContractDemand { get; set; }
        public virtual double DemandCredit { get; set; }
        public virtual TouPeriod DemandCreditTouPeriod { get; set; }
        public virtual string Name { get; set; }
        public virtual Status Status { get; set; }
        /// <summary>
        /// Three-state; the parameterless constructor sets it to null explicitly.
        /// </summary>
        public virtual bool? MaxDeltaTDemand { get; set; }
        public virtual bool IncludeInPortfolioStatistic { get; set; }
        /// <summary>
        /// Always DataObjectType.Meter. It has no setter, so the copy constructor has nothing to
        /// copy for it.
        /// </summary>
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.Meter; }
        }
    }
}

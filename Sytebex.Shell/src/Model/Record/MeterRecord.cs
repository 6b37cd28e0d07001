/*
 * Converts between a Meter entity and an editable record with the same fields. ApplyDomainToMe
 * normalizes values on load: it clamps the tuning bill numbers, turns the sentinel first-bill date
 * into null and fills defaults from the cached project settings. ProduceDomainFromMe reverses
 * those steps into a new Meter. Some fields are stored only when they differ from a project-wide
 * default, so both directions read CacheManager.ProjectSettings. The collection properties are
 * shared with the entity rather than copied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Sytebex.Data;
using Sytebex.Data.BO;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.Model.Record
{
  public class MeterRecord : AbstractRecord
  {
    /// <summary>
    /// Holds an override only when it differs from the project setting; null means the property
    /// follows TuningMaxDeltaTDemand from the project settings.
    /// </summary>
    private bool? maxDeltaTDemand;
    /// <summary>
    /// Value loaded from the entity; the setter compares against it to decide whether to mark the
    /// record dirty.
    /// </summary>
    private bool? origMaxDeltaTDemand;

    public bool IsReverse { get; set; }
    public bool IsUsingYear1Tuning { get; set; }
    public Area Area { get; set; }
    public string Name { get; set; }
    public string MeterNumber { get; set; }
    public string AccountNumber { get; set; }
    public string Description { get; set; }
    public IList<Bill> Bills { get; set; }
    public Utility Utility { get; set; }

    public IDictionary<ScenarioType, Scenario> Scenarios { get; set; }
    public IDictionary<TouType, MeterTouType> MeterTouTypes { get; set; }

    public bool HasMisc { get; set; }
    public bool HasCredit { get; set; }
    public bool HasTax { get; set; }

    public LookUpEntry<BillTotalType> TotalTypeValue { get; set; }

    public DateTime? FirstBillDate { get; set; }

    public int TuningStartBillNumber { get; set; }
    public int TuningNumberOfBills { get; set; }

    public int Tuning2StartBillNumber { get; set; }
    public int Tuning2NumberOfBills { get; set; }

    public int ScenarioStartBillNumber { get; set; }
    public int ScenarioNumberOfBills { get; set; }

    public bool DisabledForMultipleTargets { get; set; }

    /// <summary>
    /// Computed inverse of DisabledForMultipleTargets with no storage of its own, so setting either
    /// one updates both.
    /// </summary>
    public bool EnabledForMultipleTargets
    {
      get { return !DisabledForMultipleTargets; }
      set { DisabledForMultipleTargets = !value; }
    }

    public double Target2Multiplier { get; set; }

    public bool IsTuningClosed { get; set; }
    public bool IsTuneBySumTou { get; set; }
    public DDCalculationMethod DegreeDaysCalculationMethod { get; set; }

    public bool IncludeInPortfolioStatistic { get; set; }

    public PricingModeKind PricingMode { get; set; }

    public LookUpEntry<PricingModeKind> PricingModeValue { get; set; }

    public PricingMinimumKind PricingMinimumMode { get; set; }

    public LookUpEntry<PricingMinimumKind> PricingMinimumModeValue { get; set; }
    public decimal PricingMinimumUsage { get; set; }
    public decimal PricingMinimumDemand { get; set; }
    public double MonthlyMinimumEscalationFactor { get; set; }
    public string MonthlyMinimumEscalationDate { get; set; }

    public PricingMaximumKind PricingMaximumMode { get; set; }

    public LookUpEntry<PricingMaximumKind> PricingMaximumModeValue { get; set; }
    public decimal PricingMaximumUsage { get; set; }
    public decimal PricingMaximumDemand { get; set; }
    public double MonthlyMaximumEscalationFactor { get; set; }
    public string MonthlyMaximumEscalationDate { get; set; }

    public bool IsPricingAdjustMisc { get; set; }
    public bool IsPricingAdjustCredit { get; set; }

    public double ContractDemand { get; set; }

    public double DemandCredit { get; set; }

    public TouPeriod DemandCreditTouPeriod { get; set; }

    public int BillCutoffDay { get; set; }
    public bool BillCutoffDayStart { get; set; }
    public bool BillCutoffManual { get; set; }

    /// <summary>
    /// Filled as negations of the two cutoff flags on load. After that they are independent values,
    /// and neither is written into the produced Meter.
    /// </summary>
    public bool NotBillCutoffDayStart { get; set; }
    public bool NotBillCutoffManual { get; set; }
    
    public bool MaxDeltaTDemand
    {
      get
      {
        // No override is stored, so this returns the project setting, or false when no project
        // settings are cached.
        if (!maxDeltaTDemand.HasValue || !maxDeltaTDemand.HasValue)
        {
          return CacheManager.ProjectSettings != null && CacheManager.ProjectSettings.TuningMaxDeltaTDemand;
        }
        else
        {
          return maxDeltaTDemand.Value;
        }
      }
      set
      {
        // CacheManager.ProjectSettings must be non-null here, since it is read directly. Example
        // with the project setting true: assigning false stores false, and assigning true stores
        // null.
        if (value != CacheManager.ProjectSettings.TuningMaxDeltaTDemand)
        {
          maxDeltaTDemand = value;
        }
        else
        {
          maxDeltaTDemand = null;
        }

        // Check if value differs from original
        if (maxDeltaTDemand != origMaxDeltaTDemand)
        {
          // Marks the record dirty only when the stored override differs from the loaded one. With
          // a loaded null, assigning the default stores null and calls nothing; this setter never
          // passes false.
          this.OverrideDefaultIsDirty(true);
        }
      }
    }
    /// <summary>
    /// Set only by ApplyDomainToMe and passed back unchanged by ProduceDomainFromMe.
    /// </summary>
    public Status Status { get; private set; }

    protected override void ApplyDomainToMe(object entity)
    {
      // The cast is unchecked, so an entity of another type throws InvalidCastException.
      var meter = (Meter)entity;

      Id = meter.Id;
      IsReverse = meter.IsReverse;
      IsUsingYear1Tuning = meter.IsUsingYear1Tuning;
      Area = meter.Area;
      Name = meter.Name;
      MeterNumber = meter.MeterNumber;
      AccountNumber = meter.AccountNumber;
      Description = meter.Description;
      // These collections are assigned by reference, so changes to their contents are seen by both
      // the record and the entity.
      Bills = meter.Bills;
      Utility = meter.Utility;

      Scenarios = meter.Scenarios;
      MeterTouTypes = meter.MeterTouTypes;

      HasMisc = meter.HasMisc;
      HasCredit = meter.HasCredit;
      HasTax = meter.HasTax;

      // Built with empty display text; ProduceDomainFromMe reads its Value, so this must be set
      // before that call.
      TotalTypeValue = new LookUpEntry<BillTotalType>(meter.TotalType, "");

      // Dates on or before the fixed sentinel become null; ProduceDomainFromMe turns null back
      // into the sentinel.
      FirstBillDate = meter.FirstBillDate <= new DateTime(1900, 1, 1) ? null : (DateTime?) meter.FirstBillDate;

      IsTuningClosed = meter.IsTuningClosed;
      IsTuneBySumTou = meter.IsTuneBySumTou;

      // Tuning counts and start numbers are raised to at least 1: 0 or -3 becomes 1, and 7 stays
      // 7.
      TuningNumberOfBills = Math.Max(meter.TuningNumberOfBills, 1);
      TuningStartBillNumber = Math.Max(meter.TuningStartBillNumber, 1);
      Tuning2NumberOfBills = Math.Max(meter.Tuning2NumberOfBills, 1);
      Tuning2StartBillNumber = Math.Max(meter.Tuning2StartBillNumber, 1);

      IncludeInPortfolioStatistic = meter.IncludeInPortfolioStatistic;

      // Queried on every load, so the record follows the current feature state; when the feature
      // is disabled, the next save writes OptionDisabled back to the meter.
      var isEnabled_DDCalculationMethod = Application.DataReader.IsDDCalculationMethodEnabled();

      // When the feature is disabled the method is forced to OptionDisabled. When it is enabled,
      // OptionDisabled becomes DailyDegreeDays, which counts the same daily-mean degree days.
      DegreeDaysCalculationMethod = isEnabled_DDCalculationMethod
        ? meter.DegreeDaysCalculationMethod == DDCalculationMethod.OptionDisabled? DDCalculationMethod.DailyDegreeDays: meter.DegreeDaysCalculationMethod
        : DDCalculationMethod.OptionDisabled;

      // Scenario bill values are copied as stored, without the minimum of 1 applied to the tuning
      // values.
      ScenarioNumberOfBills = meter.ScenarioNumberOfBills;
      ScenarioStartBillNumber = meter.ScenarioStartBillNumber;

      DisabledForMultipleTargets = meter.DisabledForMultipleTargets;

      // A null multiplier takes the project default, so a default of 1.5 gives 1.5;
      // ProduceDomainFromMe writes null again as long as the value still equals that default.
      Target2Multiplier = meter.Target2Multiplier == null
        ? CacheManager.ProjectSettings.Target2DefaultMultiplier
        : Target2Multiplier = (double) meter.Target2Multiplier;

      PricingMode = meter.PricingMode;
      // PricingMode and PricingModeValue both start from the entity, but only
      // PricingModeValue.Value is written back, so a change to PricingMode alone does not reach
      // the produced Meter.
      PricingModeValue = new LookUpEntry< PricingModeKind>(meter.PricingMode, "");

      PricingMinimumMode = meter.PricingMinimumMode;
      PricingMinimumModeValue = new LookUpEntry<PricingMinimumKind>(meter.PricingMinimumMode, "");
      PricingMinimumUsage = meter.PricingMinimumUsage;
      PricingMinimumDemand = meter.PricingMinimumDemand;
      MonthlyMinimumEscalationFactor = meter.MonthlyMinimumEscalationFactor;
      MonthlyMinimumEscalationDate = meter.MonthlyMinimumEscalationDate;

      PricingMaximumMode = meter.PricingMaximumMode;
      PricingMaximumModeValue = new LookUpEntry<PricingMaximumKind>(meter.PricingMaximumMode, "");
      PricingMaximumUsage = meter.PricingMaximumUsage;
      PricingMaximumDemand = meter.PricingMaximumDemand;
      MonthlyMaximumEscalationFactor = meter.MonthlyMaximumEscalationFactor;
      MonthlyMaximumEscalationDate = meter.MonthlyMaximumEscalationDate;

      IsPricingAdjustMisc = meter.IsPricingAdjustMisc;
      IsPricingAdjustCredit = meter.IsPricingAdjustCredit;

      ContractDemand = meter.ContractDemand;
      DemandCredit = meter.DemandCredit;
      DemandCreditTouPeriod = meter.DemandCreditTouPeriod;
      BillCutoffDay = meter.BillCutoffDay;
      BillCutoffDayStart = meter.BillCutoffDayStart;
      BillCutoffManual = meter.BillCutoffManual;
      NotBillCutoffDayStart = !BillCutoffDayStart;
      NotBillCutoffManual = !BillCutoffManual;

      // Both copies start equal, so the MaxDeltaTDemand setter compares each new override with the
      // one the entity stored.
      this.maxDeltaTDemand = meter.MaxDeltaTDemand;
      this.origMaxDeltaTDemand = meter.MaxDeltaTDemand;

      Status = meter.Status;
    }

    public override object ProduceDomainFromMe()
    {
      double? target2Multiplier = null;
     
      // Only a value that differs from the project default is stored; an equal value becomes null,
      // so the meter keeps following the default. Example with a default of 1.5: a record value of
      // 2.0 stores 2.0, and 1.5 stores null.
      if (Target2Multiplier != CacheManager.ProjectSettings.Target2DefaultMultiplier)
        target2Multiplier = Target2Multiplier;

      // Builds a fresh Meter on each call. MaxDeltaTDemand comes from the backing field, so null
      // is saved to mean "follow the project setting" rather than the getter's resolved value.
      var meter = new Meter
      {
        Id = Id,
        IsReverse = IsReverse,
        IsUsingYear1Tuning = IsUsingYear1Tuning,
        Area = Area,
        Name = Name,
        MeterNumber = MeterNumber,
        AccountNumber = AccountNumber,
        Description = Description,
        Bills = Bills,
        Utility = Utility,
        Scenarios = Scenarios,
        MeterTouTypes = MeterTouTypes,
        HasMisc = HasMisc,
        HasCredit = HasCredit,
        HasTax = HasTax,
        TotalType = TotalTypeValue.Value,
        FirstBillDate = FirstBillDate == null ? new DateTime(1900, 1, 1) : (DateTime)FirstBillDate, 
        IsTuningClosed = IsTuningClosed,

        TuningNumberOfBills = TuningNumberOfBills,
        TuningStartBillNumber = TuningStartBillNumber,
        Tuning2NumberOfBills = (int)Tuning2NumberOfBills,
        Tuning2StartBillNumber = (int)Tuning2StartBillNumber,
        IncludeInPortfolioStatistic = IncludeInPortfolioStatistic,
        DegreeDaysCalculationMethod = DegreeDaysCalculationMethod,
        MaxDeltaTDemand = this.maxDeltaTDemand,
        ScenarioNumberOfBills = ScenarioNumberOfBills,
        ScenarioStartBillNumber = ScenarioStartBillNumber,
        DisabledForMultipleTargets = DisabledForMultipleTargets,
        Target2Multiplier = target2Multiplier,
        IsTuneBySumTou = IsTuneBySumTou,
      
        PricingMode = PricingModeValue.Value,
        PricingMinimumMode = PricingMinimumModeValue.Value,
        PricingMinimumDemand = PricingMinimumDemand,
        PricingMinimumUsage = PricingMinimumUsage,
        MonthlyMinimumEscalationFactor = MonthlyMinimumEscalationFactor,
        MonthlyMinimumEscalationDate = MonthlyMinimumEscalationDate,
      
        PricingMaximumMode = PricingMaximumModeValue.Value,
        PricingMaximumDemand = PricingMaximumDemand,
        PricingMaximumUsage = PricingMaximumUsage,
        MonthlyMaximumEscalationFactor = MonthlyMaximumEscalationFactor,
        MonthlyMaximumEscalationDate = MonthlyMaximumEscalationDate,
      
        IsPricingAdjustMisc = IsPricingAdjustMisc,
        IsPricingAdjustCredit = IsPricingAdjustCredit,
      
        ContractDemand = ContractDemand,
        DemandCredit = DemandCredit,
        DemandCreditTouPeriod = DemandCreditTouPeriod,
      
        BillCutoffDay = BillCutoffDay,
        BillCutoffDayStart = BillCutoffDayStart,
        BillCutoffManual = BillCutoffManual,
      
        Status = this.Status,
      };

      return meter;
    }

    public override Type GetMappedType()
    {
      return typeof (Meter);
    }

    public override string GetDefaultName()
    {
      return "New Meter";
    }

    public override ProjectTreeItem CreateAndSaveNewDomainObject(long parentEntityId)
    {
      // Creation and saving are handed to the data editor with the parent id; the record is not
      // filled from the result here.
      return Application.DataEditor.CreateAndSaveMeter(parentEntityId);
    }
  }
}

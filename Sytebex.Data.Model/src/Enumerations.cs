/*
 * Fixed integer codes for reports, scenarios, time-of-use periods, tuning charts, units and
 * utilities, held in enums with no logic of their own. Many members carry a DataAnnotations
 * Display attribute whose Name is a key on the aliased Strings class, so a caller that asks the
 * attribute for its name gets a localized label, while members without the attribute have only
 * their identifier. Most members have explicit numbers, so their order in the source does not set
 * their value; the tuning enums and UnitSystem rely at least partly on implicit numbering instead.
 * System is imported for the Flags attribute on Status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Resources = Sytebex.UI.Infrastructure.Resources.Strings;

namespace Sytebex.Data.Model
{
    /// <summary>
    /// Values run without a gap from 1 to 165, so 0, the default of an uninitialised field, matches
    /// no member and Enum.IsDefined returns false for it. Many words recur in ScenarioType with
    /// other numbers: Actual, SimActual, Baseline and Target are 1 to 4 in both, and
    /// BaselineMinusActual and BaselineMinusSimActual are 7 and 8 in both, but Target2 is 40 here
    /// and 23 there, so casting one enum to the other through the integer keeps the same name only
    /// for those six.
    /// </summary>
    public enum ReportScenarioType
    {
        /// <summary>
        /// Name is not the shown text but the name of a static string property on the aliased
        /// Strings class; DisplayAttribute.GetName reads that property and throws
        /// InvalidOperationException if no public static string property of that name exists, so a
        /// changed key needs the same change in the resource class. Keys here are
        /// ReportScenarioType_ plus the member name, but renaming a member alone leaves its label
        /// unchanged.
        /// </summary>
        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_Actual" )]
        Actual = 1,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_SimActual" )]
        SimActual = 2,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_Baseline" )]
        Baseline = 3,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_Target" )]
        Target = 4,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_PreRetrofit" )]
        PreRetrofit = 5,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_PostRetrofit" )]
        PostRetrofit = 6,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineMinusActual" )]
        BaselineMinusActual = 7,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineMinusSimActual" )]
        BaselineMinusSimActual = 8,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineMinusTarget" )]
        BaselineMinusTarget = 9,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_SimActualMinusActual" )]
        SimActualMinusActual = 10,

        /// <summary>
        /// From 11 on, a member names a set of scenarios rather than one; the enum holds no link
        /// from such a member to the single scenarios in its name.
        /// </summary>
        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_ActualSimActualBaselineTarget" )]
        ActualSimActualBaselineTarget = 11,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_ActualBaseline" )]
        ActualBaseline = 12,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineTarget" )]
        BaselineTarget = 13,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineSlashActual" )]
        BaselineSlashActual = 14,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineSlashActualSlashSimActual" )]
        BaselineSlashActualSlashSimActual = 15,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineSlashActualSlashSimActualSlashTarget" )]
        BaselineSlashActualSlashSimActualSlashTarget = 16,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineSlashSimActual" )]
        BaselineSlashSimActual = 17,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineSlashTarget" )]
        BaselineSlashTarget = 18,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineSlashTargetSlashActual" )]
        BaselineSlashTargetSlashActual = 19,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_BaselineSlashTargetSlashSimActual" )]
        BaselineSlashTargetSlashSimActual = 20,

        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_SimActualSlashActual" )]
        SimActualSlashActual = 21,

        /// <summary>
        /// 22 to 32 repeat the Baseline members 3, 7, 8, 9 and 14 to 20 with PrelimBaseline in
        /// place of Baseline; a new combination takes the next number after 165, since every number
        /// up to 165 is already taken.
        /// </summary>
        [Display( ResourceType = typeof( Resources ), Name = "ReportScenarioType_PrelimBaseline" )]
        PrelimBaseline = 22,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineMinusActual")]
        PrelimBaselineMinusActual = 23,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineMinusSimActual")]
        PrelimBaselineMinusSimActual = 24,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineMinusTarget")]
        PrelimBaselineMinusTarget = 25,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashActual")]
        PrelimBaselineSlashActual = 26,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashActualSlashSimActual")]
        PrelimBaselineSlashActualSlashSimActual = 27,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashActualSlashSimActualSlashTarget")]
        PrelimBaselineSlashActualSlashSimActualSlashTarget = 28,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashSimActual")]
        PrelimBaselineSlashSimActual = 29,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashTarget")]
        PrelimBaselineSlashTarget = 30,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashTargetSlashActual")]
        PrelimBaselineSlashTargetSlashActual = 31,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashTargetSlashSimActual")]
        PrelimBaselineSlashTargetSlashSimActual = 32,

        /// <summary>
        /// 33 to 39 add Year1Baseline and its pairings with Actual and SimActual, as differences
        /// (34, 35) and as slash sets (36 to 39).
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_Year1Baseline")]
        Year1Baseline = 33,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_ActualMinusYear1Baseline")]
        ActualMinusYear1Baseline = 34,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_SimActualMinusYear1Baseline")]
        SimActualMinusYear1Baseline = 35,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_ActualSlashYear1Baseline")]
        ActualSlashYear1Baseline = 36,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_SimActualSlashYear1Baseline")]
        SimActualSlashYear1Baseline = 37,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineSlashYear1BaselineSlashActual")]
        BaselineSlashYear1BaselineSlashActual = 38,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineSlashYear1BaselineSlashSimActual")]
        BaselineSlashYear1BaselineSlashSimActual = 39,

        /// <summary>
        /// 40 to 52 repeat Target members with Target2: 40 mirrors 4, 41 mirrors 9, 42 mirrors 11,
        /// 43 mirrors 13, 44 mirrors 16, 45 to 47 mirror 18 to 20, and 48 to 52 mirror 25, 28, 30,
        /// 31 and 32.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_Target2")]
        Target2 = 40,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineMinusTarget2")]
        BaselineMinusTarget2 = 41,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_ActualSimActualBaselineTarget2")]
        ActualSimActualBaselineTarget2 = 42,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineTarget2")]
        BaselineTarget2 = 43,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineSlashActualSlashSimActualSlashTarget2")]
        BaselineSlashActualSlashSimActualSlashTarget2 = 44,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineSlashTarget2")]
        BaselineSlashTarget2 = 45,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineSlashTarget2SlashActual")]
        BaselineSlashTarget2SlashActual = 46,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_BaselineSlashTarget2SlashSimActual")]
        BaselineSlashTarget2SlashSimActual = 47,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineMinusTarget2")]
        PrelimBaselineMinusTarget2 = 48,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashActualSlashSimActualSlashTarget2")]
        PrelimBaselineSlashActualSlashSimActualSlashTarget2 = 49,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashTarget2")]
        PrelimBaselineSlashTarget2 = 50,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashTarget2SlashActual")]
        PrelimBaselineSlashTarget2SlashActual = 51,

        [Display(ResourceType = typeof(Resources), Name = "ReportScenarioType_PrelimBaselineSlashTarget2SlashSimActual")]
        PrelimBaselineSlashTarget2SlashSimActual = 52,

        /// <summary>
        /// The time across scenarios report's differences and recent-period comparisons. They have
        /// no Display attribute, so their name is their label.
        /// </summary>
        Difference = 53,
        /// <summary>
        /// Many names here come in pairs that differ only by a Reverse suffix, and many also have a
        /// twin ending in pf, such as 53 and 57. Partners are not at a fixed distance: Difference
        /// 53 and DifferenceReverse 54 are adjacent, but DifferenceRecentPeriodAndPrelimBaseline is
        /// 73 and its Reverse is 88, so a partner cannot be found by adding 1 and has to be named.
        /// </summary>
        DifferenceReverse = 54,
        DifferenceTarget = 55,
        DifferenceTarget2 = 56,
        Differencepf = 57,
        DifferencepfReverse = 58,
        DifferenceTargetpf = 59,
        DifferenceTarget2pf = 60,
        DifferenceBaselinePrelimBaseline = 61,
        DifferenceBaselinePrelimBaselinepf = 62,
        DifferenceBaselinePrelimBaselineReverse = 63,
        /// <summary>
        /// 64 to 69 are RecentPeriod forms, and 70 to 90 combine a recent period with a scenario,
        /// target, Target2 or baseline, again in plain, pf and Reverse forms.
        /// </summary>
        RecentPeriod = 64,
        RecentPeriodReverse = 65,
        RecentPeriodpf = 66,
        RecentPeriodpfReverse = 67,
        RecentPeriodTarget2 = 68,
        RecentPeriodTarget2pf = 69,
        DifferenceRecentPeriodAndScenario = 70,
        DifferenceRecentPeriodAndScenarioReverse = 71,
        DifferenceRecentPeriodAndTarget = 72,
        DifferenceRecentPeriodAndPrelimBaseline = 73,
        DifferenceBlAndRPandRP = 74,
        DifferenceBlAndRPandRPReverse = 75,
        DifferenceRecentPeriodAndTarget2 = 76,
        DifferenceTargetAndRPandRP = 77,
        DifferenceTargetAndRPandRPReverse = 78,
        DifferenceRecentPeriodAndScenariopf = 79,
        DifferenceRecentPeriodAndScenariopfReverse = 80,
        DifferenceRecentPeriodAndTargetpf = 81,
        DifferenceBlAndRPandRPpf = 82,
        DifferenceBlAndRPandRPpfReverse = 83,
        DifferenceRecentPeriodAndPrelimBaselinepf = 84,
        DifferenceRecentPeriodAndTarget2pf = 85,
        DifferenceTargetAndRPandRPpf = 86,
        DifferenceTargetAndRPandRPpfReverse = 87,
        DifferenceRecentPeriodAndPrelimBaselineReverse = 88,
        DifferenceTarget2AndRPandRP = 89,
        DifferenceTarget2AndRPandRPReverse = 90,

        /// <summary>
        /// The scenario choices that 012's report parameters offer (time across years, items, fuel
        /// types and scenarios, benchmark, scenario block). They have no Display attribute, so their
        /// name is their label.
        /// </summary>
        CurrentFY = 91,
        Year = 92,
        Targets1and2 = 93,
        ReportYears = 94,
        ModeledScenarios = 95,
        FullCapital = 96,
        LessCapital = 97,
        CapitalOnly = 98,
        TargetsScenarios = 99,
        PortfolioScenarios = 100,
        First5ProjectYears = 101,
        ByTarget = 102,
        Plan2030 = 103,
        PriorFiscalYear = 104,
        Year1Consumption = 105,
        ModeledAlternative = 106,
        PreviousYear = 107,
        CurrentFYPreviousYear = 108,
        CurrentFYPriorFY = 109,
        PriorFYPreviousYear = 110,
        Target2CurrentFY = 111,
        PoliciesTarget2LastFY = 112,
        Target1PriorFY = 113,
        Target2PriorFY = 114,
        CurrentFYConsumption = 115,
        ModeledNormalized = 116,
        LeaseTargetBudgetNormalized = 117,
        LeaseTargetBudget = 118,
        LeaseTargetBudgetModeled = 119,
        MonthlyTargetPreviewNormalized = 120,
        LeaseTargetBudgetModeledNormalized = 121,
        CurrentFiscalYearLease = 122,
        CurrentFiscalYearLeaseNormalized = 123,
        ModeledMonthlyTargetPreviewMap = 124,
        ModeledMonthlyTargetPreview = 125,
        ModeledMonthlyTargetPreviewNormalizedMap = 126,
        ModeledMonthlyTargetPreviewNormalized = 127,
        MonthlyModeledVsActualNormalizedMap = 128,
        MonthlyTargetPreview = 129,
        ActualMap = 130,
        ActualNormalizedMap = 131,
        MonthlyTargetPreviewMap = 132,
        ModeledMap = 133,
        MonthlyTargetPreviewNormalizedMap = 134,
        MonthlyModeledVsActual = 135,
        MonthlyModeledVsActualNormalized = 136,
        ModeledNormalizedMap = 137,
        Target1TargetBudgetModeledNormalized = 138,
        Target2ModeledMonthlyTargetPreview = 139,
        Target2ModeledMonthlyTargetPreviewNormalized = 140,
        Target1ModeledVsActualNormalizedMap = 141,
        Target1ModeledMonthlyTargetPreview = 142,
        Target2ModeledMonthlyTargetPreviewMap = 143,
        Target2ModeledMonthlyTargetPreviewNormalizedMap = 144,
        Target1ModeledVsActual = 145,
        Target1ModeledVsActualNormalized = 146,
        CurrentFiscalYearYear1 = 147,
        CurrentFiscalYearYear1Normalized = 148,
        CurrentFiscalYearYear1Map = 149,
        CurrentFiscalYearYear1NormalizedMap = 150,
        ModeledYear1NormalizedMap = 151,
        ActualYear1UsefulLifeRates = 152,
        ModeledYear1UsefulLifeRates = 153,
        EndUseEnergy = 154,
        EndUseEnergyEquipment = 155,
        NormalizedToModeledInstallYear = 156,
        ModeledMinimumLifeBaselineRates = 157,
        ModeledMinimumLifeBaselineRatesYear1UsefulLifeRates = 158,
        NormalizedToModeledMinimumLifeBaselineRatesInstallYear = 159,
        NormalizedToModeledInstallYearTarget1 = 160,
        NormalizedToModeledMinimumLifeBaselinesRatesTarget1 = 161,
        ModeledMinimumYear1 = 162,
        ModeledEquipmentOnlyYear1 = 163,
        LightingPostYear1BreakdownModeled = 164,
        /// <summary>
        /// PreviousYearPlus holds the highest value, 165. The compiler accepts two members with the
        /// same number, so a new member given a number already in use still compiles, but the two
        /// names become one value and ToString returns only one of them.
        /// </summary>
        PreviousYearPlus = 165,
    }

    /// <summary>
    /// Starts at 0, so an unset ReportType reads as LibraryReport.
    /// </summary>
    public enum ReportType
    {
        LibraryReport = 0,
        SavedReport = 1,
        GroupReport = 2,
    }

    /// <summary>
    /// Cost is 0, so an unset ReportUnitType reads as Cost rather than as no choice.
    /// </summary>
    public enum ReportUnitType
    {
        Cost = 0,
        Quantity = 1,
    }

    /// <summary>
    /// NoVariable is 2, not 0, so an unset ReportVariableOption equals SquareUnits rather than
    /// NoVariable.
    /// </summary>
    public enum ReportVariableOption
    {
        SquareUnits = 0,
        NumberOfDays = 1,
        NoVariable = 2,
    }

    /// <summary>
    /// Numbered 1 to 32 with no gaps, so 0 matches no member. 1 to 27 carry Display keys of the
    /// form ScenarioType_ plus the member name, and 28 to 32 carry none.
    /// </summary>
    public enum ScenarioType
    {
        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Actual" )]
        Actual = 1,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_SimActual" )]
        SimActual = 2,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Baseline" )]
        Baseline = 3,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Target" )]
        Target = 4,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_PostRetrofitActual" )]
        PostRetrofitActual = 5,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_PostRetrofitBaseline" )]
        PostRetrofitBaseline = 6,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_BaselineMinusActual" )]
        BaselineMinusActual = 7,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_BaselineMinusSimActual" )]
        BaselineMinusSimActual = 8,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_TargetMinusActual" )]
        TargetMinusActual = 9,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_TargetMinusSimActual" )]
        TargetMinusSimActual = 10,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_ActualMinusSimActual" )]
        ActualMinusSimActual = 11,

        /// <summary>
        /// PreliminaryBaseline is 12 here, while the report member
        /// ReportScenarioType.PrelimBaseline is 22 and spelled differently.
        /// </summary>
        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_PreliminaryBaseline" )]
        PreliminaryBaseline = 12,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_BaselineMinusTarget" )]
        BaselineMinusTarget = 13,

        [Display(ResourceType = typeof(Resources), Name = "ScenarioType_Fitline")]
        Fitline = 14,

        [Display(ResourceType = typeof(Resources), Name = "ScenarioType_PostRetrofitFitline")]
        PostRetrofitFitline = 15,

        [Display(ResourceType = typeof(Resources), Name = "ScenarioType_PrelimBaselineMinusActual")]
        PrelimBaselineMinusActual = 16,

        [Display(ResourceType = typeof(Resources), Name = "ScenarioType_PrelimBaselineMinusSimActual")]
        PrelimBaselineMinusSimActual = 17,

        [Display(ResourceType = typeof(Resources), Name = "ScenarioType_PrelimBaselineMinusTarget")]
        PrelimBaselineMinusTarget = 18,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Year1Fitline" )]
        Year1Fitline = 19,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Year1Baseline" )]
        Year1Baseline = 20,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_ActualMinusYear1Baseline" )]
        ActualMinusYear1Baseline = 21,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_SimActualMinusYear1Baseline" )]
        SimActualMinusYear1Baseline = 22,

        /// <summary>
        /// 23 to 27 are the Target2 forms of Target 4 and of the differences 9, 10, 13 and 18.
        /// </summary>
        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Target2" )]
        Target2 = 23,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Target2MinusActual" )]
        Target2MinusActual = 24,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_Target2MinusSimActual" )]
        Target2MinusSimActual = 25,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_BaselineMinusTarget2" )]
        BaselineMinusTarget2 = 26,

        [Display( ResourceType = typeof( Resources ), Name = "ScenarioType_PrelimBaselineMinusTarget2" )]
        PrelimBaselineMinusTarget2 = 27,

        /// <summary>
        /// Both, Excel and UserDefined ask the bill queries of 002 to read the second ("2") columns;
        /// the query then reads its rows as Actual, Baseline or Calculated. Data fills the second place
        /// when a report asks for one scenario only.
        /// </summary>
        Both = 28,
        Excel = 29,
        UserDefined = 30,
        /// <summary>
        /// ScenarioType.Calculated (31) and Status.Calculated (0x1) share only a name, so each has
        /// to be qualified with its type.
        /// </summary>
        Calculated = 31,
        Data = 32,
    }

    /// <summary>
    /// Alphabetically is 0 and so the default. ReportSortOrder in Sytebex.Data.Model.Enums is a
    /// separate type whose 0 member is Alphabetical, so the two do not convert by name.
    /// </summary>
    public enum SortType
    {
        Alphabetically = 0,
        InOrderCreated = 1,
    }

    /// <summary>
    /// Each member is its own bit, so values combine with | and are tested with &amp;: Calculated |
    /// Tuned is 0x3, and ToString on it gives "Calculated, Tuned". The next free bit is 0x40; a new
    /// member that is not a power of two would overlap bits already in use.
    /// </summary>
    [Flags]
    public enum Status
    {
        /// <summary>
        /// Unknown, 0, means no bit is set. HasFlag(Status.Unknown) is true for every value,
        /// because x &amp; 0 is 0, so a check for Unknown needs == instead.
        /// </summary>
        Unknown = 0x0,
        Calculated = 0x1,
        Tuned = 0x2,
        BillMatch = 0x4,
        New = 0x8,
        /// <summary>
        /// A bit can sit beside any other: Inactive | Calculated is 0x11, or 17, and the type
        /// itself allows any mix, such as New together with Outdated.
        /// </summary>
        Inactive = 0x10,
        /// <summary>
        /// Its calculation waits to be run again, so the item's results are out of date.
        /// </summary>
        Outdated = 0x20,
    }

    /// <summary>
    /// Starts at 1, so 0 matches no period. Keys here shorten the member names, as OnPeak uses
    /// TouPeriod_OnPk and SumMax uses TouPeriod_SumTou, so a key cannot be built from the member
    /// name.
    /// </summary>
    public enum TouPeriod
    {
        [Display( ResourceType = typeof( Resources ), Name = "TouPeriod_OnPk" )]
        OnPeak = 1,

        [Display( ResourceType = typeof( Resources ), Name = "TouPeriod_OffPk" )]
        OffPeak = 2,

        [Display( ResourceType = typeof( Resources ), Name = "TouPeriod_PartPk" )]
        PartPeak = 3,

        [Display( ResourceType = typeof( Resources ), Name = "TouPeriod_SupOffPk" )]
        SuperOffPeak = 4,

        [Display( ResourceType = typeof( Resources ), Name = "TouPeriod_SupOnPk" )]
        SuperOnPeak = 5,

        /// <summary>
        /// SumMax comes after the separate periods, so a loop over the separate periods must leave
        /// it out or it is counted twice.
        /// </summary>
        [Display( ResourceType = typeof( Resources ), Name = "TouPeriod_SumTou" )]
        SumMax = 6,
    }

    /// <summary>
    /// Numbers 6 and 7 are unused: BilledDemand is 5 and VariableCharge jumps to 8, so a loop from
    /// 1 to 9 meets two undefined values, and 0 matches no member either.
    /// </summary>
    public enum TouType
    {
        [Display( ResourceType = typeof( Resources ), Name = "TouType_Consumption" )]
        Consumption = 1,

        [Display( ResourceType = typeof( Resources ), Name = "TouType_Demand" )]
        Demand = 2,

        [Display( ResourceType = typeof( Resources ), Name = "TouType_Supply" )]
        Supply = 3,

        [Display( ResourceType = typeof( Resources ), Name = "TouType_PF" )]
        PF = 4,

        [Display( ResourceType = typeof( Resources ), Name = "TouType_BilledDemand" )]
        BilledDemand = 5,

        [Display( ResourceType = typeof( Resources ), Name = "TouType_VariableCharge" )]
        VariableCharge = 8,

        [Display( ResourceType = typeof( Resources ), Name = "TouType_Cost" )]
        Cost = 9,
    }

    /// <summary>
    /// No explicit numbers: Time is 0 and Variable is 4, and inserting a member shifts every later
    /// value.
    /// </summary>
    public enum TuningChartKind
    {
        Time,
        HeatingDD,
        CoolingDD,
        OutdoorTemp,
        Variable
    }

    /// <summary>
    /// Implicit values 0 to 3 with Baseload first; inserting a member shifts the later ones.
    /// </summary>
    public enum TuningEquationMemberKind
    {
        Baseload,
        Heating,
        Cooling,
        Variable
    }

    /// <summary>
    /// Actual is pinned to 0 and the rest count up from it, so SeeHigh is 7 and Target2 is 11;
    /// inserting a member before Target2 changes its integer. Names do not line up by number across
    /// enums: PreRetrofit is 5 here but 0 in TuningType, and Target2 is 11 here but 23 in
    /// ScenarioType.
    /// </summary>
    public enum TuningSeriesKind
    {
        Actual = 0,
        Baseline,
        Fitline,
        SimActual,
        Target,
        PreRetrofit,
        PostRetrofit,
        SeeHigh,
        SeeLow,
        PrelimBase,
        Year1Base,
        Target2,
    }

    /// <summary>
    /// Implicit numbering gives PreRetrofit 0, PostRetrofit 1 and Year1Baseline 2, so PreRetrofit
    /// is the default.
    /// </summary>
    public enum TuningType
    {
        PreRetrofit = 0,
        PostRetrofit,
        Year1Baseline,
    }

    /// <summary>
    /// Ip is 0 and thus the default, and Si takes 1 implicitly.
    /// </summary>
    public enum UnitSystem
    {
        Ip = 0,
        Si
    }

    /// <summary>
    /// 9 and 10 are unused: DegreeDays is 8 and WasteConsumption is 11, so (UnitType)9 is an
    /// undefined value whose ToString gives "9". 0 matches no member either.
    /// </summary>
    public enum UnitType
    {
        Area = 1,

        Volume = 2,

        Energy = 3,

        Power = 4,

        WaterConsumption = 5,

        WaterDemand = 6,

        Temperature = 7,

        DegreeDays = 8,

        WasteConsumption = 11, 

        WasteDemand = 12
    }

    /// <summary>
    /// Numbered 1 to 3 with no 0 member, so default(UtilityBaseType) is undefined.
    /// </summary>
    public enum UtilityBaseType
    {
        Energy = 1,
        Water = 2,
        Waste = 3,
    }

    /// <summary>
    /// Unspecified is 0, so an unset UtilityType reads as Unspecified. The other codes are sparse
    /// (1 to 4, then 11, 18, 22 and so on up to 65), so they cannot be walked by counting;
    /// Enum.GetValues returns only the defined ones, in ascending order. Each key is UtilityType_
    /// plus the member name.
    /// </summary>
    public enum UtilityType
    {
        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Unspecified" )]
        Unspecified = 0,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Electricity" )]
        Electricity = 1,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_NaturalGas" )]
        NaturalGas = 2,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Propane" )]
        Propane = 3,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Electricity3Phase" )]
        Electricity3Phase = 4,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_FuelOil" )]
        FuelOil = 11,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Diesel" )]
        Diesel = 18,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Wood" )]
        Wood = 22,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_SolidFuel" )]
        SolidFuel = 24,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Gasoline" )]
        Gasoline = 25,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_NaturalGasVol" )]
        NaturalGasVol = 31,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_NaturalGasLgVol" )]
        NaturalGasLgVol = 32,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Steam" )]
        Steam = 43,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_ChilledWater" )]
        ChilledWater = 46,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Sewer" )]
        Sewer = 47,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Water" )]
        Water = 48,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Garbage" )]
        Garbage = 61,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Biomass" )]
        Biomass = 62,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Compost" )]
        Compost = 63,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_Recycling" )]
        Recycling = 64,

        [Display( ResourceType = typeof( Resources ), Name = "UtilityType_FoodWaste" )]
        FoodWaste = 65
    }

    /// <summary>
    /// Starts at 0, so an unset VariableChargeType reads as Consumption, and Static, at 3, is the
    /// last member.
    /// </summary>
    public enum VariableChargeType
    {
        [Display( ResourceType = typeof( Resources ), Name = "VariableChargeType_Consumption" )]
        Consumption = 0,

        [Display( ResourceType = typeof( Resources ), Name = "VariableChargeType_Demand" )]
        Demand = 1,

        [Display( ResourceType = typeof( Resources ), Name = "VariableChargeType_BilledDemand" )]
        BilledDemand = 2,

        [Display( ResourceType = typeof( Resources ), Name = "VariableChargeType_Static" )]
        Static = 3,
    }
}

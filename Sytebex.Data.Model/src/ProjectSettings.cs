/*
 * Holds per-project settings: units on the Db side plus a fingerprint, locally chosen units,
 * currency and display formats, normalization and calculation choices, tuning preferences,
 * register opening positions, six report header and footer slots, a watermark and multiple-target
 * options. It has no constructor, so a new instance starts with null references and strings, zero
 * numbers and false flags until each value is assigned. Each Db unit property has a local
 * counterpart for the same unit kind.
 */
namespace Sytebex.Data.Model
{
    public class ProjectSettings : EqualableRecord<ProjectSettings>, IDataObject
    {
        // Used as a foreign key.
        public virtual Project Project { get; set; }

        // Target fields
        public virtual string DbFingerprint { get; set; }
        /// <summary>
        /// The Db unit properties mirror the local ones one for one, so each unit kind has two
        /// independent values; nothing in this class converts or syncs between them, and
        /// DbFingerprint has no local counterpart.
        /// </summary>
        public virtual UnitSystem DbUnitSystem { get; set; }
        public virtual Unit DbEnergyConsumptionUnit { get; set; }
        public virtual Unit DbEnergyDemandUnit { get; set; }
        public virtual Unit DbWaterConsumptionUnit { get; set; }
        public virtual Unit DbWaterDemandUnit { get; set; }
        public virtual Unit DbWasteConsumptionUnit { get; set; }
        public virtual Unit DbWasteDemandUnit { get; set; }
        public virtual Unit DbAreaUnit { get; set; }
        public virtual Unit DbTemperatureUnit { get; set; }

        // Local Fields
        public virtual UnitSystem UnitSystem { get; set; }
        public virtual Unit EnergyConsumptionUnit { get; set; }
        public virtual Unit EnergyDemandUnit { get; set; }
        public virtual Unit WaterConsumptionUnit { get; set; }
        public virtual Unit WaterDemandUnit { get; set; }
        public virtual Unit WasteConsumptionUnit { get; set; }
        public virtual Unit WasteDemandUnit { get; set; }
        public virtual Unit AreaUnit { get; set; }
        public virtual Unit TemperatureUnit { get; set; }
        /// <summary>
        /// Currency is described by four separate strings; nothing here checks that the code, name,
        /// symbol and display format agree.
        /// </summary>
        public virtual  string CurrencyCode { get; set; }
        public virtual  string CurrencyName { get; set; }
        public virtual  string CurrencySymbol { get; set; }
        public virtual  string CurrencyDisplayFormat { get; set; }

        /// <summary>
        /// Display formats are stored as plain strings without validation, so an empty or malformed
        /// value is handed unchanged to whatever reads it.
        /// </summary>
        public virtual  string PercentDisplayFormat { get; set; }
        public virtual  string DefaultDisplayFormat { get; set; }
        public virtual  string DateDisplayFormat { get; set; }
        public virtual  string MonthDisplayFormat { get; set; }

        /// <summary>
        /// StartingMonth is a plain int with no range check in this class, so any value, including
        /// zero or a negative number, can be stored.
        /// </summary>
        public virtual int StartingMonth { get; set; }
        public virtual NormalizationMethod NormalizationMethod { get; set; }
        public virtual CalculationMode CalculationMode { get; set; }

        public virtual string TuningEquationMemberFormat { get; set; }
        /// <summary>
        /// Most tuning thresholds are paired with a Selected flag; TuningPrefCvrmse and
        /// TuningPrefCvrmseDemand share the single TuningPrefCvrmseSelected flag.
        /// </summary>
        public virtual float TuningPrefR2 { get; set; }
        public virtual bool TuningPrefR2Selected { get; set; }
        public virtual float TuningPrefCvrmse { get; set; }
        public virtual float TuningPrefCvrmseDemand { get; set; }
        public virtual bool TuningPrefCvrmseSelected { get; set; }
        public virtual float TuningPrefMeanBias { get; set; }
        public virtual bool TuningPrefMeanBiasSelected { get; set; }
        /// <summary>
        /// TuningPrefBaseLoadDiff is a short, unlike the float thresholds around it, so it holds
        /// only whole numbers from -32768 to 32767.
        /// </summary>
        public virtual short TuningPrefBaseLoadDiff { get; set; }
        public virtual bool TuningPrefBaseLoadDiffSelected { get; set; }
        public virtual bool TuningPrefPercenDeselected { get; set; }
        /// <summary>
        /// The five multipliers A through E are independent floats; no relation between them is
        /// enforced here.
        /// </summary>
        public virtual  float TuningPrefMultA { get; set; }
        public virtual  float TuningPrefMultB { get; set; }
        public virtual  float TuningPrefMultC { get; set; }
        public virtual  float TuningPrefMultD { get; set; }
        public virtual  float TuningPrefMultE { get; set; }
        public virtual  bool TuningPrefZeroNMBE { get; set; }
        public virtual  bool TuningMaxDeltaTDemand { get; set; }
        public virtual  bool TuningViewDisplayGraphicMarks { get; set; }
        public virtual bool TreeViewDisplayGraphicMarks { get; set; }
        public virtual  BaselineMethod BaselineMethod { get; set; }

        /// <summary>
        /// Diagnostics options are kept as one opaque string whose format is left to the code that
        /// reads it.
        /// </summary>
        public virtual  string DiagnosticsOptions { get; set; }

        public virtual bool ShowPeriodStartDates { get; set; }

        /// <summary>
        /// Bill and weather registers each keep their own opening position.
        /// </summary>
        public virtual OpeningPosition BillRegisterOpeningPosition { get; set; }
        public virtual OpeningPosition WeatherRegisterOpeningPosition { get; set; }

        public virtual SortType ModificationMeasuresSortType { get; set; }
        public virtual bool ReportingMonthReadOnly { get; set; }

        /// <summary>
        /// Each of the six slots (left, middle and right, for both header and footer) repeats the
        /// same seven properties: active flag, content type, page-number format, date format, text,
        /// font and image. A new slot setting must therefore be added six times.
        /// </summary>
        public virtual bool ReportPageHeaderLeftActive { get; set; }
        public virtual ReportPageHeaderFooterType ReportPageHeaderLeftType { get; set; }
        public virtual int ReportPageHeaderLeftPNumberFormat { get; set; }
        public virtual int ReportPageHeaderLeftDateFormat { get; set; }
        public virtual string ReportPageHeaderLeftText { get; set; }
        public virtual string ReportPageHeaderLeftFont { get; set; }
        /// <summary>
        /// Images are stored as raw byte arrays and are null when unset; this class does not check
        /// their format or size.
        /// </summary>
        public virtual  byte[]  ReportPageHeaderLeftImage { get; set; }

        public virtual  bool ReportPageHeaderMiddleActive { get; set; }
        public virtual ReportPageHeaderFooterType ReportPageHeaderMiddleType { get; set; }
        public virtual int ReportPageHeaderMiddlePNumberFormat { get; set; }
        public virtual int ReportPageHeaderMiddleDateFormat { get; set; }
        public virtual string ReportPageHeaderMiddleText { get; set; }
        public virtual string ReportPageHeaderMiddleFont { get; set; }
        public virtual byte[]  ReportPageHeaderMiddleImage { get; set; }

        public virtual  bool ReportPageHeaderRightActive { get; set; }
        public virtual ReportPageHeaderFooterType ReportPageHeaderRightType { get; set; }
        public virtual int ReportPageHeaderRightPNumberFormat { get; set; }
        public virtual int ReportPageHeaderRightDateFormat { get; set; }
        public virtual string ReportPageHeaderRightText { get; set; }
        public virtual string ReportPageHeaderRightFont { get; set; }
        public virtual byte[]  ReportPageHeaderRightImage { get; set; }

        public virtual  bool ReportPageFooterLeftActive { get; set; }
        public virtual ReportPageHeaderFooterType ReportPageFooterLeftType { get; set; }
        public virtual int ReportPageFooterLeftPNumberFormat { get; set; }
        public virtual int ReportPageFooterLeftDateFormat { get; set; }
        public virtual string ReportPageFooterLeftText { get; set; }
        public virtual string ReportPageFooterLeftFont { get; set; }
        public virtual byte[]  ReportPageFooterLeftImage { get; set; }

        public virtual  bool ReportPageFooterMiddleActive { get; set; }
        public virtual ReportPageHeaderFooterType ReportPageFooterMiddleType { get; set; }
        public virtual int ReportPageFooterMiddlePNumberFormat { get; set; }
        public virtual int ReportPageFooterMiddleDateFormat { get; set; }
        public virtual string ReportPageFooterMiddleText { get; set; }
        public virtual string ReportPageFooterMiddleFont { get; set; }
        public virtual byte[]  ReportPageFooterMiddleImage { get; set; }

        public virtual  bool ReportPageFooterRightActive { get; set; }
        public virtual ReportPageHeaderFooterType ReportPageFooterRightType { get; set; }
        public virtual int ReportPageFooterRightPNumberFormat { get; set; }
        public virtual int ReportPageFooterRightDateFormat { get; set; }
        public virtual string ReportPageFooterRightText { get; set; }
        public virtual string ReportPageFooterRightFont { get; set; }
        public virtual byte[]  ReportPageFooterRightImage { get; set; }

        /// <summary>
        /// The watermark is also raw bytes, with no format enforced here.
        /// </summary>
        public virtual byte[] ReportWatermarkStorage { get; set; }

        public virtual bool IsImportedFromMetrix { get; set; }

        public virtual bool IsLastModifyActive { get; set; }


        /*
         Multiple Targets Project Settings and Defaults:
         */
        public virtual bool IsMultipleTargetsEnabled { get; set; }

        /// <summary>
        /// Only two targets are modeled: two names and a single default multiplier for the second
        /// target.
        /// </summary>
        public virtual string Target1Name { get; set; }
        public virtual string Target2Name { get; set; }

        public virtual double Target2DefaultMultiplier { get; set; }

        /// <summary>
        /// Fixed tag returning DataObjectType.ProjectSettings for every instance.
        /// </summary>
        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.ProjectSettings; }
        }
    }
}

using Sytebex.Data.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.Model
{
  /// <summary>
  /// This adapter does it required by designer. In particular reason
  /// that BillItem.Translator was dividing usages by multiplyer
  /// that is not wanted in scope of task I'm working on now.
  /// </summary>
  public class BillItemAdapter : IBillItem
  {
    /// <summary>
    /// Copies the record into a new adapter, then zeroes usage and cost for every period the
    /// meter's TOU type lacks. A null view model leaves all values as copied.
    /// </summary>
    public static BillItemAdapter CreateFrom(BillItemRecord record, MeterTouTypeRecordViewModel meterTouTypeRecordViewModel)
    {
      BillItemAdapter result = new BillItemAdapter
      {
        TouType = record.TOUType,
        OnPeakUsage = record.OnPeakUsage.FromNullableToDouble(),
        OnPeakCost = record.OnPeakCost.FromNullableToDecimal(),
        OffPeakUsage = record.OffPeakUsage.FromNullableToDouble(),
        OffPeakCost = record.OffPeakCost.FromNullableToDecimal(),
        PartPeakUsage = record.PartPeakUsage.FromNullableToDouble(),
        PartPeakCost = record.PartPeakCost.FromNullableToDecimal(),
        SuperOffPeakUsage = record.SuperOffPeakUsage.FromNullableToDouble(),
        SuperOffPeakCost = record.SuperOffPeakCost.FromNullableToDecimal(),
        SuperOnPeakUsage = record.SuperOnPeakUsage.FromNullableToDouble(),
        SuperOnPeakCost = record.SuperOnPeakCost.FromNullableToDecimal(),
        RecalculationRequired = record.RecalculationRequired,

        // Sum Usage and Cost should not be asigned here since we should not recalculate 
        // usage/degreesay data until importer set IBillItem.RecalculationRequired equal false.
        // If SumUsage and SumCost are null there is no difference in their null-value or dafault(double) and dafault(decimal).
        SumMaxUsage = record.SumMaxUsage,
        SumMaxCost = record.SumMaxCost,

        // This one used for update totalCost in UI in case if there is no usage and degreeDay value for multiplying
        TotalCost = record.TotalCost
      };

      if (meterTouTypeRecordViewModel != null)
      {
        var meterTouType = meterTouTypeRecordViewModel.MeterTOUTypeRecord;

        // Values stored for a period this meter type does not have are not carried into the item.
        if (!meterTouType.HasOnPeak)
        {
          result.OnPeakUsage = 0;
          result.OnPeakCost = 0;
        }

        if (!meterTouType.HasOffPeak)
        {
          result.OffPeakUsage = 0;
          result.OffPeakCost = 0;
        }

        if (!meterTouType.HasPartPeak)
        {
          result.PartPeakUsage = 0;
          result.PartPeakCost = 0;
        }

        if (!meterTouType.HasSuperOffPeak)
        {
          result.SuperOffPeakUsage = 0;
          result.SuperOffPeakCost = 0;
        }

        if (!meterTouType.HasSuperOnPeak)
        {
          result.SuperOnPeakUsage = 0;
          result.SuperOnPeakCost = 0;
        }
      }

      return result;
    }

    /// <summary>
    /// Copies only the three calculated fields back to the record. Returns true only when at least
    /// one of them differed; the comparison is exact, with no tolerance.
    /// </summary>
    public bool ApplyCalculatedFileds(BillItemRecord record)
    {
      if ((record.SumMaxUsage == SumMaxUsage) &&
          (record.SumMaxCost == SumMaxCost) &&
          (record.TotalCost == TotalCost))
        return false;

      record.SumMaxUsage = SumMaxUsage;
      record.SumMaxCost = SumMaxCost;
      record.TotalCost = TotalCost;
      return true;
    }

    public TouType TouType { get; set; }
    public double OnPeakUsage { get; set; }
    public decimal OnPeakCost { get; set; }
    public double OffPeakUsage { get; set; }
    public decimal OffPeakCost { get; set; }
    public double PartPeakUsage { get; set; }
    public decimal PartPeakCost { get; set; }
    public double SuperOffPeakUsage { get; set; }
    public decimal SuperOffPeakCost { get; set; }
    public double SuperOnPeakUsage { get; set; }
    public decimal SuperOnPeakCost { get; set; }

    // This two are used to distribute import results into corresponding readings
    public double SumMaxUsage { get; set; }
    public decimal SumMaxCost { get; set; }

    // This one used for update totalCost in UI in case
    // if there is no usage and degreeDay value for multiplying
    // (when calculated usage/max and cost/max are undefined, but SumUsage and SumCost will have some sane values)
    public decimal TotalCost { get; set; }

    /// <summary>
    /// Virtual so a derived adapter can override it.
    /// </summary>
    public virtual bool RecalculationRequired { get; set; }
  }
}

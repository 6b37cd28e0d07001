/*
 * Maps a MeterTouType entity to an editable record and back, and remembers the display unit
 * replaced by the most recent assignment. Loading clears that remembered unit, so only changes
 * made after a load fill it. Save builds a new entity from the record and passes it to the data
 * editor.
 */
using System;
using Sytebex.Data;
using Sytebex.Data.BO;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.Model.Record
{
  public class MeterTouTypeRecord : AbstractRecord
  {
    private Unit _displayUnit;

    public Meter Meter { get; set; }
    public TouType TOUType { get; set; }
    public bool HasOnPeak { get; set; }
    public bool HasOffPeak { get; set; }
    public bool HasPartPeak { get; set; }
    public bool HasSuperOffPeak { get; set; }
    public bool HasSuperOnPeak { get; set; }
    public bool HasDetailedCost { get; set; }
    public bool HasDetailedRates { get; set; }

    public Unit DisplayUnit
    {
      get { return _displayUnit; }
      set
      {
        // Only one step back is kept: with U1 loaded, setting U2 gives OldDisplayUnit U1, and then
        // setting U3 gives U2. Assigning the same unit makes both equal.
        OldDisplayUnit = _displayUnit;
        _displayUnit = value;
      }
    }

    public Unit OldDisplayUnit { get; private set; }

    public void ApplyDomainObjectToMe(object entity)
    {
      ApplyDomainToMe(entity);
    }

    protected override void ApplyDomainToMe(object entity)
    {
      var meterTouType = (MeterTouType)entity;
      Id = meterTouType.Id;
      Meter = meterTouType.Meter;
      TOUType = meterTouType.TouType;
      HasOnPeak = meterTouType.HasOnPeak;
      HasOffPeak = meterTouType.HasOffPeak;
      HasPartPeak = meterTouType.HasPartPeak;
      HasSuperOffPeak = meterTouType.HasSuperOffPeak;
      HasSuperOnPeak = meterTouType.HasSuperOnPeak;
      HasDetailedCost = meterTouType.HasDetailedCost;
      HasDetailedRates = meterTouType.HasDetailedRates;
      DisplayUnit = meterTouType.DisplayUnit;

      // Clears the value the DisplayUnit setter just stored, so a load never counts as a unit
      // change.
      OldDisplayUnit = null;
    }

    public override object ProduceDomainFromMe()
    {

      var ret = new MeterTouType
      {
        Id = Id,
        Meter = Meter,
        TouType = TOUType,
        HasOnPeak = HasOnPeak,
        HasOffPeak = HasOffPeak,
        HasPartPeak = HasPartPeak,
        HasSuperOffPeak = HasSuperOffPeak,
        HasSuperOnPeak = HasSuperOnPeak,
        HasDetailedCost = HasDetailedCost,
        HasDetailedRates = HasDetailedRates,
        DisplayUnit = DisplayUnit
      };

      return ret;

    }

    public override Type GetMappedType()
    {
      return typeof(MeterTouType);
    }
    
    /// <summary>
    /// Returns a blank entity; the parent type, id and parameter are ignored.
    /// </summary>
    public override object GetNewDomainObject(Type parentEntityType, long parentEntityId, object parameter)
    {
      return new MeterTouType();
    }

    public void Save()
    {
      // Saves a fresh entity built from the current fields; OldDisplayUnit is left unchanged.
      Application.DataEditor.SaveEntity(ProduceDomainFromMe());
    }

    public void UpdateFromObject(MeterTouType entity)
    {
      ApplyDomainToMe(entity);
    }

   
  }
}

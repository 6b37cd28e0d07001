// Stand-in for the Metrix type library: the base interface of its records (site, area, meter, weather).
namespace MetrixCom
{
    /// <summary>
    /// What every Metrix record is. The code reads its records through their own interfaces
    /// (ISite, IArea, IMeter, IWeather), so this base declares nothing of its own.
    /// </summary>
    public interface IMetrixRecord
    {
    }
}

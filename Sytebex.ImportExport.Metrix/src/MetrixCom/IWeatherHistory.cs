/*
 * Declares a read-only COM interface exposing two DateTime properties, StartDate and EndDate, and
 * two methods that take one date and return a float temperature, maximum or minimum.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("7ECAF4EF-4D86-4B3C-9651-30E1C902ECD9")]
    [TypeIdentifier]
    public interface IWeatherHistory
    {
        [DispId(1)]
        DateTime StartDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        DateTime EndDate { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        float GetMaxTemp([In] DateTime dDate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        float GetMinTemp([In] DateTime dDate);
    }
}

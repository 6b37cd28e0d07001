/*
 * Declares the COM contract for a weather record that extends IMetrixRecord, with BSTR-marshalled
 * text properties and a read-only WeatherHistory object; every member call is forwarded to the
 * underlying COM object by its dispatch ID.
 */
namespace MetrixCom
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [DefaultMember("Name")]
    [Guid("14DAACC3-32A7-4B8F-9AE1-9C8CE6CA3574")]
    [TypeIdentifier]
    public interface IWeather : IMetrixRecord
    {
        /// <summary>
        /// DispId 0 is the COM default member, agreeing with DefaultMember above, so late-bound
        /// callers asking for the object's value get Name.
        /// </summary>
        [DispId(0)]
        string Name { [ return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(3)]
        string Description { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(4)]
        WeatherHistory WeatherHistory { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        string LocationId { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] [DispId(7)] set; }
    }
}

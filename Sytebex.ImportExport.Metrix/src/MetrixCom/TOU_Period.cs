/*
 * Time-of-use period enumeration for COM numbered 1 to 5, so an unset zero value names no period.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("9B975102-5FBA-4A10-9356-2DDDFC9F15A4")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.TOU_Period")]
    public enum TOU_Period
    {
        On_Pk = 1,
        Off_Pk = 2,
        Part_Pk = 3,
        Sup_Off_Pk = 4,
        Sum_TOU = 5
    }
}

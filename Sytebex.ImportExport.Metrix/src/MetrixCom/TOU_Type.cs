/*
 * Time-of-use charge-type enumeration for COM with explicit values 1 to 7; only these numbers
 * cross the COM boundary, not the names.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("CF7343F7-B85A-4D1D-AA4D-44720D155F91")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.TOU_Type")]
    public enum TOU_Type
    {
        Energy = 1,
        Demand = 2,
        Supply = 3,
        PF = 4,
        BilledDemand = 5,
        Negotiate = 6,
        Monthly = 7
    }
}

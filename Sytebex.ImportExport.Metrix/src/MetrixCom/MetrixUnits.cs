/*
 * Unit-system enumeration for COM: IP is 0, SI is 1, and English aliases IP's 0.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("F8AC6EA5-E49F-47EF-8EC3-32DE1D47EB64")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.MetrixUnits")]
    public enum MetrixUnits
    {
        IP,
        SI,
        English = IP
    }
}

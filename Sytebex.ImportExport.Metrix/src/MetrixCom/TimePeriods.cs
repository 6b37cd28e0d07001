/*
 * COM enumeration of periods: values 1 to 4 run in sequence, while Other is 99, leaving 5 to 98
 * unnamed.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("01C5991D-90DA-4C22-A96B-96B855FCE519")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.TimePeriods")]
    public enum TimePeriods
    {
        Monthly = 1,
        Quarterly = 2,
        Yearly = 3,
        BillingPeriods = 4,
        Other = 99
    }
}

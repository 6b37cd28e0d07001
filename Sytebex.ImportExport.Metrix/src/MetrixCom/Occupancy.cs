/*
 * COM enumeration with implicit values: Primary is 0 and Modified is 1.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("9D5400BD-590F-4CE8-9F51-4626C6E0FE1F")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.Occupancy")]
    public enum Occupancy
    {
        Primary,
        Modified
    }
}

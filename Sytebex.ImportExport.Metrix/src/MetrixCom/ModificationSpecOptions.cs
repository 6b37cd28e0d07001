/*
 * COM enumeration numbered 1 to 4; the zero that default produces names no member, so
 * Enum.IsDefined returns false for it.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("EDA37A6E-895B-4F43-B751-332C661A064E")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.ModificationSpecOptions")]
    public enum ModificationSpecOptions
    {
        FactorHistory = 1,
        RegressionModifiers = 2,
        AutoAbsolute = 3,
        AutoOffset = 4
    }
}

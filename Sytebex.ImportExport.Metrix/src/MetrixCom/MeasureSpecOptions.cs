/*
 * COM enumeration with explicit values 1 and 2, so default(MeasureSpecOptions), which is zero,
 * matches no named member.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("9B94E41E-AF82-48B4-86A5-324F910B46A3")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.MeasureSpecOptions")]
    public enum MeasureSpecOptions
    {
        MeasureFactorHistory = 1,
        MeasureRegressionModifiers = 2
    }
}

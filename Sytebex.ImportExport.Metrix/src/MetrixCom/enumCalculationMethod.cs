/*
 * COM enumeration of calculation methods with explicit values, so MultipleUtilityRate is 4 though
 * declared second, and 0 names no method.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("B7894AC1-C1C8-4CD3-8EF7-7CFAACEB6296")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.enumCalculationMethod")]
    public enum enumCalculationMethod
    {
        SingleUtilityRate = 1,
        MultipleUtilityRate = 4,
        AverageCost = 2,
        AverageTotalCost = 3
    }
}

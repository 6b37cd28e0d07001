/*
 * COM enumeration of utility and fuel kinds with explicit, non-sequential values, several written
 * in hex; declaration order carries no meaning, only the numbers cross the COM boundary.
 */
namespace MetrixCom
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("AE86DD30-C947-4551-A1E2-76A7E33CF982")]
    [TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.Utility")]
    public enum Utility
    {
        Electricity = 1,
        Elect_3_Phase = 4,
        Natural_Gas = 2,
        /// <summary>
        /// 0x1f is 31 and 0x20 is 32.
        /// </summary>
        Natural_Gas_VOL = 0x1f,
        Natural_Gas_LgVOL = 0x20,
        Propane = 3,
        FuelOil = 11,
        Wood = 0x16,
        Solid_Fuel = 0x18,
        Steam = 0x2b,
        Chilled_Water = 0x2e,
        Waste_Water = 0x2f,
        Water = 0x30,
        Gasoline = 0x19,
        Diesel = 0x12,
        Garbage = 0x3d,
        Biomass = 0x3e
    }
}

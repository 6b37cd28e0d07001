/*
 * Declares the COM interfaces and one enum through which managed code reads and writes Metrix
 * sites, areas, meters and bills. ISite, IArea and IMeter form a hierarchy: a site exposes its
 * Areas, an area exposes its Meters and its Parent site, and a meter exposes its Parent area, its
 * Bills and its billing, tuning and cost settings. Each interface member is an InternalCall routed
 * to the underlying COM object and carries a DispId for late-bound dispatch. Where needed,
 * MarshalAs states how strings (BStr), money (Currency) and object references (Interface) cross
 * the boundary.
 */
namespace MetrixCom
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Tells how a meter's BillCutOffDay is read; MetrixHelper.CalculateReportingMonth uses it to
    /// decide whether a bill belongs to the month before, of or after its date. The values start at
    /// 1, so a zero or any other undefined value falls through that switch and leaves the bill in
    /// its own month.
    /// </summary>
    [Guid("F361D2C9-03AC-49AD-A3FA-519CEF7BA360"), TypeIdentifier("58ea71a7-7e29-4173-8c9c-2987dfd64996", "MetrixCom.BillCutOffType")]
    public enum BillCutOffType
    {
        Ending = 1,
        Starting = 2
    }

    /// <summary>
    /// An area sits between a site and its meters; DispId 0 on AreaName matches DefaultMember, so a
    /// late-bound reference to the area used as a value yields its name.
    /// </summary>
    [ComImport, Guid("78C0B81E-6D3D-43B9-9E85-1E7710C3547A"), DefaultMember("AreaName")]
    [TypeIdentifier]
    public interface IArea : IMetrixRecord
    {
        /// <summary>
        /// Read-only back-reference to the owning site; areas are reached from ISite.Areas, so
        /// there is no setter to move an area.
        /// </summary>
        [DispId(1)]
        MetrixCom.Site Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0)]
        string AreaName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] set; }

        [DispId(3)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

        [DispId(8)]
        MetrixCom.Meters Meters { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        MetrixCom.Variables Variables { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Area-level history object, read-only like the other collection properties here;
        /// reassigning it is not possible through this interface.
        /// </summary>
        [DispId(2)]
        MetrixCom.AreaHistory AreaHistory { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// A single bill; besides the scalar cost fields it can be enumerated, and ItemByTOU gives
    /// direct access to one item without walking the enumeration.
    /// </summary>
    [ComImport, DefaultMember("Date"), Guid("6083A1B4-97A5-4246-82D0-4CFE64F1678F")]
    [TypeIdentifier]
    public interface IBill : IEnumerable
    {
        [DispId(0)]
        DateTime Date { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] set; }

        /// <summary>
        /// The cost fields are marshalled as COM CURRENCY, a 64-bit integer scaled by 10,000, so
        /// values carry at most four decimal places and amounts with more precision are rounded on
        /// the way in.
        /// </summary>
        [DispId(2)]
        decimal TotalCost { [return: MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In, MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

        [DispId(4)]
        decimal MiscCost { [return: MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In, MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        [DispId(5)]
        decimal CreditCost { [return: MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In, MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        [DispId(6)]
        decimal TaxCost { [return: MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In, MarshalAs(UnmanagedType.Currency)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

        /// <summary>
        /// Looks up the bill item for one time-of-use period and type pair; both arguments are
        /// input-only and the result is returned as a COM interface reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MetrixCom.BillItem ItemByTOU([In] MetrixCom.TOU_Period TOUPeriod, [In] MetrixCom.TOU_Type TOUType);

        /// <summary>
        /// Marks a bill as estimated rather than read; it is an independent flag and does not
        /// change the cost fields.
        /// </summary>
        [DispId(1)]
        bool Estimated { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
    }

    /// <summary>
    /// A meter is the leaf of the site and area hierarchy and carries the bill settings that
    /// MetrixHelper reads; MeterName is the default member via DispId 0.
    /// </summary>
    [ComImport, Guid("841B6A13-0DE5-4CE0-945F-D18C1AA4749E"), DefaultMember("MeterName")]
    [TypeIdentifier]
    public interface IMeter : IMetrixRecord
    {
        [DispId(1)]
        MetrixCom.Area Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0)]
        string MeterName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] set; }

        [DispId(3)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

        [DispId(4)]
        MetrixCom.Utility Utility { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        /// <summary>
        /// MetrixHelper.UpdateMeterTouType reads the time-of-use counts, cost flags, unit names and
        /// energy conversion factor from this object to set up a meter's TOU types.
        /// </summary>
        [DispId(5)]
        MetrixCom.Bills Bills { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        MetrixCom.TuningOptions TuningOptions { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        MetrixCom.MeterTuning MeterTuning { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        MetrixCom.Measures Measures { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(10)]
        MetrixCom.Modifications Modifications { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Together with BillCutOffDay this is passed to CalculateReportingMonth; Ending pushes
        /// bills dated after the cutoff day into the next month, Starting pulls bills dated before
        /// it into the previous month.
        /// </summary>
        [DispId(11)]
        MetrixCom.BillCutOffType BillCutOffType { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }

        /// <summary>
        /// Compared against the bill date's day of month; a bill dated on exactly this day stays in
        /// its own month under either cutoff type.
        /// </summary>
        [DispId(12)]
        int BillCutOffDay { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }

        /// <summary>
        /// Read-only identifier assigned by the COM side; unlike the name it cannot be changed from
        /// here.
        /// </summary>
        [DispId(13)]
        int MeterId { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }

        [DispId(0x15)]
        bool MaxDeltaTDemand { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }

        /// <summary>
        /// These minimum prices are single-precision floats, not Currency like the bill totals, so
        /// they are not limited to four decimal places but can lose exactness on conversion.
        /// </summary>
        [DispId(0x19)]
        float MinEnergyPrice { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; }

        [DispId(0x1a)]
        float MinDemandPrice { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [param: In] set; }

        [DispId(0x1b)]
        MetrixCom.enumCalculationMethod CostCalculationMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; }

        [DispId(14)]
        string ImportMeterName { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] set; }

        [DispId(0x10)]
        string ImportAccountNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x1d)]
        bool ManualTotal { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In] set; }

        /// <summary>
        /// Read-only flag exposed alongside the MonthlyMinimums collection below; only the COM side
        /// sets it.
        /// </summary>
        [DispId(0x1f)]
        bool MonthlyMinPrice { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; }

        [DispId(30)]
        MetrixCom.MonthlyMinimums MonthlyMinimums { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Root of the hierarchy: a site owns its areas and a weather object, and SiteName is the
    /// default member through DispId 0.
    /// </summary>
    [ComImport, Guid("6F91115B-8B41-4622-9B31-770155D1B10A"), DefaultMember("SiteName")]
    [TypeIdentifier]
    public interface ISite : IMetrixRecord
    {
        [DispId(0)]
        string SiteName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] set; }

        [DispId(3)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Entry point for walking down to areas and then, through IArea.Meters, to individual
        /// meters.
        /// </summary>
        [DispId(7)]
        MetrixCom.Areas Areas { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        MetrixCom.Weather Weather { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

/*
 * Edits one bill under a meter. It holds the bill record, a grid list of per-TOU-type bill item
 * editors, and a reference to the meter's TOU type editors, which it uses to build save jobs and
 * derived figures. On insert or update, the visible item editors become domain bill items, new
 * items with no usage are dropped, and the bill goes out as a low-priority BillSaveJob. Cost edits
 * flow through RecalculateTotalCostIfNeeded into CalculateRates, which picks one of three rate
 * formulas from the meter's pricing mode and writes the rates back onto the record. The parent
 * must be a MeterRecordViewModel, and MeterTOUTypeEditors must be assigned (the nested Refresher
 * does this) before totals are computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sytebex.Data;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.ViewModel.BindingSupport;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Shell.Model.Record;

namespace Sytebex.Shell.ViewModel
{
    public class BillRecordViewModel : RecordViewModel
    {
        /// <summary>
        /// Backing list for BillItemEditors. The constructor creates it before building the child
        /// link and passes the same list instance to the link, so the link and this view model work
        /// on one shared collection.
        /// </summary>
        private GridBindingList<RecordViewModel> _billItemEditors;

        public GridBindingList<RecordViewModel> BillItemEditors
        {
            get { return _billItemEditors; }
            // Every assignment also sets Name to "BillEditor", so the assignment in the
            // constructor is what gives this view model that name.
            set
            {
                Name = "BillEditor";
                _billItemEditors = value;
            }
        }
        /// <summary>
        /// Passes false as the base constructor's second argument and keeps a typed reference to
        /// the bill record. It then pairs a BillItemRecordViewModel.Refresher with the new item
        /// list and registers the pair through AddChildEditor. The list starts empty;
        /// RefreshBillItemEditorsOnNew is one place that fills it.
        /// </summary>
        public BillRecordViewModel(Model.Record.BillRecord billRecord)
            : base(billRecord, false)
        {
            BillRecord = billRecord;
            BillItemEditors = new GridBindingList<RecordViewModel>();
            var billItemCollectionLink = new RecordViewModeLink(new BillItemRecordViewModel.Refresher(), BillItemEditors);
            AddChildEditor(billItemCollectionLink);
        }

        /// <summary>
        /// Not set by this class. The Refresher assigns the meter view model's own list, so all
        /// bills of one meter share that instance. The rate methods reach it through ?., so a null
        /// list there just leaves every usage and cost null. GetGrandTotalFromBillItems,
        /// GetMeterTouTypeEditorByTouType and ResetBillEditorsCostColumns loop over it directly, so
        /// it must be assigned before they run.
        /// </summary>
        public GridBindingList<RecordViewModel> MeterTOUTypeEditors { get; set; }

        /// <summary>
        /// The same record that was handed to the base constructor, kept here with its concrete
        /// type so the bill fields can be read and written without casting.
        /// </summary>
        public Model.Record.BillRecord BillRecord { get; private set; }

        /// <summary>
        /// Casts the parent with as, so this is null when the parent is anything other than a meter
        /// editor. BeforeSaveRecord, the property handler, CalculateRates, BeforeLeave and
        /// RecalculateTotalCostIfNeeded dereference it without a check, so a bill editor needs a
        /// meter parent before any of them runs.
        /// </summary>
        public MeterRecordViewModel MeterRecordViewModel
        {
            get { return ParentRecordViewModel as MeterRecordViewModel; }
        }

        /// <summary>
        /// Rebuilds the bill's item list from scratch on each call, so items already on the domain
        /// object are replaced rather than merged. Only visible editors contribute. A hidden
        /// editor's item never reaches the save job.
        /// </summary>
        protected override IJob DefineServerJobForInsert(object domain)
        {
            var bill = (Bill)domain;

            bill.BillItems = new List<BillItem>();
            // Where is lazy, so IsVisible is read while the foreach runs, not when this line
            // executes.
            var items = BillItemEditors.Where(x => x.IsVisible);
            foreach (var item in items)
            {
                // Each listed editor is cast to BillItemRecordViewModel. An editor of any other
                // type in BillItemEditors would throw InvalidCastException here.
                var billItem = (BillItem)((BillItemRecordViewModel)item).Record.ProduceDomainFromMe();

                // Skips a row only when it was never saved (Id 0) and all five period usages are
                // null. Costs are not checked, so a new row holding only costs is dropped. A usage
                // of 0 still counts as present, so a new row with OnPeakUsage 0 is kept. Rows that
                // already have an Id are always kept, even when blank.
                if (billItem.Id == 0 && !billItem.OnPeakUsage.HasValue && !billItem.OffPeakUsage.HasValue && !billItem.PartPeakUsage.HasValue && !billItem.SuperOnPeakUsage.HasValue && !billItem.SuperOffPeakUsage.HasValue)
                    continue;

                // Sets the back-reference from each kept item to the bill being saved, so the job
                // receives a linked object graph.
                billItem.Bill = bill;
                bill.BillItems.Add(billItem);
            }

            // The insert and update paths both return the same job type at the same priority, so
            // the save mechanism does not depend on which path was taken.
            return new BillSaveJob(bill, PriorityType.Low);
        }

        /// <summary>
        /// Uses the same steps and the same skip rule as DefineServerJobForInsert. If the rule for
        /// dropping blank rows changes, both methods have to change together, or an update will
        /// keep rows that an insert would drop.
        /// </summary>
        protected override IJob DefineServerJobForUpdate(object domain)
        {
            var bill = (Bill)domain;
            bill.BillItems = new List<BillItem>();

            var items = BillItemEditors.Where(x => x.IsVisible);
            foreach (var item in items)
            {
                var billItem = (BillItem)((BillItemRecordViewModel)item).Record.ProduceDomainFromMe();

                if (billItem.Id == 0 && !billItem.OnPeakUsage.HasValue && !billItem.OffPeakUsage.HasValue && !billItem.PartPeakUsage.HasValue && !billItem.SuperOnPeakUsage.HasValue && !billItem.SuperOffPeakUsage.HasValue)
                    continue;

                billItem.Bill = bill;
                bill.BillItems.Add(billItem);
            }

            return new BillSaveJob(bill, PriorityType.Low);
        }

        /// <summary>
        /// Only a bill that still needs insertion and has no Meter gets one attached. That Meter is
        /// a new object carrying just the parent meter record's Id. An existing bill, or one whose
        /// Meter is already set, is left untouched.
        /// </summary>
        protected override void BeforeSaveRecord()
        {
            if (BillRecord.IsInsertNeeded() && BillRecord.Meter == null)
            {
                long meterId = MeterRecordViewModel.MeterRecord.Id;
                BillRecord.Meter = new Meter { Id = meterId };
            }
        }

        /// <summary>
        /// Routes field changes on the bill. The four cost fields lead to a total and rate
        /// recomputation. An EndDate change recomputes the meter's period and start dates and
        /// rechecks end-date uniqueness. PeriodMonthDateTime, and every name not listed, causes no
        /// work.
        /// </summary>
        protected override void RecordViewModelPropertyChanged(object sender, string propertyName)
        {
            switch (propertyName)
            {
                case "MiscCost":
                case "CreditCost":
                case "TaxCost":
                // In Calculated total mode, a direct TotalCost edit is replaced by the recomputed
                // sum. In any other mode it only reruns the rate calculation, using the value the
                // user entered.
                case "TotalCost":
                    RecalculateTotalCostIfNeeded();
                    break;

                // Kept as an explicit no-op so this name is visibly excluded from the EndDate
                // handling below.
                case "PeriodMonthDateTime":
                    break;

                case "EndDate":
                    // The order matters. Period months are recomputed for this bill alone, then
                    // start dates across the meter, and only then is end-date uniqueness validated
                    // against the updated values.
                    MeterViewModel meterViewModel = MeterRecordViewModel.ViewModel;
                    meterViewModel.CalculatePeriodMonths(new List<IBill> { BillRecord });
                    meterViewModel.CalculateStartDates();
                    MeterRecordViewModel.ValidateForEndDateUniqueness(null);
                    break;
            }
        }
        /// <summary>
        /// Reads the pricing mode from the parent meter record, so rates always follow the meter's
        /// current setting. AfterLoadRecord calls this overload.
        /// </summary>
        public void CalculateRates()
        {
            var meterRecord = MeterRecordViewModel.MeterRecord;
            CalculateRates(meterRecord.PricingModeValue.Value);
        }

        /// <summary>
        /// Skips work only when the record is not flagged for recalculation and ConsumptionRate
        /// already has a value. A null ConsumptionRate forces a full rerun on every call.
        /// AverageTotal and AverageUtility have their own formulas, and any other mode falls
        /// through to CalculateUtilityRate. After any run, the flag is cleared and both the record
        /// and the project are marked dirty, even if no value changed.
        /// </summary>
        public void CalculateRates(PricingModeKind PricingMode)
        {
            // Exit now if no values have changed which impact the calculations.
            if (!BillRecord.RecalculationRequired && BillRecord.ConsumptionRate.HasValue)
                return;

            if (PricingMode == PricingModeKind.AverageTotal)
            {
                CalculateAvgTotalRate();
            }
            else if (PricingMode == PricingModeKind.AverageUtility)
            {
                CalculateAvgUtilityRate();
            }
            else
            {
                CalculateUtilityRate();
            }

            // Clearing the flag here is what lets the next call take the early exit at the top, as
            // long as ConsumptionRate came out non-null.
            BillRecord.RecalculationRequired = false;
            BillRecord.OverrideDefaultIsDirty(true);
            Application.Context.ProjectInfo.IsDirty = true;
        }

        /// <summary>
        /// Average total rate: consumption rates from the bill's total cost, computed from the
        /// Consumption TOU type item only. Demand rates are never written here, so they keep whatever an
        /// earlier mode set.
        /// </summary>
        private void CalculateAvgTotalRate()
        {
            decimal totalCost;
            bool adjustForMisc;
            bool adjustForCredit;

            // Without a total there is nothing to divide, so all six consumption rates are nulled
            // and announced. Demand rates are not touched on this path.
            if (!BillRecord.TotalCost.HasValue)
            {
                // Reset the calculated bill-level rates because we don't have enough data to calculate them.
                BillRecord.ConsumptionRate = null;
                BillRecord.ConsumptionRateOnPeak = null;
                BillRecord.ConsumptionRateOffPeak = null;
                BillRecord.ConsumptionRatePartPeak = null;
                BillRecord.ConsumptionRateSuperOnPeak = null;
                BillRecord.ConsumptionRateSuperOffPeak = null;

                CallRaisePropertyChanged("ConsumptionRate");
                CallRaisePropertyChanged("ConsumptionRateOnPeak");
                CallRaisePropertyChanged("ConsumptionRateOffPeak");
                CallRaisePropertyChanged("ConsumptionRatePartPeak");
                CallRaisePropertyChanged("ConsumptionRateSuperOnPeak");
                CallRaisePropertyChanged("ConsumptionRateSuperOffPeak");
                return;
            }

            // A missing MiscCost or CreditCost counts as zero. Each adjustment applies only when
            // the matching pricing flag is set on the parent meter record.
            totalCost = BillRecord.TotalCost.GetValueOrDefault();
            adjustForMisc = MeterRecordViewModel.MeterRecord.IsPricingAdjustMisc;
            adjustForCredit = MeterRecordViewModel.MeterRecord.IsPricingAdjustCredit;
            if (adjustForMisc)
            {
                totalCost -= BillRecord.MiscCost.GetValueOrDefault();
            }
            if (adjustForCredit)
            {
                totalCost += BillRecord.CreditCost.GetValueOrDefault();
            }

            // Lookup the associated BillItemRecord and MeterTouTypeRecord for TOU Type - OnPeak and calculate the consumption rate
            double? usageSum = null;
            double? usageMax = null;
            double? usageOnPeak = null;
            double? usageOffPeak = null;
            double? usagePartPeak = null;
            double? usageSuperOnPeak = null;
            double? usageSuperOffPeak = null;
            decimal? costSum = null;
            decimal? costOnPeak = null;
            decimal? costOffPeak = null;
            decimal? costPartPeak = null;
            decimal? costSuperOnPeak = null;
            decimal? costSuperOffPeak = null;

            // Only the first visible item with the Consumption TOU type is used. If there is none, or
            // no matching TOU type editor exists, every usage and cost stays null and all rates
            // end up null.
            var billItem = BillItemEditors.Cast<BillItemRecordViewModel>().Where(x => x.IsVisible).ToList().FirstOrDefault(x => x.BillItemRecord.TOUType == TouType.Consumption)?.BillItemRecord;
            if (billItem != null)
            {
                // The cast inside the lambda is a hard cast, so every element of
                // MeterTOUTypeEditors must be a MeterTouTypeRecordViewModel. The as after
                // FirstOrDefault only has to deal with the no-match case, which yields null.
                var touTypeRecordViewModel = MeterTOUTypeEditors?.FirstOrDefault(x => ((MeterTouTypeRecordViewModel)x).MeterTOUTypeRecord.TOUType == TouType.Consumption) as MeterTouTypeRecordViewModel;
                if (touTypeRecordViewModel != null)
                {
                    Unit displayUnit = touTypeRecordViewModel.MeterTOUTypeRecord.DisplayUnit;
                    // Both helpers count only the periods enabled on the meter's Consumption TOU
                    // record. Usages are rounded to the display unit's decimals, and costs are
                    // used as stored.
                    getUsages(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, displayUnit, out usageSum, out usageMax, out usageOnPeak, out usageOffPeak, out usagePartPeak, out usageSuperOnPeak, out usageSuperOffPeak);
                    getCosts(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, out costSum, out costOnPeak, out costOffPeak, out costPartPeak, out costSuperOnPeak, out costSuperOffPeak);
                }
            }

            // NOTE: TOU Types HasOnPeak, HasOffPeak, HasPartPeak, HasSuperOnPeak, HasSuperOffPeak
            //       shouldn't affect the rate calculation because it shouldn't matter which usage/cost is used
            //       to calculate the bill-level average consumption rate ratio. But if rate calculations
            //       don't seem right check for issues with those properties.

            // AvgTotalRate: determine gross dollars per unit of consumption.
            // This is the total annual usage and total consumption cost from all consumption
            //  rate categories (This summation is termed the "grand total" in the UI code)

            // average rate = sum(bill consumption cost) / sum(bill consumption)
            if (usageSum.HasValue)
            {
                // This mode divides the adjusted bill total by the Consumption TOU item's usage sum.
                // The per-period rates below use the raw period costs without the misc/credit
                // adjustment. For example, total 1000, misc 100 and credit 50 give 1000 - 100 + 50
                // = 950, and over 5000 usage that is 0.19.
                BillRecord.ConsumptionRate = usageSum.Value > 0 ? totalCost / usageSum.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRate = null;
            }

            // on peak consumption rate
            if (usageOnPeak.HasValue && costOnPeak.HasValue)
            {
                // Per-period rates use the raw period cost, not the bill total. For example, 120
                // over 800 gives 0.15. Zero usage gives 0, not null, while a missing usage or cost
                // gives null.
                BillRecord.ConsumptionRateOnPeak = usageOnPeak.Value > 0 ? costOnPeak.Value / usageOnPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateOnPeak = null;
            }

            // off peak consumption rate
            if (usageOffPeak.HasValue && costOffPeak.HasValue)
            {
                BillRecord.ConsumptionRateOffPeak = usageOffPeak.Value > 0 ? costOffPeak.Value / usageOffPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateOffPeak = null;
            }

            // part peak consumption rate
            if (usagePartPeak.HasValue && costPartPeak.HasValue)
            {
                BillRecord.ConsumptionRatePartPeak = usagePartPeak.Value > 0 ? costPartPeak.Value / usagePartPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRatePartPeak = null;
            }

            // super on peak consumption rate
            if (usageSuperOnPeak.HasValue && costSuperOnPeak.HasValue)
            {
                BillRecord.ConsumptionRateSuperOnPeak = usageSuperOnPeak.Value > 0 ? costSuperOnPeak.Value / usageSuperOnPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateSuperOnPeak = null;
            }

            // super off peak consumption rate
            if (usageSuperOffPeak.HasValue && costSuperOffPeak.HasValue)
            {
                BillRecord.ConsumptionRateSuperOffPeak = usageSuperOffPeak.Value > 0 ? costSuperOffPeak.Value / usageSuperOffPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateSuperOffPeak = null;
            }

            // All six notifications are raised after every rate is written, so observers never see
            // a half-updated set.
            CallRaisePropertyChanged("ConsumptionRate");
            CallRaisePropertyChanged("ConsumptionRateOnPeak");
            CallRaisePropertyChanged("ConsumptionRateOffPeak");
            CallRaisePropertyChanged("ConsumptionRatePartPeak");
            CallRaisePropertyChanged("ConsumptionRateSuperOnPeak");
            CallRaisePropertyChanged("ConsumptionRateSuperOffPeak");
        }

        // SM-37:  Calculation of values to display in the Consumption Rate columns for the Bill Item editors
        //          to match how the CALCULATE USAGE PRICING option works.
        private void CalculateAvgUtilityRate()
        {
            // calculate the bill-level consumption rates
            decimal? billConsumptionRate = null;
            decimal? billConsumptionRateOnPeak = null;
            decimal? billConsumptionRateOffPeak = null;
            decimal? billConsumptionRatePartPeak = null;
            decimal? billConsumptionRateSuperOnPeak = null;
            decimal? billConsumptionRateSuperOffPeak = null;

            // for all of the working variable below
            // 1) the OnPeak variables corresponds to the OnPeak TOU Type
            // 2) the OffPeak variables corresponds to the OffPeak TOU Type
            // 3) the PartPeak variables corresponds to the PartPeak TOU Type
            // 4) the SuperOnPeak variables corresponds to the SuperOnPeak TOU Type
            // 5) the SuperOffPeak variables corresponds to the SuperOffPeak TOU Type
            double? usageSum = null;
            double? usageMax = null;
            double? usageOnPeak = null;
            double? usageOffPeak = null;
            double? usagePartPeak = null;
            double? usageSuperOnPeak = null;
            double? usageSuperOffPeak = null;
            decimal? costSum = null;
            decimal? costOnPeak = null;
            decimal? costOffPeak = null;
            decimal? costPartPeak = null;
            decimal? costSuperOnPeak = null;
            decimal? costSuperOffPeak = null;

            // Only visible item editors take part, and this one list is reused for both the
            // Consumption and the Demand lookups below. Unlike the other two modes, this method
            // never reads TotalCost and has no early return. It writes all six consumption rates
            // and all six demand rates every time it runs, including nulls.
            var billItems = BillItemEditors.Cast<BillItemRecordViewModel>().Where(x => x.IsVisible).ToList();

            // pull out the usage and cost for TOU Type - OnPeak
            var billItem = billItems.FirstOrDefault(x => x.BillItemRecord.TOUType == TouType.Consumption)?.BillItemRecord;
            if (billItem != null)
            {
                var touTypeRecordViewModel = MeterTOUTypeEditors?.FirstOrDefault(x => ((MeterTouTypeRecordViewModel)x).MeterTOUTypeRecord.TOUType == TouType.Consumption) as MeterTouTypeRecordViewModel;
                if (touTypeRecordViewModel != null)
                {
                    Unit displayUnit = touTypeRecordViewModel.MeterTOUTypeRecord.DisplayUnit;
                    getUsages(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, displayUnit,
                        out usageSum, out usageMax, out usageOnPeak, out usageOffPeak, out usagePartPeak, out usageSuperOnPeak, out usageSuperOffPeak);
                    getCosts(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, out costSum, out costOnPeak, out costOffPeak, out costPartPeak, out costSuperOnPeak, out costSuperOffPeak);
                }
            }

            // NOTE: TOU Types HasOnPeak, HasOffPeak, HasPartPeak, HasSuperOnPeak, HasSuperOffPeak
            //       shouldn't affect the rate calculation because it shouldn't matter which usage/cost is used
            //       to calculate the bill-level average consumption rate ratio. But if rate calculations
            //       don't seem right check for issues with those properties.

            // determine net dollars per unit of consumption
            // This is the total annual usage and total consumption cost from rate categories which do not include:
            //   'Misc', 'Credit' and 'Tax'
            if (usageSum.HasValue && costSum.HasValue)
            {
                // Needs both a usage sum and a cost sum. For example, a costSum of 900 over a
                // usageSum of 6000 gives 0.15. A zero usage sum gives 0 instead of dividing.
                billConsumptionRate = usageSum.Value > 0 ? costSum.Value / usageSum.Value.ToDecimal() : (decimal?)0;
            }

            // on peak consumption rate = on peak bill item cost / on peak bill item usage
            if (usageOnPeak.HasValue && costOnPeak.HasValue)
            {
                // A local rate is non-null only if both the period usage and the period cost
                // exist. The adjustment blocks below rely on that: they read .Value on the
                // matching usage and cost only when the rate has a value.
                billConsumptionRateOnPeak = usageOnPeak.Value > 0 ? costOnPeak.Value / usageOnPeak.Value.ToDecimal() : (decimal?)0;
            }

            // off peak consumption rate = off peak bill item cost / off peak bill item usage
            if (usageOffPeak.HasValue && costOffPeak.HasValue)
            {
                billConsumptionRateOffPeak = usageOffPeak.Value > 0 ? costOffPeak.Value / usageOffPeak.Value.ToDecimal() : (decimal?)0;
            }

            // part peak consumption rate = part peak bill item cost / part peak bill item usage
            if (usagePartPeak.HasValue && costPartPeak.HasValue)
            {
                billConsumptionRatePartPeak = usagePartPeak.Value > 0 ? costPartPeak.Value / usagePartPeak.Value.ToDecimal() : (decimal?)0;
            }

            // super on peak consumption rate = super on peak bill item cost / super on peak bill item usage
            if (usageSuperOnPeak.HasValue && costSuperOnPeak.HasValue)
            {
                billConsumptionRateSuperOnPeak = usageSuperOnPeak.Value > 0 ? costSuperOnPeak.Value / usageSuperOnPeak.Value.ToDecimal() : (decimal?)0;
            }

            // super off consumption rate = super off bill item cost/ super off bill item usage
            if (usageSuperOffPeak.HasValue && costSuperOffPeak.HasValue)
            {
                billConsumptionRateSuperOffPeak = usageSuperOffPeak.Value > 0 ? costSuperOffPeak.Value / usageSuperOffPeak.Value.ToDecimal() : (decimal?)0;
            }

            // calculate the bill-level demand rates
            decimal? billDemandRate = null;
            decimal? billDemandRateOnPeak = null;
            decimal? billDemandRateOffPeak = null;
            decimal? billDemandRatePartPeak = null;
            decimal? billDemandRateSuperOnPeak = null;
            decimal? billDemandRateSuperOffPeak = null;

            double? demandUsageSum;
            double? demandUsageMax = null;
            double? demandUsageOnPeak = null;
            double? demandUsageOffPeak = null;
            double? demandUsagePartPeak = null;
            double? demandUsageSuperOnPeak = null;
            double? demandUsageSuperOffPeak = null;
            decimal? demandCostSum = null;
            decimal? demandCostOnPeak = null;
            decimal? demandCostOffPeak = null;
            decimal? demandCostPartPeak = null;
            decimal? demandCostSuperOnPeak = null;
            decimal? demandCostSuperOffPeak = null;

            // pull out the usage and cost for TOU Type - Demand
            // NOTE: even for an electricity use-type, TOU Type - Demand won't have any
            //       cost or kWh usage, but will have a kWD usage
            billItem = billItems.FirstOrDefault(x => x.BillItemRecord.TOUType == TouType.Demand)?.BillItemRecord;
            if (billItem != null)
            {
                var touTypeRecordViewModel = MeterTOUTypeEditors?.FirstOrDefault(x => ((MeterTouTypeRecordViewModel)x).MeterTOUTypeRecord.TOUType == TouType.Demand) as MeterTouTypeRecordViewModel;
                if (touTypeRecordViewModel != null)
                {
                    Unit displayUnit = touTypeRecordViewModel.MeterTOUTypeRecord.DisplayUnit;
                    getUsages(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, displayUnit,
                        out demandUsageSum, out demandUsageMax, out demandUsageOnPeak, out demandUsageOffPeak, out demandUsagePartPeak, out demandUsageSuperOnPeak, out demandUsageSuperOffPeak);
                    getCosts(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, out demandCostSum, out demandCostOnPeak, out demandCostOffPeak, out demandCostPartPeak, out demandCostSuperOnPeak, out demandCostSuperOffPeak);
                }
            }

            // demand rate = demand cost / largest demand usage
            if (demandUsageMax.HasValue && demandCostSum.HasValue)
            {
                // Divides the summed demand cost by the largest single period usage, not the sum.
                // For example, with on-peak 50, off-peak 40 and demand cost 900, the max is 50, so
                // the rate is 18.
                billDemandRate = demandUsageMax.Value > 0 ? demandCostSum.Value / demandUsageMax.Value.ToDecimal() : (decimal?)0;
            }

            // NOTE: the Demand TOU should only have usages, not costs but check the cost just in case
            if (demandUsageOnPeak.HasValue && demandCostOnPeak.HasValue)
            {
                // A missing demand usage or cost leaves the local null. That null is later written
                // over any earlier DemandRateOnPeak, which differs from the Utility mode.
                billDemandRateOnPeak = demandUsageOnPeak.Value > 0 ? demandCostOnPeak.Value / demandUsageOnPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsageOffPeak.HasValue && demandCostOffPeak.HasValue)
            {
                billDemandRateOffPeak = demandUsageOffPeak.Value > 0 ? demandCostOffPeak.Value / demandUsageOffPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsagePartPeak.HasValue && demandCostPartPeak.HasValue)
            {
                billDemandRatePartPeak = demandUsagePartPeak.Value > 0 ? demandCostPartPeak.Value / demandUsagePartPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsageSuperOnPeak.HasValue && demandCostSuperOnPeak.HasValue)
            {
                billDemandRateSuperOnPeak = demandUsageSuperOnPeak.Value > 0 ? demandCostSuperOnPeak.Value / demandUsageSuperOnPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsageSuperOffPeak.HasValue && demandCostSuperOffPeak.HasValue)
            {
                billDemandRateSuperOffPeak = demandUsageSuperOffPeak.Value > 0 ? demandCostSuperOffPeak.Value / demandUsageSuperOffPeak.Value.ToDecimal() : (decimal?)0;
            }

            // distribute any adjustment based on the proportion of each cost to the grand total cost
            decimal grandTotolCost = costSum.GetValueOrDefault() + demandCostSum.GetValueOrDefault(); // this the sum of all cost columns except Misc/Credit/Tax columns
            // Each rate that has a value receives a share of MiscCost in proportion to its own
            // cost, spread over its own usage. For example, with costSum 900, a grand total of
            // 1000, misc 50 and usageSum 6000: 0.9 × 50 / 6000 = 0.0075, so 0.15 becomes 0.1575.
            // Rates whose usage is zero stay 0.
            if (MeterRecordViewModel.MeterRecord.IsPricingAdjustMisc && grandTotolCost > 0)
            {
                if (billConsumptionRate.HasValue)
                {
                    // The cost share goes through double and back to decimal, so it carries double
                    // precision rather than full decimal precision.
                    double costRatio = (costSum.Value / grandTotolCost).ToDouble();
                    if (usageSum.Value > 0)
                    {
                        billConsumptionRate += costRatio.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / usageSum.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateOnPeak.HasValue)
                {
                    double costRatioOnPeak = (costOnPeak.Value / grandTotolCost).ToDouble();
                    if (usageOnPeak.Value > 0)
                    {
                        billConsumptionRateOnPeak += costRatioOnPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / usageOnPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateOffPeak.HasValue)
                {
                    double costRatioOffPeak = (costOffPeak.Value / grandTotolCost).ToDouble();
                    if (usageOffPeak.Value > 0)
                    {
                        billConsumptionRateOffPeak += costRatioOffPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / usageOffPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRatePartPeak.HasValue)
                {
                    double costRatioPartPeak = (costPartPeak.Value / grandTotolCost).ToDouble();
                    if (usagePartPeak.Value > 0)
                    {
                        billConsumptionRatePartPeak += costRatioPartPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / usagePartPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateSuperOnPeak.HasValue)
                {
                    double costRatioSuperOnPeak = (costSuperOnPeak.Value / grandTotolCost).ToDouble();
                    if (usageSuperOnPeak.Value > 0)
                    {
                        billConsumptionRateSuperOnPeak += costRatioSuperOnPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / usageSuperOnPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateSuperOffPeak.HasValue)
                {
                    double costRatioSuperOffPeak = (costSuperOffPeak.Value / grandTotolCost).ToDouble();
                    if (usageSuperOffPeak.Value > 0)
                    {
                        billConsumptionRateSuperOffPeak += costRatioSuperOffPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / usageSuperOffPeak.Value.ToDecimal();
                    }
                }
                // The demand share uses demandCostSum and is spread over demandUsageMax, which
                // matches how billDemandRate itself was formed.
                if (billDemandRate.HasValue)
                {
                    double demandCostRatio = (demandCostSum.Value / grandTotolCost).ToDouble();
                    if (demandUsageMax.Value > 0)
                    {
                        billDemandRate += demandCostRatio.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / demandUsageMax.Value.ToDecimal();
                    }
                }
                if (billDemandRateOnPeak.HasValue)
                {
                    double demandCostRatioOnPeak = (demandCostOnPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageOnPeak.Value > 0)
                    {
                        billDemandRateOnPeak += demandCostRatioOnPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / demandUsageOnPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRateOffPeak.HasValue)
                {
                    double demandCostRatioOffPeak = (demandCostOffPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageOffPeak.Value > 0)
                    {
                        billDemandRateOffPeak += demandCostRatioOffPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / demandUsageOffPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRatePartPeak.HasValue)
                {
                    double demandCostRatioPartPeak = (demandCostPartPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsagePartPeak.Value > 0)
                    {
                        billDemandRatePartPeak += demandCostRatioPartPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / demandUsagePartPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRateSuperOnPeak.HasValue)
                {
                    double demandCostRatioSuperOnPeak = (demandCostSuperOnPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageSuperOnPeak.Value > 0)
                    {
                        billDemandRateSuperOnPeak += demandCostRatioSuperOnPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / demandUsageSuperOnPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRateSuperOffPeak.HasValue)
                {
                    double demandCostRatioSuperOffPeak = (demandCostSuperOffPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageSuperOffPeak.Value > 0)
                    {
                        billDemandRateSuperOffPeak += demandCostRatioSuperOffPeak.ToDecimal() * BillRecord.MiscCost.GetValueOrDefault() / demandUsageSuperOffPeak.Value.ToDecimal();
                    }
                }
            }
            // Same allocation as the misc block, using CreditCost, which is added as stored. The
            // two blocks are independent, so when both meter flags are set, both adjustments stack
            // on the same rates.
            if (MeterRecordViewModel.MeterRecord.IsPricingAdjustCredit && grandTotolCost > 0)
            {
                if (billConsumptionRate.HasValue)
                {
                    double costRatio = (costSum.Value / grandTotolCost).ToDouble();
                    if (usageSum.Value > 0)
                    {
                        billConsumptionRate += costRatio.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / usageSum.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateOnPeak.HasValue)
                {
                    double costRatioOnPeak = (costOnPeak.Value / grandTotolCost).ToDouble();
                    if (usageOnPeak.Value > 0)
                    {
                        billConsumptionRateOnPeak += costRatioOnPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / usageOnPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateOffPeak.HasValue)
                {
                    double costRatioOffPeak = (costOffPeak.Value / grandTotolCost).ToDouble();
                    if (usageOffPeak.Value > 0)
                    {
                        billConsumptionRateOffPeak += costRatioOffPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / usageOffPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRatePartPeak.HasValue)
                {
                    double costRatioPartPeak = (costPartPeak.Value / grandTotolCost).ToDouble();
                    if (usagePartPeak.Value > 0)
                    {
                        billConsumptionRatePartPeak += costRatioPartPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / usagePartPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateSuperOnPeak.HasValue)
                {
                    double costRatioSuperOnPeak = (costSuperOnPeak.Value / grandTotolCost).ToDouble();
                    if (usageSuperOnPeak.Value > 0)
                    {
                        billConsumptionRateSuperOnPeak += costRatioSuperOnPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / usageSuperOnPeak.Value.ToDecimal();
                    }
                }
                if (billConsumptionRateSuperOffPeak.HasValue)
                {
                    double costRatioSuperOffPeak = (costSuperOffPeak.Value / grandTotolCost).ToDouble();
                    if (usageSuperOffPeak.Value > 0)
                    {
                        billConsumptionRateSuperOffPeak += costRatioSuperOffPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / usageSuperOffPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRate.HasValue)
                {
                    double demandCostRatio = (demandCostSum.Value / grandTotolCost).ToDouble();
                    if (demandUsageMax.Value > 0)
                    {
                        billDemandRate += demandCostRatio.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / demandUsageMax.Value.ToDecimal();
                    }
                }
                if (billDemandRateOnPeak.HasValue)
                {
                    double demandCostRatioOnPeak = (demandCostOnPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageOnPeak.Value > 0)
                    {
                        billDemandRateOnPeak += demandCostRatioOnPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / demandUsageOnPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRateOffPeak.HasValue)
                {
                    double demandCostRatioOffPeak = (demandCostOffPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageOffPeak.Value > 0)
                    {
                        billDemandRateOffPeak += demandCostRatioOffPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / demandUsageOffPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRatePartPeak.HasValue)
                {
                    double demandCostRatioPartPeak = (demandCostPartPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsagePartPeak.Value > 0)
                    {
                        billDemandRatePartPeak += demandCostRatioPartPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / demandUsagePartPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRateSuperOnPeak.HasValue)
                {
                    double demandCostRatioSuperOnPeak = (demandCostSuperOnPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageSuperOnPeak.Value > 0)
                    {
                        billDemandRateSuperOnPeak += demandCostRatioSuperOnPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / demandUsageSuperOnPeak.Value.ToDecimal();
                    }
                }
                if (billDemandRateSuperOffPeak.HasValue)
                {
                    double demandCostRatioSuperOffPeak = (demandCostSuperOffPeak.Value / grandTotolCost).ToDouble();
                    if (demandUsageSuperOffPeak.Value > 0)
                    {
                        billDemandRateSuperOffPeak += demandCostRatioSuperOffPeak.ToDecimal() * BillRecord.CreditCost.GetValueOrDefault() / demandUsageSuperOffPeak.Value.ToDecimal();
                    }
                }
            }

            // All six values are written even when null, so an earlier result from another mode is
            // always replaced.
            BillRecord.ConsumptionRate = billConsumptionRate;
            BillRecord.ConsumptionRateOnPeak = billConsumptionRateOnPeak;
            BillRecord.ConsumptionRateOffPeak = billConsumptionRateOffPeak;
            BillRecord.ConsumptionRatePartPeak = billConsumptionRatePartPeak;
            BillRecord.ConsumptionRateSuperOnPeak = billConsumptionRateSuperOnPeak;
            BillRecord.ConsumptionRateSuperOffPeak = billConsumptionRateSuperOffPeak;

            CallRaisePropertyChanged("ConsumptionRate");
            CallRaisePropertyChanged("ConsumptionRateOnPeak");
            CallRaisePropertyChanged("ConsumptionRateOffPeak");
            CallRaisePropertyChanged("ConsumptionRatePartPeak");
            CallRaisePropertyChanged("ConsumptionRateSuperOnPeak");
            CallRaisePropertyChanged("ConsumptionRateSuperOffPeak");

            // Unlike AverageTotal, this mode overwrites the demand rates too, nulls included, so
            // switching modes clears any stale demand values.
            BillRecord.DemandRate = billDemandRate;
            BillRecord.DemandRateOnPeak = billDemandRateOnPeak;
            BillRecord.DemandRateOffPeak = billDemandRateOffPeak;
            BillRecord.DemandRatePartPeak = billDemandRatePartPeak;
            BillRecord.DemandRateSuperOnPeak = billDemandRateSuperOnPeak;
            BillRecord.DemandRateSuperOffPeak = billDemandRateSuperOffPeak;

            CallRaisePropertyChanged("DemandRate");
            CallRaisePropertyChanged("DemandRateOnPeak");
            CallRaisePropertyChanged("DemandRateOffPeak");
            CallRaisePropertyChanged("DemandRatePartPeak");
            CallRaisePropertyChanged("DemandRateSuperOnPeak");
            CallRaisePropertyChanged("DemandRateSuperOffPeak");
        }

        /// <summary>
        /// Divides the unadjusted bill total by the Consumption item's usage, while the period
        /// rates use raw period costs. Demand rates are computed as in AverageUtility, but with no
        /// misc or credit share, and each one is assigned only when its inputs exist. A demand rate
        /// whose inputs are missing keeps whatever value it had before.
        /// </summary>
        private void CalculateUtilityRate()
        {
            decimal totalCost;
            double? usageSum = null;
            double? usageMax = null;
            double? usageOnPeak = null;
            double? usageOffPeak = null;
            double? usagePartPeak = null;
            double? usageSuperOnPeak = null;
            double? usageSuperOffPeak = null;
            decimal? costSum = null;
            decimal? costOnPeak = null;
            decimal? costOffPeak = null;
            decimal? costPartPeak = null;
            decimal? costSuperOnPeak = null;
            decimal? costSuperOffPeak = null;

            // Returning here skips the demand section entirely, so demand rates stay exactly as
            // they were when the bill has no total.
            if (!BillRecord.TotalCost.HasValue)
            {
                // Reset the calculated bill-level rates because we don't have enough data to calculate them.
                BillRecord.ConsumptionRate = null;
                BillRecord.ConsumptionRateOnPeak = null;
                BillRecord.ConsumptionRateOffPeak = null;
                BillRecord.ConsumptionRatePartPeak = null;
                BillRecord.ConsumptionRateSuperOnPeak = null;
                BillRecord.ConsumptionRateSuperOffPeak = null;

                CallRaisePropertyChanged("ConsumptionRate");
                CallRaisePropertyChanged("ConsumptionRateOnPeak");
                CallRaisePropertyChanged("ConsumptionRateOffPeak");
                CallRaisePropertyChanged("ConsumptionRatePartPeak");
                CallRaisePropertyChanged("ConsumptionRateSuperOnPeak");
                CallRaisePropertyChanged("ConsumptionRateSuperOffPeak");

                return;
            }

            totalCost = BillRecord.TotalCost.GetValueOrDefault();

            var billItems = BillItemEditors.Cast<BillItemRecordViewModel>().Where(x => x.IsVisible).ToList();
            var billItem = billItems.FirstOrDefault(x => x.BillItemRecord.TOUType == TouType.Consumption)?.BillItemRecord;
            if (billItem != null)
            {
                var touTypeRecordViewModel = MeterTOUTypeEditors?.FirstOrDefault(x => ((MeterTouTypeRecordViewModel)x).MeterTOUTypeRecord.TOUType == TouType.Consumption) as MeterTouTypeRecordViewModel;
                if (touTypeRecordViewModel != null)
                {
                    Unit displayUnit = touTypeRecordViewModel.MeterTOUTypeRecord.DisplayUnit;
                    getUsages(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, displayUnit, out usageSum, out usageMax, out usageOnPeak, out usageOffPeak, out usagePartPeak, out usageSuperOnPeak, out usageSuperOffPeak);
                    getCosts(billItem, touTypeRecordViewModel.MeterTOUTypeRecord, out costSum, out costOnPeak, out costOffPeak, out costPartPeak, out costSuperOnPeak, out costSuperOffPeak);
                }
            }

            // Utility Rate = total cost / sum consumption usages
            if (usageSum.HasValue)
            {
                // No misc or credit adjustment applies in this mode. For example, a total of 1000
                // over a usage of 5000 gives 0.2, whatever the meter's pricing flags say.
                BillRecord.ConsumptionRate = usageSum.Value > 0 ? totalCost / usageSum.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRate = null;
            }

            if (usageOnPeak.HasValue && costOnPeak.HasValue)
            {
                // Here costOnPeak stays nullable in the division. It is known to have a value at
                // this point, so the result matches the .Value form used in the other modes.
                BillRecord.ConsumptionRateOnPeak = usageOnPeak.Value > 0 ? costOnPeak / usageOnPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateOnPeak = null;
            }

            if (usageOffPeak.HasValue && costOffPeak.HasValue)
            {
                BillRecord.ConsumptionRateOffPeak = usageOffPeak.Value > 0 ? costOffPeak / usageOffPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateOffPeak = null;
            }

            if (usagePartPeak.HasValue && costPartPeak.HasValue)
            {
                BillRecord.ConsumptionRatePartPeak = usagePartPeak.Value > 0 ? costPartPeak / usagePartPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRatePartPeak = null;
            }

            if (usageSuperOnPeak.HasValue && costSuperOnPeak.HasValue)
            {
                BillRecord.ConsumptionRateSuperOnPeak = usageSuperOnPeak.Value > 0 ? costSuperOnPeak / usageSuperOnPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateSuperOnPeak = null;
            }

            if (usageSuperOffPeak.HasValue && costSuperOffPeak.HasValue)
            {
                BillRecord.ConsumptionRateSuperOffPeak = usageSuperOffPeak.Value > 0 ? costSuperOffPeak / usageSuperOffPeak.Value.ToDecimal() : (decimal?)0;
            }
            else
            {
                BillRecord.ConsumptionRateSuperOffPeak = null;
            }

            // The consumption notifications go out before the demand section runs, so observers
            // can see the new consumption rates alongside the old demand rates for a moment.
            CallRaisePropertyChanged("ConsumptionRate");
            CallRaisePropertyChanged("ConsumptionRateOnPeak");
            CallRaisePropertyChanged("ConsumptionRateOffPeak");
            CallRaisePropertyChanged("ConsumptionRatePartPeak");
            CallRaisePropertyChanged("ConsumptionRateSuperOnPeak");
            CallRaisePropertyChanged("ConsumptionRateSuperOffPeak");

            // do the demand cost rate calculations
            double? demandUsageSum;
            double? demandUsageMax = null;
            double? demandUsageOnPeak = null;
            double? demandUsageOffPeak = null;
            double? demandUsagePartPeak = null;
            double? demandUsageSuperOnPeak = null;
            double? demandUsageSuperOffPeak = null;
            decimal? demandCostSum = null;
            decimal? demandCostOnPeak = null;
            decimal? demandCostOffPeak = null;
            decimal? demandCostPartPeak = null;
            decimal? demandCostSuperOnPeak = null;
            decimal? demandCostSuperOffPeak = null;

            // The first visible item editor with the Demand TOU type, taken from the same filtered
            // list as the Consumption lookup.
            var billItemDC = billItems.FirstOrDefault(x => x.BillItemRecord.TOUType == TouType.Demand)?.BillItemRecord;
            if (billItemDC != null)
            {
                var touTypeRecordViewModel = MeterTOUTypeEditors?.FirstOrDefault(x => ((MeterTouTypeRecordViewModel)x).MeterTOUTypeRecord.TOUType == TouType.Demand) as MeterTouTypeRecordViewModel;
                if (touTypeRecordViewModel != null)
                {
                    Unit displayUnit = touTypeRecordViewModel.MeterTOUTypeRecord.DisplayUnit;
                    getUsages(billItemDC, touTypeRecordViewModel.MeterTOUTypeRecord, displayUnit, out demandUsageSum, out demandUsageMax, out demandUsageOnPeak, out demandUsageOffPeak, out demandUsagePartPeak, out demandUsageSuperOnPeak, out demandUsageSuperOffPeak);
                    getCosts(billItemDC, touTypeRecordViewModel.MeterTOUTypeRecord, out demandCostSum, out demandCostOnPeak, out demandCostOffPeak, out demandCostPartPeak, out demandCostSuperOnPeak, out demandCostSuperOffPeak);
                }
            }

            // Assigned only when both inputs exist. For example, a demand cost of 900 with a
            // largest period usage of 50 gives 18. Otherwise DemandRate keeps its previous value.
            if (demandUsageMax.HasValue && demandCostSum.HasValue)
            {
                BillRecord.DemandRate = demandUsageMax.Value > 0 ? demandCostSum.Value / demandUsageMax.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsageOnPeak.HasValue && demandCostOnPeak.HasValue)
            {
                BillRecord.DemandRateOnPeak = demandUsageOnPeak.Value > 0 ? demandCostOnPeak.Value / demandUsageOnPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsageOffPeak.HasValue && demandCostOffPeak.HasValue)
            {
                BillRecord.DemandRateOffPeak = demandUsageOffPeak.Value > 0 ? demandCostOffPeak.Value / demandUsageOffPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsagePartPeak.HasValue && demandCostPartPeak.HasValue)
            {
                BillRecord.DemandRatePartPeak = demandUsagePartPeak.Value > 0 ? demandCostPartPeak.Value / demandUsagePartPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsageSuperOnPeak.HasValue && demandCostSuperOnPeak.HasValue)
            {
                BillRecord.DemandRateSuperOnPeak = demandUsageSuperOnPeak.Value > 0 ? demandCostSuperOnPeak.Value / demandUsageSuperOnPeak.Value.ToDecimal() : (decimal?)0;
            }

            if (demandUsageSuperOffPeak.HasValue && demandCostSuperOffPeak.HasValue)
            {
                BillRecord.DemandRateSuperOffPeak = demandUsageSuperOffPeak.Value > 0 ? demandCostSuperOffPeak.Value / demandUsageSuperOffPeak.Value.ToDecimal() : (decimal?)0;
            }

            // These six notifications are raised even when none of the demand assignments above
            // ran.
            CallRaisePropertyChanged("DemandRate");
            CallRaisePropertyChanged("DemandRateOnPeak");
            CallRaisePropertyChanged("DemandRateOffPeak");
            CallRaisePropertyChanged("DemandRatePartPeak");
            CallRaisePropertyChanged("DemandRateSuperOnPeak");
            CallRaisePropertyChanged("DemandRateSuperOffPeak");
        }
        /// <summary>
        /// Reads a period only when the TOU record enables it and the item has a usage for it.
        /// Usage for a disabled period is ignored even if set. usageSum and usageMax stay null only
        /// if no period qualifies. For example, on-peak 50 and off-peak 40 with both enabled give a
        /// sum of 90 and a max of 50.
        /// </summary>
        private void getUsages(BillItemRecord billItem, MeterTouTypeRecord meterTouTypeRecord, Unit unit, out double? usageSum, out double? usageMax, out double? usageOnPeak, out double? usageOffPeak, out double? usagePartPeak, out double? usageSuperOnPeak, out double? usageSuperOffPeak)
        {
            usageSum = null;
            usageMax = null;
            usageOnPeak = null;
            usageOffPeak = null;
            usagePartPeak = null;
            usageSuperOnPeak = null;
            usageSuperOffPeak = null;

            if (meterTouTypeRecord.HasOnPeak)
            {
                if (billItem.OnPeakUsage.HasValue)
                {
                    usageOnPeak = billItem.OnPeakUsage;
                    usageSum = usageSum.GetValueOrDefault() + usageOnPeak.Value;
                    // usageMax starts from the default 0 before Math.Max, so when every qualifying
                    // usage is negative, usageMax comes out as 0 rather than the largest negative
                    // value.
                    usageMax = Math.Max(usageMax.GetValueOrDefault(), usageOnPeak.Value);
                }
            }
            if (meterTouTypeRecord.HasOffPeak)
            {
                if (billItem.OffPeakUsage.HasValue)
                {
                    usageOffPeak = billItem.OffPeakUsage;
                    usageSum = usageSum.GetValueOrDefault() + usageOffPeak.Value;
                    usageMax = Math.Max(usageMax.GetValueOrDefault(), usageOffPeak.Value);
                }
            }
            if (meterTouTypeRecord.HasPartPeak)
            {
                if (billItem.PartPeakUsage.HasValue)
                {
                    usagePartPeak = billItem.PartPeakUsage;
                    usageSum = usageSum.GetValueOrDefault() + usagePartPeak.Value;
                    usageMax = Math.Max(usageMax.GetValueOrDefault(), usagePartPeak.Value);
                }
            }
            if (meterTouTypeRecord.HasSuperOffPeak)
            {
                if (billItem.SuperOffPeakUsage.HasValue)
                {
                    usageSuperOffPeak = billItem.SuperOffPeakUsage;
                    usageSum = usageSum.GetValueOrDefault() + usageSuperOffPeak.Value;
                    usageMax = Math.Max(usageMax.GetValueOrDefault(), usageSuperOffPeak.Value);
                }
            }
            if (meterTouTypeRecord.HasSuperOnPeak)
            {
                if (billItem.SuperOnPeakUsage.HasValue)
                {
                    usageSuperOnPeak = billItem.SuperOnPeakUsage;
                    usageSum = usageSum.GetValueOrDefault() + usageSuperOnPeak.Value;
                    usageMax = Math.Max(usageMax.GetValueOrDefault(), usageSuperOnPeak.Value);
                }
            }

            // Rounding happens after summing, so the sum is rounded from unrounded parts. With two
            // decimals, 1.004 + 1.004 = 2.008 rounds to 2.01, while each part rounds to 1.00.
            // Math.Round here uses banker's rounding at exact midpoints. A null unit leaves every
            // value unrounded.
            if (unit != null)
            {
                // round the usages in case there is a lot of precision on the meter TOU records
                var decimalPlaces = unit.DisplayFormatDecimals();
                if (usageSum.HasValue)
                {
                    usageSum = Math.Round(usageSum.Value, decimalPlaces);
                }
                if (usageMax.HasValue)
                {
                    usageMax = Math.Round(usageMax.Value, decimalPlaces);
                }
                if (usageOnPeak.HasValue)
                {
                    usageOnPeak = Math.Round(usageOnPeak.Value, decimalPlaces);
                }
                if (usageOffPeak.HasValue)
                {
                    usageOffPeak = Math.Round(usageOffPeak.Value, decimalPlaces);
                }
                if (usagePartPeak.HasValue)
                {
                    usagePartPeak = Math.Round(usagePartPeak.Value, decimalPlaces);
                }
                if (usageSuperOffPeak.HasValue)
                {
                    usageSuperOffPeak = Math.Round(usageSuperOffPeak.Value, decimalPlaces);
                }
                if (usageSuperOnPeak.HasValue)
                {
                    usageSuperOnPeak = Math.Round(usageSuperOnPeak.Value, decimalPlaces);
                }
            }
        }

        /// <summary>
        /// Uses the same gating as getUsages: a period's cost counts only if the TOU record enables
        /// it and the item has a value. costSum stays null when no period qualifies. Costs are not
        /// rounded.
        /// </summary>
        private void getCosts(BillItemRecord billItem, MeterTouTypeRecord meterTouTypeRecord,  out decimal? costSum, out decimal? costOnPeak, out decimal? costOffPeak, out decimal? costPartPeak, out decimal? costSuperOnPeak, out decimal? costSuperOffPeak)
        {
            costSum = null;
            costOnPeak = null;
            costOffPeak = null;
            costPartPeak = null;
            costSuperOnPeak = null;
            costSuperOffPeak = null;

            if (meterTouTypeRecord.HasOnPeak)
            {
                if (billItem.OnPeakCost.HasValue)
                {
                    costSum = costSum.GetValueOrDefault() + billItem.OnPeakCost.Value;
                    costOnPeak = billItem.OnPeakCost.Value;
                }
            }
            if (meterTouTypeRecord.HasOffPeak)
            {
                if (billItem.OffPeakCost.HasValue)
                {
                    costSum = costSum.GetValueOrDefault() + billItem.OffPeakCost.Value;
                    costOffPeak = billItem.OffPeakCost.Value;
                }
            }
            if (meterTouTypeRecord.HasPartPeak)
            {
                if (billItem.PartPeakCost.HasValue)
                {
                    costSum = costSum.GetValueOrDefault() + billItem.PartPeakCost.Value;
                    costPartPeak = billItem.PartPeakCost.Value;
                }
            }
            if (meterTouTypeRecord.HasSuperOffPeak)
            {
                if (billItem.SuperOffPeakCost.HasValue)
                {
                    costSum = costSum.GetValueOrDefault() + billItem.SuperOffPeakCost.Value;
                    costSuperOffPeak = billItem.SuperOffPeakCost.Value;
                }
            }
            if (meterTouTypeRecord.HasSuperOnPeak)
            {
                if (billItem.SuperOnPeakCost.HasValue)
                {
                    costSum = costSum.GetValueOrDefault() + billItem.SuperOnPeakCost.Value;
                    costSuperOnPeak = billItem.SuperOnPeakCost.Value;
                }
            }
        }

        /// <summary>
        /// Runs the rate calculation with the meter's current mode once loading has finished. The
        /// guard in CalculateRates can still skip the work when the record is not flagged and a
        /// ConsumptionRate is already present.
        /// </summary>
        protected override void AfterLoadRecord()
        {
            CalculateRates();
        }

        // SM-150: Bill editor, untoggling the misc/tax/credit column should null out the associated
        //          value for the record being saved. When we untoggle the column in the grid
        //          the record being constructed does not yet exist, so these values are dropped.
        protected override void BeforeLeave()
        {
            // A record that is neither dirty nor new is left alone. For each of misc, credit and
            // tax that the meter no longer has, a stored bill value is nulled, the bill is flagged
            // for recalculation and marked dirty. Neither the total nor the rates are recomputed
            // here; the flag makes the next CalculateRates call do that.
            if (!Record.IsDirty && !Record.IsInsertNeeded())
                return;

            var meterRecord = MeterRecordViewModel.MeterRecord;
            decimal? newValue;

            if (!meterRecord.HasMisc)
            {
                newValue = BillRecord.MiscCost;
                if (newValue.HasValue)
                {
                    BillRecord.MiscCost = null;
                    BillRecord.RecalculationRequired = true;
                    BillRecord.OverrideDefaultIsDirty(true);
                }
            }
            if (!meterRecord.HasCredit)
            {
                newValue = BillRecord.CreditCost;
                if (newValue.HasValue)
                {
                    BillRecord.CreditCost = null;
                    BillRecord.RecalculationRequired = true;
                    BillRecord.OverrideDefaultIsDirty(true);
                }
            }
            if (!meterRecord.HasTax)
            {
                newValue = BillRecord.TaxCost;
                if (newValue.HasValue)
                {
                    BillRecord.TaxCost = null;
                    BillRecord.RecalculationRequired = true;
                    BillRecord.OverrideDefaultIsDirty(true);
                }
            }

            // The project is marked dirty whenever the bill is dirty at this point, whether from
            // the clearing above or from earlier edits.
            if (BillRecord.IsDirty)
            {
                Application.Context.ProjectInfo.IsDirty = true;
            }

            // at this point the credit-, tax-, and misc-columns on the bill item editors 
            // have been unchecked (their HasCost values are now false), so reset
            // the related CostColumn value to mirror what Shell is doing.
            ResetBillEditorsCostColumns();
        }

        // SM-142: calculate the new total cost of the bill based on all the related information. When the
        //          total-cost of the bill is changed update the view model and notify the front
        //          end so that it can refresh from there.
        public void RecalculateTotalCostIfNeeded()
        {
            // Only the Calculated total type rebuilds TotalCost. It adds the misc, credit and tax
            // values the meter enables to the item grand total. For example, misc 10, tax 8 and
            // items 500, with credit off, give 518. Other total types keep the entered value.
            // Either way, rates are then recalculated.
            var meterRecord = MeterRecordViewModel.MeterRecord;
            if (meterRecord.TotalTypeValue.Value == BillTotalType.Calculated)
            {
                var newTotalCost = 0M;
                if (meterRecord.HasMisc)
                {
                    newTotalCost += BillRecord.MiscCost.GetValueOrDefault();
                }
                if (meterRecord.HasCredit)
                {
                    // CreditCost is added as stored, so its sign is whatever value the bill holds.
                    newTotalCost += BillRecord.CreditCost.GetValueOrDefault();
                }
                if (meterRecord.HasTax)
                {
                    newTotalCost += BillRecord.TaxCost.GetValueOrDefault();
                }
                newTotalCost += GetGrandTotalFromBillItems();

                UpdateAndNotifyTotalCost(newTotalCost);
            }

            // since computed total cost could have changed update the rate audit calcs too...
            CalculateRates(meterRecord.PricingModeValue.Value);
        }

        // SM-167: The sum computation to produce Total Cost can no longer be static because the grid
        //          containing the BillItems is no longer static.
        // Produces the total by summing the costs of all the
        //  visible bill item tou columns.
        public decimal GetGrandTotalFromBillItems()
        {
            // totalCost starts at 0, so it is never null, and the final GetValueOrDefault only
            // unwraps it. Only TOU editors that are visible and have HasDetailedCost contribute.
            // Their enabled period costs on the matching item are added, with null costs counted
            // as zero.
            decimal? totalCost = 0M;

            // Visibility here is that of the meter's TOU editor, not of the bill item editor. The
            // bill item is found by TOU type whether or not its own editor is visible.
            foreach (MeterTouTypeRecordViewModel touTypeViewModel in MeterTOUTypeEditors)
            {
                if (touTypeViewModel.IsVisible)
                {
                    var touTypeRecord = touTypeViewModel.MeterTOUTypeRecord;
                    if (touTypeRecord.HasDetailedCost)
                    {
                        var billItemRecord = GetBillItemRecordByMeterTOUTypeRecord(touTypeRecord);
                        if (billItemRecord != null)
                        {
                            if (touTypeRecord.HasOnPeak)
                            {
                                totalCost = totalCost + billItemRecord.OnPeakCost.GetValueOrDefault();
                            }
                            if (touTypeRecord.HasOffPeak)
                            {
                                totalCost = totalCost + billItemRecord.OffPeakCost.GetValueOrDefault();
                            }
                            if (touTypeRecord.HasPartPeak)
                            {
                                totalCost = totalCost + billItemRecord.PartPeakCost.GetValueOrDefault();
                            }
                            if (touTypeRecord.HasSuperOffPeak)
                            {
                                totalCost = totalCost + billItemRecord.SuperOffPeakCost.GetValueOrDefault();
                            }
                            if (touTypeRecord.HasSuperOnPeak)
                            {
                                totalCost = totalCost + billItemRecord.SuperOnPeakCost.GetValueOrDefault();
                            }
                        }
                    }

                }
            }

            return totalCost.GetValueOrDefault();
        }

        public MeterTouTypeRecordViewModel GetMeterTouTypeEditorByTouType(TouType touType)
        {
            // Linear scan that returns the first editor with a matching TOU type, or null when
            // none matches.
            foreach (MeterTouTypeRecordViewModel editor in MeterTOUTypeEditors)
            {
                if (editor.MeterTOUTypeRecord.TOUType == touType)
                    return editor;
            }
            return null;
        }

        // SM-175: Bill editor changing the misc/credit/tax column selection for an TOU type should clear the total cost                
        public void ResetBillEditorsCostColumns()
        {
            // For each visible TOU editor that has a Meter, the matching bill item loses the cost
            // of every period the TOU record disables. When HasDetailedCost is false, it loses all
            // five costs. Each cleared value marks the item dirty. TotalCost is not recomputed
            // here.
            foreach (MeterTouTypeRecordViewModel touTypeViewModel in MeterTOUTypeEditors)
            {
                if (touTypeViewModel.IsVisible)
                {
                    var touTypeRecord = touTypeViewModel.MeterTOUTypeRecord;
                    // A TOU editor whose record or record's Meter is null is skipped, and so is
                    // its bill item.
                    if (touTypeRecord?.Meter != null)
                    {
                        var billItemRecord = GetBillItemRecordByMeterTOUTypeRecord(touTypeRecord);
                        if (billItemRecord != null)
                        {
                            decimal? existingValue;
                            // For example, with HasDetailedCost false, every stored period cost is
                            // cleared, whatever HasOnPeak and the other period flags say.
                            if (!touTypeRecord.HasOnPeak || !touTypeRecord.HasDetailedCost)
                            {
                                existingValue = billItemRecord.OnPeakCost;
                                if (existingValue.HasValue)
                                {
                                    billItemRecord.OnPeakCost = null;
                                    billItemRecord.OverrideDefaultIsDirty(true);
                                }
                            }
                            if (!touTypeRecord.HasOffPeak || !touTypeRecord.HasDetailedCost)
                            {
                                existingValue = billItemRecord.OffPeakCost;
                                if (existingValue.HasValue)
                                {
                                    billItemRecord.OffPeakCost = null;
                                    billItemRecord.OverrideDefaultIsDirty(true);
                                }
                            }
                            if (!touTypeRecord.HasPartPeak || !touTypeRecord.HasDetailedCost)
                            {
                                existingValue = billItemRecord.PartPeakCost;
                                if (existingValue.HasValue)
                                {
                                    billItemRecord.PartPeakCost = null;
                                    billItemRecord.OverrideDefaultIsDirty(true);
                                }
                            }
                            if (!touTypeRecord.HasSuperOffPeak || !touTypeRecord.HasDetailedCost)
                            {
                                existingValue = billItemRecord.SuperOffPeakCost;
                                if (existingValue.HasValue)
                                {
                                    billItemRecord.SuperOffPeakCost = null;
                                    billItemRecord.OverrideDefaultIsDirty(true);
                                }
                            }
                            if (!touTypeRecord.HasSuperOnPeak || !touTypeRecord.HasDetailedCost)
                            {
                                existingValue = billItemRecord.SuperOnPeakCost;
                                if (existingValue.HasValue)
                                {
                                    billItemRecord.SuperOnPeakCost = null;
                                    billItemRecord.OverrideDefaultIsDirty(true);
                                }
                            }

                            // IsDirty also reflects edits made earlier, so the bill can be flagged
                            // for recalculation here even when this method cleared nothing.
                            if (billItemRecord.IsDirty)
                            {
                                BillRecord.RecalculationRequired = true;
                                Application.Context.ProjectInfo.IsDirty = true;
                            }
                        }

                    }
                }
            }
        }

        // SM-167: Updates the TotalCost, grandtotal text box and the bill-level rates (via RateAudit cell)
        public void UpdateAndNotifyTotalCost(decimal newTotalCost)
        {
            // The old total is nullable. A null old total compared with any new value, 0 included,
            // counts as a change, so a missing total gets filled in. An equal value does nothing:
            // no notification, no flag, no dirty marking.
            var oldTotalCost = BillRecord.TotalCost;
            if (oldTotalCost != newTotalCost)
            {
                BillRecord.TotalCost = newTotalCost;
                CallRaisePropertyChanged("TotalCost");
                // Setting the flag guarantees that the CalculateRates call that follows in
                // RecalculateTotalCostIfNeeded actually reruns instead of taking its early exit.
                BillRecord.RecalculationRequired = true;
                BillRecord.OverrideDefaultIsDirty(true);
                Application.Context.ProjectInfo.IsDirty = true;
            }
        }

        public BillItemRecord GetBillItemRecordByMeterTOUTypeRecord(MeterTouTypeRecord touTypeRecord)
        {
            // Returns null when no item editor has this TOU type. touTypeRecord itself must not be
            // null.
            var billItem = GetBillItemEditorByTouType(touTypeRecord.TOUType);
            return billItem?.BillItemRecord;
        }

        public BillItemRecordViewModel GetBillItemEditorByTouType(TouType touType)
        {
            // Returns the first editor with a matching TOU type, whether or not it is visible. The
            // hard cast in the foreach requires every element to be a BillItemRecordViewModel.
            foreach (BillItemRecordViewModel editor in BillItemEditors)
            {
                if (editor.BillItemRecord.TOUType == touType)
                    return editor;
            }
            return null;
        }

        /// <summary>
        /// Ensure any removed TOU Types, after a variances process, are removed form the BillItemEditors.
        /// </summary>
        public static void RefreshBillItemEditorsOnNew(BillRecordViewModel billRecordViewModel, GridBindingList<RecordViewModel> MeterTOUTypeEditors)
        {
            // Discards every existing item editor and its data. It then builds one empty
            // BillItemRecord per TOU editor, in the same order, copying the TOU type and display
            // unit. Hidden TOU editors produce hidden item editors, so both lists keep the same
            // length and order.
            billRecordViewModel.BillItemEditors.Clear();

            foreach (RecordViewModel editor in MeterTOUTypeEditors)
            {
                var billItemRecord = new BillItemRecord();

                // create a bill editor instance
                var touTypeRecord = (editor as MeterTouTypeRecordViewModel).MeterTOUTypeRecord;
                billItemRecord.TOUType = touTypeRecord.TOUType;
                billItemRecord.DisplayUnit = touTypeRecord.DisplayUnit;
                RecordViewModel vm = new BillItemRecordViewModel(billItemRecord)
                {
                    ParentRecordViewModel = billRecordViewModel,
                };
                billRecordViewModel.BillItemEditors.Add(vm);
                ((BillItemRecordViewModel)vm).IsVisible = editor.IsVisible;
            }
        }

        /// <summary>
        /// Fills a meter's collection of bill editors from the data reader. ViewModel is write-only
        /// from outside and must be set before RefreshChildCollection runs, because that method
        /// reads ViewModel's TOU editor list and dates.
        /// </summary>
        public class Refresher : IChildEditorCollectionRefresher
        {
            public MeterViewModel ViewModel { private get; set; }

            public void RefreshChildCollection(object parentEditor, GridBindingList<RecordViewModel> childEditorCollection, CancellationToken token)
            {
                // parentEditor must be a MeterRecordViewModel. Otherwise meterView is null and the
                // next line throws.
                MeterRecordViewModel meterView = parentEditor as MeterRecordViewModel;
                IList<Bill> bills = Application.DataReader.GetBillsByMeterId(meterView.Record.Id);

                // The collection is cleared only after the bills have been read, so the old
                // editors stay in place while the data read runs.
                childEditorCollection.Clear();
                foreach (Bill bill in bills)
                {
                    // Each bill gets a new empty BillRecord, and the meter parent is set in the
                    // initializer before the domain bill is applied.
                    RecordViewModel viewModel = new BillRecordViewModel(new BillRecord())
                    {
                        ParentRecordViewModel = meterView,
                    };

                    viewModel.ApplyDomainObjectToRecord(bill);
                    // After each editor is added, it receives the meter view model's
                    // MeterTOUTypeEditors list itself, so every bill of the meter shares one TOU
                    // editor instance.
                    childEditorCollection.Add(viewModel);

                    ((BillRecordViewModel)viewModel).MeterTOUTypeEditors = ViewModel.MeterTOUTypeEditors;
                }

                ViewModel.ResetDefaultDates(); // sets startedits to the last existing bill record
                // Start dates are recomputed only once every bill editor has been added and the
                // default dates have been reset.
                ViewModel.CalculateStartDates();
            }
        }
    }
}

/*
 * Wires the meter editor's controls to its view models once the view models exist. A binding proxy
 * built from the current meter record serves as the single source for the text, check, radio,
 * combo and date controls. Custom property descriptors on the bill, note and event lists map grid
 * column field names to values read from each row's record. Handlers are also attached to the view
 * models' change events. The method is meant to run once per view, since each call adds bindings
 * and event handlers again.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GalaSoft.MvvmLight;
using Sytebex.Data.Model;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.BindingSupport;
using GalaSoft.MvvmLight.Command;


namespace Sytebex.Shell.View
{
    public partial class MeterView : BaseView
    {
        /// <summary>
        /// Every binding names a binder property as a string, so a misspelled or renamed property
        /// is not caught at compile time. Calling this a second time adds a second binding to the
        /// same control property, which WinForms rejects, and attaches every event handler again.
        /// </summary>
        private void BindToViewModel()
        {
            // The proxy is built only from the MeterRecord present at this moment. A record that
            // replaces it later is not covered by these bindings.
            var binder = new VmBindingProxy();
            binder.AddFromType<MeterRecord>(meterViewModel.MeterRecordViewModel.MeterRecord);
            _reverseMode.DataBindings.Add("IsOn", binder, "IsReverse");
            _title.DataBindings.Add("Text", binder, "Name");
            _name.DataBindings.Add("EditValue", binder, "Name");
            _account.DataBindings.Add("EditValue", binder, "AccountNumber");
            _number.DataBindings.Add("EditValue", binder, "MeterNumber");
            _description.DataBindings.Add("EditValue", binder, "Description");

            // ViewUtils.BindCheckBox is used for check boxes in place of a direct DataBindings.Add
            // call.
            ViewUtils.BindCheckBox(_addYear1Tuning, binder, "IsUsingYear1Tuning");
            ViewUtils.BindCheckBox(_maxDeltaTDemand, binder, "MaxDeltaTDemand");
            ViewUtils.BindCheckBox(chk_IncludeInPortfolioStatistic, binder, "IncludeInPortfolioStatistic");
            ViewUtils.BindCheckBox(_enableMultipleTargets, binder, "EnabledForMultipleTargets");

            // OnPropertyChanged writes each edit to the source as soon as the value changes. The
            // default mode, OnValidation, writes it only when the control validates. The false
            // argument turns formatting off.
            _target2Multiplier.DataBindings.Add("EditValue", binder, "Target2Multiplier", false,
                DataSourceUpdateMode.OnPropertyChanged);

            // The radio items get their enum values before the binding is added, so the bound
            // EditValue can match an item from the first read. The designer must supply at least
            // two items, or the index access throws.
            rgDDCalcMethod.Properties.Items[0].Value = DDCalculationMethod.DailyDegreeDays;
            rgDDCalcMethod.Properties.Items[1].Value = DDCalculationMethod.DegreeHours24;
            rgDDCalcMethod.DataBindings.Add("EditValue", binder, "DegreeDaysCalculationMethod");
                
            // Cutoff settings: each pair of boxes binds one box to a property and the other to the
            // same name prefixed with Not.
            se_CutOffDays.DataBindings.Add("Value", binder, "BillCutoffDay");
            ViewUtils.BindCheckBox(chk_CutOffManual, binder, "BillCutoffManual");
            ViewUtils.BindCheckBox(chk_CutOffAutomatic, binder, "NotBillCutoffManual");
            ViewUtils.BindCheckBox(chk_CutOffStart, binder, "BillCutoffDayStart");
            ViewUtils.BindCheckBox(chk_CutOffEnd, binder, "NotBillCutoffDayStart");


            ViewUtils.BindCheckBox(checkEditMisc, binder, "HasMisc");
            ViewUtils.BindCheckBox(checkEditCredit, binder, "HasCredit");
            ViewUtils.BindCheckBox(checkEditTax, binder, "HasTax");
            dateEditFirstBill.DataBindings.Add("EditValue", binder, "FirstBillDate", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each combo gets its item list from MeterRecordViewModel and binds its selection to
            // the named binder property.
            ViewUtils.BindComboBox(lookUpEditUtility, binder, meterViewModel.MeterRecordViewModel.AllUtilities, "Utility");
            ViewUtils.BindComboBox(lookUpEditTotal, binder, meterViewModel.MeterRecordViewModel.TotalTypes, "TotalTypeValue");
            ViewUtils.BindComboBox(_costCalcMethod, binder, meterViewModel.MeterRecordViewModel.PricingModes, "PricingModeValue");
            ViewUtils.BindComboBox(_pricingMinimumMode, binder, meterViewModel.MeterRecordViewModel.PricingMinimumKinds, "PricingMinimumModeValue");
            ViewUtils.BindComboBox(_pricingMaximumMode, binder, meterViewModel.MeterRecordViewModel.PricingMaximumKinds, "PricingMaximumModeValue");

            // The handlers attached to the meter record view model, its record and the rate groups
            // are defined elsewhere in this partial class. They are never detached here.
            meterViewModel.MeterRecordViewModel.PropertyChanged += MeterRecordView_PropertyChanged;
            meterViewModel.MeterRecordViewModel.MeterRecord.PropertyChanged += MeterRecord_PropertyChanged;
            meterViewModel.RateGroupsViewModel.PropertyChanged += MeterRateGroup_PropertyChanged;

            // Pricing limit controls. These use the default update mode, so their values reach the
            // record only when the control validates.
            ViewUtils.BindCheckBox(_adjustMiscCost, binder, "IsPricingAdjustMisc");
            ViewUtils.BindCheckBox(_adjustCreditCost, binder, "IsPricingAdjustCredit");
            _minUsage.DataBindings.Add("EditValue", binder, "PricingMinimumUsage");
            _minDemand.DataBindings.Add("EditValue", binder, "PricingMinimumDemand");
            _maxUsage.DataBindings.Add("EditValue", binder, "PricingMaximumUsage");
            _maxDemand.DataBindings.Add("EditValue", binder, "PricingMaximumDemand");
            _monthMinEscalctionFactor.DataBindings.Add("EditValue", binder, "MonthlyMinimumEscalationFactor");
            _monthMinEscalctionDate.DataBindings.Add("EditValue", binder, "MonthlyMinimumEscalationDate");
            _monthMaxEscalctionFactor.DataBindings.Add("EditValue", binder, "MonthlyMaximumEscalationFactor");
            _monthMaxEscalctionDate.DataBindings.Add("EditValue", binder, "MonthlyMaximumEscalationDate");

            _contractDemand.DataBindings.Add("EditValue", binder, "ContractDemand", false,
                DataSourceUpdateMode.OnPropertyChanged);
            _demandCredit.DataBindings.Add("EditValue", binder, "DemandCredit", false,
                DataSourceUpdateMode.OnPropertyChanged);

            // The rate group grid binds straight to the view model's item list, without a proxy or
            // extra descriptors.
            _rateGroups.DataSource = meterViewModel.RateGroupsViewModel.MeterRateGridItems;
            // The bill list is kept in the billGridDataSource field. Each descriptor below pairs a
            // name with two selectors: one casts a row's Record to BillRecord, and one reads a
            // value from it. A row whose Record is not a BillRecord throws InvalidCastException
            // when that column is read.
            billGridDataSource = meterViewModel.BillEditors;
            billGridDataSource.AddPropertyDescriptor<BillRecord, bool>("Estimated",
                x => (BillRecord)x.Record, x => x.Estimated);
            // A column's FieldName must match the descriptor name exactly; if it does not, the
            // column shows no data.
            bandedGridColumnEstimated.FieldName = "Estimated";

            billGridDataSource.AddPropertyDescriptor<BillRecord, DateTime>("PeriodMonthDateTime",
                x => (BillRecord)x.Record, x => x.PeriodMonthDateTime);
            bandedGridColumnReportingMonth.FieldName = "PeriodMonthDateTime";

            billGridDataSource.AddPropertyDescriptor<BillRecord, DateTime>("StartDate",
                x => (BillRecord)x.Record, x => x.StartDate);
            bandedGridColumnPeriodStart.FieldName = "StartDate";

            billGridDataSource.AddPropertyDescriptor<BillRecord, DateTime>("EndDate",
                x => (BillRecord)x.Record, x => x.EndDate);
            bandedGridColumnPeriodEnd.FieldName = "EndDate";

            // Money and rate columns use decimal?, so a bill with no value shows an empty cell
            // rather than zero.
            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("TotalCost",
                x => (BillRecord)x.Record, x => x.TotalCost);
            bandedGridColumnTotal.FieldName = "TotalCost";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("MiscCost",
                x => (BillRecord)x.Record, x => x.MiscCost);
            bandedGridColumnMisc.FieldName = "MiscCost";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("CreditCost",
                x => (BillRecord)x.Record, x => x.CreditCost);
            bandedGridColumnCredit.FieldName = "CreditCost";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("TaxCost",
                x => (BillRecord)x.Record, x => x.TaxCost);
            bandedGridColumnTax.FieldName = "TaxCost";

            // The rate columns are grouped as consumption and demand, each with on-peak, off-peak,
            // part-peak, super-on-peak and super-off-peak variants. Each variant needs its own
            // descriptor and matching FieldName.
            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("ConsumptionRate",
                x => (BillRecord)x.Record, x => x.ConsumptionRate);
            gridColumnConsumptionRate.FieldName = "ConsumptionRate";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("ConsumptionRateOnPeak",
                x => (BillRecord)x.Record, x => x.ConsumptionRateOnPeak);
            gridColumnConsumptionRateOnPeak.FieldName = "ConsumptionRateOnPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("ConsumptionRateOffPeak",
                x => (BillRecord)x.Record, x => x.ConsumptionRateOffPeak);
            gridColumnConsumptionRateOffPeak.FieldName = "ConsumptionRateOffPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("ConsumptionRatePartPeak",
                x => (BillRecord)x.Record, x => x.ConsumptionRatePartPeak);
            gridColumnConsumptionRatePartPeak.FieldName = "ConsumptionRatePartPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("ConsumptionRateSuperOnPeak",
                x => (BillRecord)x.Record, x => x.ConsumptionRateSuperOnPeak);
            gridColumnConsumptionRateSuperOnPeak.FieldName = "ConsumptionRateSuperOnPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("ConsumptionRateSuperOffPeak",
                x => (BillRecord)x.Record, x => x.ConsumptionRateSuperOffPeak);
            gridColumnConsumptionRateSuperOffPeak.FieldName = "ConsumptionRateSuperOffPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("DemandRate",
                x => (BillRecord)x.Record, x => x.DemandRate);
            gridColumnDemandRate.FieldName = "DemandRate";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("DemandRateOnPeak",
                x => (BillRecord)x.Record, x => x.DemandRateOnPeak);
            gridColumnDemandRateOnPeak.FieldName = "DemandRateOnPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("DemandRateOffPeak",
                x => (BillRecord)x.Record, x => x.DemandRateOffPeak);
            gridColumnDemandRateOffPeak.FieldName = "DemandRateOffPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("DemandRatePartPeak",
                x => (BillRecord)x.Record, x => x.DemandRatePartPeak);
            gridColumnDemandRatePartPeak.FieldName = "DemandRatePartPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("DemandRateSuperOnPeak",
                x => (BillRecord)x.Record, x => x.DemandRateSuperOnPeak);
            gridColumnDemandRateSuperOnPeak.FieldName = "DemandRateSuperOnPeak";

            billGridDataSource.AddPropertyDescriptor<BillRecord, decimal?>("DemandRateSuperOffPeak",
                x => (BillRecord)x.Record, x => x.DemandRateSuperOffPeak);
            gridColumnDemandRateSuperOffPeak.FieldName = "DemandRateSuperOffPeak";

            // Notes get Date, UserName and Note descriptors. The events list uses the same names
            // without conflict, because each list holds its own descriptors.
            var noteBindingList = meterViewModel.MeterNotes;

            noteBindingList.AddPropertyDescriptor<MeterNoteItemRecord, DateTime>("Date",
               x => (MeterNoteItemRecord)x.Record, x => x.Date);
            gridColumnDate.FieldName = "Date";

            noteBindingList.AddPropertyDescriptor<MeterNoteItemRecord, string>("UserName",
               x => (MeterNoteItemRecord)x.Record, x => x.UserName);
            gridColumnUser.FieldName = "UserName";

            noteBindingList.AddPropertyDescriptor<MeterNoteItemRecord, string>("Note",
               x => (MeterNoteItemRecord)x.Record, x => x.Note);
            gridColumnNote.FieldName = "Note";

            // The notes list is assigned as the grid's data source only after its descriptors are
            // registered, so the grid finds them when it first reads the list's properties.
            gridMeterNotes.DataSource = noteBindingList;

            // Event rows add a long Id and a Description to the fields that notes have. All
            // descriptors are added before the grid is bound, as with the notes list.
            meterViewModel.MeterEvents.AddPropertyDescriptor<MeterEventItemRecord, long>("Id",
                x => (MeterEventItemRecord)x.Record, x => x.Id);
            eventsGridColumnId.FieldName = "Id";

            meterViewModel.MeterEvents.AddPropertyDescriptor<MeterEventItemRecord, DateTime>("Date",
               x => (MeterEventItemRecord)x.Record, x => x.Date);
            eventsGridColumnDate.FieldName = "Date";

            meterViewModel.MeterEvents.AddPropertyDescriptor<MeterEventItemRecord, string>("UserName",
               x => (MeterEventItemRecord)x.Record, x => x.UserName);
            eventsGridColumnUser.FieldName = "UserName";

            meterViewModel.MeterEvents.AddPropertyDescriptor<MeterEventItemRecord, string>("Note",
               x => (MeterEventItemRecord)x.Record, x => x.Note);
            eventsGridColumnNote.FieldName = "Note";

            meterViewModel.MeterEvents.AddPropertyDescriptor<MeterEventItemRecord, string>("Description",
               x => (MeterEventItemRecord)x.Record, x => x.Description);
            eventsGridColumnDescription.FieldName = "Description";

            gridMeterEvents.DataSource = meterViewModel.MeterEvents;

            // The monthly minimum and maximum view models are separate from meterViewModel, so
            // they get their own change handlers.
            monthlyMinViewModel.PropertyChanged += MonthlyMinimumView_PropertyChanged;
            monthlyMaxViewModel.PropertyChanged += MonthlyMaximumView_PropertyChanged;

            // This call comes last, after every binding and handler is in place, and passes this
            // view to MeterControl.Initialize.
            Application.WinFormsContainer.MeterControl.Initialize(this);
        }
    }
}

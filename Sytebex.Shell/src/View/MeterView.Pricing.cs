/*
 * Keeps the meter screen's pricing controls and its banded bill grid in step with the meter's
 * pricing mode and its time-of-use records, and handles the first-bill date and the editor-change
 * message that loads a meter. A pricing-mode change runs PricingControlsRefresh, which sets
 * control visibility and then decides whether the demand-rate column shows. Property changes on
 * time-of-use records and their view models go through ShowHideGridColumn and ShowHideGridBand.
 * These toggle both visibility and customization-form presence, and hide a band once none of its
 * columns is visible. Columns and bands are found by scanning dynamicColumns and dynamicBands by
 * their Tag, and a failed lookup throws DevelopmentException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Record;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Utils;
using Sytebex.Shell.ViewModel;

namespace Sytebex.Shell.View {
    public partial class MeterView : BaseView {
        /// <summary>
        /// Lays out the pricing panel for the record's pricing mode, then runs four follow-up calls
        /// for every mode, including any mode the switch does not list. UtilityRate shows the
        /// min/max editors but disables them, shows the contract-demand and demand-credit panels
        /// and the rate group. AverageUtility enables consumption and demand min/max. AverageTotal
        /// shows only the consumption min/max.
        /// </summary>
        private void PricingControlsRefresh(MeterRecord record) {

            switch (record.PricingModeValue.Value) {
                case PricingModeKind.UtilityRate:
                    panelPricingMinMaxMode.Visible = false;
                    _adjustMiscCost.Visible = false;
                    _adjustCreditCost.Visible = false;

                    _minUsage.Enabled = false;
                    _minUsage.Visible = true;
                    _maxUsage.Enabled = false;
                    _maxUsage.Visible = true;
                    labelMinConsumptionUnit.Enabled = false;
                    labelMinConsumptionUnit.Visible = true;
                    labelMaxConsumptionUnit.Enabled = false;
                    labelMaxConsumptionUnit.Visible = true;
                    _minDemand.Enabled = false;
                    _minDemand.Visible = true;
                    _maxDemand.Enabled = false;
                    _maxDemand.Visible = true;
                    labelMinDemandUnit.Enabled = false;
                    labelMinDemandUnit.Visible = true;
                    labelMaxDemandUnit.Enabled = false;
                    labelMaxDemandUnit.Visible = true;

                    panelContractDemand.Visible = true;
                    panelDemandCredit.Visible = true;

                    // UtilityRate collapses the utility pricing group to its minimum height, while
                    // both average modes stretch it to its maximum height.
                    groupControlUtilityPricing.Height = groupControlUtilityPricing.MinimumSize.Height;
                    groupControlRateGroup.Visible = true;
                    break;

                case PricingModeKind.AverageUtility:
                    groupControlRateGroup.Visible = false;
                    groupControlUtilityPricing.Height = groupControlUtilityPricing.MaximumSize.Height;
                    panelPricingMinMaxMode.Visible = true;
                    _adjustMiscCost.Visible = true;
                    _adjustCreditCost.Visible = true;
                    // The two average modes give the adjust buttons different captions:
                    // AverageUtility uses the consumption-and-demand text on both, while
                    // AverageTotal uses consumption text for misc and demand text for credit.
                    _adjustMiscCost.Text = Strings.ResourceManager.GetString("AdjustMiscCostConsumptionDemand");
                    _adjustCreditCost.Text = Strings.ResourceManager.GetString("AdjustCreditCostConsumptionDemand");

                    _minUsage.Enabled = true;
                    _minUsage.Visible = true;
                    _maxUsage.Enabled = true;
                    _maxUsage.Visible = true;
                    labelMinConsumptionUnit.Enabled = true;
                    labelMinConsumptionUnit.Visible = true;
                    labelMaxConsumptionUnit.Enabled = true;
                    labelMaxConsumptionUnit.Visible = true;

                    _minDemand.Enabled = true;
                    _minDemand.Visible = true;
                    _maxDemand.Enabled = true;
                    _maxDemand.Visible = true;
                    labelMinDemandUnit.Enabled = true;
                    labelMinDemandUnit.Visible = true;
                    labelMaxDemandUnit.Enabled = true;
                    labelMaxDemandUnit.Visible = true;

                    panelContractDemand.Visible = false;
                    panelDemandCredit.Visible = false;

                    // Both average modes set lastRateGroupId to -1; UtilityRate leaves whatever
                    // value it held.
                    lastRateGroupId = -1;
                    break;

                case PricingModeKind.AverageTotal:
                    groupControlRateGroup.Visible = false;
                    groupControlUtilityPricing.Height = groupControlUtilityPricing.MaximumSize.Height;
                    panelPricingMinMaxMode.Visible = true;
                    _adjustMiscCost.Visible = true;
                    _adjustCreditCost.Visible = true;
                    _adjustMiscCost.Text = Strings.ResourceManager.GetString("AdjustMiscCostConsumption");
                    _adjustCreditCost.Text = Strings.ResourceManager.GetString("AdjustCreditCostDemand");

                    _minUsage.Enabled = true;
                    _minUsage.Visible = true;
                    labelMinConsumptionUnit.Enabled = true;
                    labelMinConsumptionUnit.Visible = true;

                    _minDemand.Enabled = true;
                    // Enabled stays true while Visible is false, so in AverageTotal the demand
                    // min/max editors and their unit labels are simply hidden.
                    _minDemand.Visible = false;
                    labelMinDemandUnit.Enabled = true;
                    labelMinDemandUnit.Visible = false;

                    _maxUsage.Enabled = true;
                    _maxUsage.Visible = true;
                    labelMaxConsumptionUnit.Enabled = true;
                    labelMaxConsumptionUnit.Visible = true;

                    _maxDemand.Enabled = true;
                    _maxDemand.Visible = false;
                    labelMaxDemandUnit.Enabled = true;
                    labelMaxDemandUnit.Visible = false;

                    panelContractDemand.Visible = false;
                    panelDemandCredit.Visible = false;

                    lastRateGroupId = -1;
                    break;
            }
            ShowHideMonthlyMinimumRates();
            ShowHideMonthlyMaximumRates();
            RecalculateActualRates(record.PricingModeValue.Value);
            DisplayRateGroupStructure();
        }

        /// <summary>
        /// Despite the name, nothing is calculated here; only gridColumnDemandRate is shown or
        /// hidden. AverageUtility always shows it, AverageTotal never does, and UtilityRate shows
        /// it only when a Demand time-of-use record exists with both HasDetailedCost and
        /// HasDetailedRates set.
        /// </summary>
        private void RecalculateActualRates(PricingModeKind PricingMode) {

            // Takes the first editor record whose TOU type is Demand; if there is none,
            // demandRecord is null and the UtilityRate branch below evaluates to false.
            var demandRecord =
                meterViewModel.MeterTOUTypeEditors.Select(x => x.Record).
                          FirstOrDefault(x => (x as MeterTouTypeRecord).TOUType == TouType.Demand) as MeterTouTypeRecord;

            // Example: UtilityRate with a Demand record where HasDetailedCost is true but
            // HasDetailedRates is false gives false, so the column is hidden.
            bool showActualRatesColumns = (PricingMode == PricingModeKind.AverageUtility) ||
                                        (PricingMode == PricingModeKind.UtilityRate && demandRecord != null && demandRecord.HasDetailedCost && demandRecord.HasDetailedRates);
            ShowHideGridColumn(showActualRatesColumns, gridColumnDemandRate);
        }

        /// <summary>
        /// 2011-03-15-02. Show hide rate columns
        /// </summary>
        private void MeterTOUTypeEditorPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Handles property changes raised by a time-of-use record view model, so the sender
            // must be a MeterTouTypeRecordViewModel or the cast throws InvalidCastException.
            // Property names not listed in the switch are ignored.
            var meterTouTypeRecordViewModel = (MeterTouTypeRecordViewModel)sender;
            switch (e.PropertyName) {
                case "IsVisible":
                    // Toggles the whole band of this TOU type; a request to show it is ignored by
                    // ShowHideGridBand when the band has no visible column.
                    ShowHideGridBand(meterTouTypeRecordViewModel.IsVisible, GetGridBandBy(meterTouTypeRecordViewModel.MeterTOUTypeRecord.TOUType));
                    break;

                case "IsShowSumMaxUsage":
                    // The column is found by the TOU type and the literal binding path, so the
                    // path must match a BillItemGridColumn tag or DevelopmentException is thrown.
                    ShowHideGridColumn(meterTouTypeRecordViewModel.IsShowSumMaxUsage.Value, GetGridColumnBy(meterTouTypeRecordViewModel.MeterTOUTypeRecord.TOUType, "SumMaxUsage"));
                    break;

                case "IsShowSumMaxCost":
                    ShowHideGridColumn(meterTouTypeRecordViewModel.IsShowSumMaxCost.Value, GetGridColumnBy(meterTouTypeRecordViewModel.MeterTOUTypeRecord.TOUType, "SumMaxCost"));
                    break;
            }
        }
        /// <summary>
        /// 2011-03-15-02. Show hide rate columns
        /// </summary>
        private void MeterTOUTypeRecordPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Handles property changes on a time-of-use record. For Demand or Consumption records,
            // any property change flags the dependent views to reread their data. The named
            // properties then update the usage, cost and rate columns, and the demand-rate column
            // is re-evaluated at the end.
            var meterTouTypeRecord = (MeterTouTypeRecord)sender;

            if (meterTouTypeRecord.TOUType == TouType.Demand) {
                // A Demand record has demand when any of its five periods is set. For example,
                // only HasOffPeak being true still sets HasDemand on all three editor view models.
                if (meterTouTypeRecord.HasOnPeak || meterTouTypeRecord.HasOffPeak || meterTouTypeRecord.HasPartPeak || meterTouTypeRecord.HasSuperOffPeak || meterTouTypeRecord.HasSuperOnPeak) {
                    baselineEditorViewModel.HasDemand = true;
                    postRetrofitEditorViewModel.HasDemand = true;
                    year1tuningEditorViewModel.HasDemand = true;
                } else {
                    baselineEditorViewModel.HasDemand = false;
                    postRetrofitEditorViewModel.HasDemand = false;
                    year1tuningEditorViewModel.HasDemand = false;
                }
                // These reread flags are set on every property change of a Demand record, not only
                // on the properties handled in the switch below.
                baselineEditorViewModel.RereadDataBeforeNextDisplay = true;
                postRetrofitEditorViewModel.RereadDataBeforeNextDisplay = true;
                year1tuningEditorViewModel.RereadDataBeforeNextDisplay = true;
                scenarioViewModel.RereadDataBeforeNextDisplay = true;
                compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
                SimActualViewModel.RereadDataBeforeNextDisplay = true;
            }
            if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                baselineEditorViewModel.RereadDataBeforeNextDisplay = true;
                postRetrofitEditorViewModel.RereadDataBeforeNextDisplay = true;
                year1tuningEditorViewModel.RereadDataBeforeNextDisplay = true;
                scenarioViewModel.RereadDataBeforeNextDisplay = true;
                compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;
                SimActualViewModel.RereadDataBeforeNextDisplay = true;
            }

            switch (e.PropertyName) {
                // Each period follows the same rule: the usage column tracks the period flag, the
                // cost column also needs HasDetailedCost, and the rate column needs the flag,
                // HasDetailedCost and HasDetailedRates. Example: HasOnPeak and HasDetailedCost
                // true with HasDetailedRates false shows usage and cost and hides the rate column.
                case "HasOnPeak":
                    ShowHideUsageCostColumns(meterTouTypeRecord.HasOnPeak, meterTouTypeRecord, "OnPeak");
                    if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateOnPeak);
                    } else if (meterTouTypeRecord.TOUType == TouType.Demand) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateOnPeak);
                    }
                    break;
                case "HasOffPeak":
                    ShowHideUsageCostColumns(meterTouTypeRecord.HasOffPeak, meterTouTypeRecord, "OffPeak");
                    if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateOffPeak);
                    } else if (meterTouTypeRecord.TOUType == TouType.Demand) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateOffPeak);
                    }
                    break;
                case "HasPartPeak":
                    ShowHideUsageCostColumns(meterTouTypeRecord.HasPartPeak, meterTouTypeRecord, "PartPeak");
                    if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                        ShowHideGridColumn(meterTouTypeRecord.HasPartPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRatePartPeak);
                    } else if (meterTouTypeRecord.TOUType == TouType.Demand) {
                        ShowHideGridColumn(meterTouTypeRecord.HasPartPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRatePartPeak);
                    }
                    break;
                case "HasSuperOffPeak":
                    ShowHideUsageCostColumns(meterTouTypeRecord.HasSuperOffPeak, meterTouTypeRecord, "SuperOffPeak");
                    if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateSuperOffPeak);
                    } else if (meterTouTypeRecord.TOUType == TouType.Demand) {
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateSuperOffPeak);
                    }
                    break;
                case "HasSuperOnPeak":
                    ShowHideUsageCostColumns(meterTouTypeRecord.HasSuperOnPeak, meterTouTypeRecord, "SuperOnPeak");
                    if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateSuperOnPeak);
                    } else if (meterTouTypeRecord.TOUType == TouType.Demand) {
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateSuperOnPeak);
                    }
                    break;
                // HasDetailedCost affects the cost and rate columns of all five periods but not
                // the usage columns, so only those are recomputed.
                case "HasDetailedCost":
                    ShowHideCostColumn(meterTouTypeRecord.HasOnPeak, meterTouTypeRecord, "OnPeak");
                    ShowHideCostColumn(meterTouTypeRecord.HasOffPeak, meterTouTypeRecord, "OffPeak");
                    ShowHideCostColumn(meterTouTypeRecord.HasPartPeak, meterTouTypeRecord, "PartPeak");
                    ShowHideCostColumn(meterTouTypeRecord.HasSuperOffPeak, meterTouTypeRecord, "SuperOffPeak");
                    ShowHideCostColumn(meterTouTypeRecord.HasSuperOnPeak, meterTouTypeRecord, "SuperOnPeak");
                    if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateOnPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasPartPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRatePartPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateSuperOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateSuperOnPeak);
                    } else if (meterTouTypeRecord.TOUType == TouType.Demand) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateOnPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasPartPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRatePartPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateSuperOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateSuperOnPeak);
                    }
                    break;
                // HasDetailedRates affects only the rate columns, so usage and cost columns are
                // left as they are.
                case "HasDetailedRates":
                    if (meterTouTypeRecord.TOUType == TouType.Consumption) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateOnPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasPartPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRatePartPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateSuperOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnConsumptionRateSuperOnPeak);
                    } else if (meterTouTypeRecord.TOUType == TouType.Demand) {
                        ShowHideGridColumn(meterTouTypeRecord.HasOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateOnPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasPartPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRatePartPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOffPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateSuperOffPeak);
                        ShowHideGridColumn(meterTouTypeRecord.HasSuperOnPeak && meterTouTypeRecord.HasDetailedCost && meterTouTypeRecord.HasDetailedRates, gridColumnDemandRateSuperOnPeak);
                    }
                    break;
            }
            // Skipped while the meter record is reloading; otherwise the demand-rate column is
            // re-evaluated, because it depends on the Demand record's flags just handled.
            if (!meterViewModel.MeterRecordViewModel.IsReloading) {
                RecalculateActualRates(meterViewModel.MeterRecordViewModel.MeterRecord.PricingModeValue.Value);
            }
        }

        /// <summary>
        /// The column binding path is the period name plus a fixed suffix, for example "OnPeak"
        /// plus USAGE_BIND_NAME_ENDING; a path with no matching column makes GetGridColumnBy throw.
        /// </summary>
        private void ShowHideUsageCostColumns(bool porpertyValue, MeterTouTypeRecord record, string propertyName) {
            // Show/hide usage column
            ShowHideGridColumn(porpertyValue, GetGridColumnBy(record.TOUType, propertyName + USAGE_BIND_NAME_ENDING));
            //Show/hide cost column
            ShowHideCostColumn(porpertyValue, record, propertyName);
        }

        /// <summary>
        /// The cost column is shown only when the period flag and HasDetailedCost are both true.
        /// </summary>
        private void ShowHideCostColumn(bool porpertyValue, MeterTouTypeRecord meterTouTypeRecord, string propertyName) {
            ShowHideGridColumn(porpertyValue && meterTouTypeRecord.HasDetailedCost, GetGridColumnBy(meterTouTypeRecord.TOUType, propertyName + COST_BIND_NAME_ENDING));
        }

        /// <summary>
        /// Sets visibility and customization-form presence together, so a hidden column is also
        /// left out of the grid's column customization list. Afterwards the owning band is
        /// reconciled with its columns.
        /// </summary>
        private void ShowHideGridColumn(bool doShow, BandedGridColumn column) {
            SuspendLayout();
            if (doShow) {
                column.Visible = true;
                column.OptionsColumn.ShowInCustomizationForm = true;
            } else {
                column.Visible = false;
                column.OptionsColumn.ShowInCustomizationForm = false;
            }
            ResumeLayout();

            // Passing the column's band lets a band whose last visible column was just hidden
            // disappear, and lets a hidden band reappear once a column in it is shown.
            ShowHideGridBandBasedOnVisibleColumns(column.OwnerBand as GridBand);
        }

        /// <summary>
        /// True when the band's column collection reports zero visible columns.
        /// </summary>
        private bool AreAllBandColumnsInvisble(GridBand gridBand) {
            return gridBand.Columns.VisibleColumnCount == 0;
        }

        /// <summary>
        /// Changes the band only when its visibility disagrees with its columns. Example: a visible
        /// band whose last column was just hidden gets hidden, and a hidden band with one visible
        /// column gets shown; otherwise nothing changes.
        /// </summary>
        private void ShowHideGridBandBasedOnVisibleColumns(GridBand gridBand) {

            if (AreAllBandColumnsInvisble(gridBand) && gridBand.Visible) {
                ShowHideGridBand(false, gridBand);
            } else if (!AreAllBandColumnsInvisble(gridBand) && !gridBand.Visible) {
                ShowHideGridBand(true, gridBand);
            }
        }

        /// <summary>
        /// A request to show a band with no visible column returns early, so a band is never shown
        /// empty; a request to hide always goes through.
        /// </summary>
        private void ShowHideGridBand(bool isShow, GridBand gridBand) {
            if (isShow && AreAllBandColumnsInvisble(gridBand)) {
                return;
            }
            SuspendLayout();
            if (isShow) {
                gridBand.Visible = true;
                gridBand.OptionsBand.ShowInCustomizationForm = true;
            } else {
                gridBand.Visible = false;
                gridBand.OptionsBand.ShowInCustomizationForm = false;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Returns the first band in dynamicBands whose Tag unboxes to the given TouType. Each band
        /// there is expected to carry a TouType tag, and DevelopmentException is thrown when none
        /// matches.
        /// </summary>
        private GridBand GetGridBandBy(TouType type) {
            foreach (GridBand gridBand in dynamicBands) {
                if ((TouType)gridBand.Tag == type) {
                    return gridBand;
                }
            }
            throw new DevelopmentException("Illegal state");
        }
        /// <summary>
        /// Returns the first dynamic column whose BillItemGridColumn tag matches both the TOU type
        /// and the binding path. Columns with a null tag are skipped, and DevelopmentException is
        /// thrown when nothing matches.
        /// </summary>
        private BandedGridColumn GetGridColumnBy(TouType type, string bindedPropertyName) {
            foreach (BandedGridColumn gridColumn in dynamicColumns) {
                var billItemGridColumn = (BillItemGridColumn)gridColumn.Tag;
                if (billItemGridColumn != null && billItemGridColumn.TouType == type &&
                    billItemGridColumn.BindingPath == bindedPropertyName) {
                    return gridColumn;
                }
            }
            throw new DevelopmentException("Illegal state");
        }

        /// <summary>
        /// 2012-06-06-01 : Uvedení NULL hodnoty
        /// </summary>
        private void EditFirstBillDate_Parse(object sender, ConvertEventArgs e) {
            // Binding parse handler: when the editor holds null or DBNull and the target property
            // is DateTime?, the value becomes null so the property is cleared. For any other
            // desired type the value is left unchanged.
            if (e.Value == null || e.Value is System.DBNull) {
                if (e.DesiredType ==
                    typeof(DateTime?)) //- if the property type is DateTime? we need to change desired type and value
                {
                    e.Value = null; // Parse to NULL
                }
            }
        }

        /// <summary>
        /// 2011-05-04-01 : Validace datumu
        /// </summary>
        private DateTime? ValidatedFirstBillDate(DateTime? editValue) {
            // Checks the entered date against the end date of the record in the first bill editor.
            // A date after that end date prompts the user with a recommended start date; OK
            // returns the recommendation, Cancel keeps the entered date.
            var result = editValue;

            // 2011-05-04 - Kontrola zadaneho data, aby byly z
            if (editValue != null && meterViewModel.BillEditors.Count > 0) {
                var la = meterViewModel.BillEditors[0].Record as BillRecord;
                if (la != null) {
                    var firstBillEndDate = la.EndDate;
                    var userDate = editValue.Value;

                    // Uses whole days from TimeSpan.Days, which truncates toward zero. Example:
                    // end date on day 10 and entry on day 12 gives -2, which prompts; an entry on
                    // day 10 or earlier gives zero or more and passes.
                    if (firstBillEndDate.Subtract(userDate).Days < 0) {
                        var recommendedDate =
                            BillRegisterHelpers.CalculateFirstBillStartDate(
                                meterViewModel.BillEditors.Select(x => ((BillRecordViewModel)x).BillRecord));

                        // When no recommended date can be calculated, the entered date is returned
                        // without any prompt.
                        if (recommendedDate != null) {
                            if (XtraMessageBox.Show(String.Format(Strings.FirstDayOfFistBillErrorMerrage, recommendedDate.Value.ToShortDateString()),
                                                    Strings.Error, MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Error) == DialogResult.OK) {
                                result = recommendedDate;
                            }

                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 2011-05-04-01 : Zapis EditFirstBillDate
        /// </summary>
        private void WriteFirstBillDate(DateTime? editValue) {
            // isFirstBillDateUpdating turns any nested call made while a write is in progress into
            // a no-op. The finally block clears the flag even if a write throws.
            if (!isFirstBillDateUpdating) {
                isFirstBillDateUpdating = true;
                try {
                    meterViewModel.MeterRecordViewModel.MeterRecord.FirstBillDate = editValue;
                    // The meter is forced dirty so the date change is kept even if the record's
                    // own change tracking would not flag it.
                    meterViewModel.MeterRecordViewModel.MeterRecord.OverrideDefaultIsDirty(true);

                    // Only when at least one bill exists is the first bill's start date synced,
                    // the project marked dirty and meterRecalculationIsNeeded set.
                    // EditorChangeTask checks that flag before calling RecalculateMeter.
                    if (meterViewModel.BillEditors.Count > 0) {
                        var la = meterViewModel.BillEditors[0].Record as BillRecord;
                        if (la != null) {
                            // A cleared date is not written as null; the first bill gets the fixed
                            // fallback start date instead.
                            la.StartDate = (editValue != null) ? editValue.Value : new DateTime(1900, 1, 1);
                            la.OverrideDefaultIsDirty(true);
                        }

                        // nastav isdirty projectu
                        Application.Context.ProjectInfo.IsDirty = true;

                        // indikuj, ze je nutne provest prepocitani
                        meterRecalculationIsNeeded = true;

                    }

                    // refresh prveho radku bill registru

                    _billRegisterGridView.RefreshRow(0);

                } finally {
                    {
                        // Reset in finally so a failed write does not leave later calls blocked.
                        isFirstBillDateUpdating = false;
                    }
                }
            }
        }


        /// <summary>
        /// Editor change task - offline version
        /// </summary>
        private void EditorChangeTask1(EditorChangeMessage msg) {
            // Records the entity type only for non-meter messages, so a Meter message leaves
            // LastEditorEntityType as it was; EditorChangeTask records every type.
            if (msg.EntityType != typeof(Meter)) {
                LastEditorEntityType = msg.EntityType;
            }
        }

        /// <summary>
        /// Editor change task
        /// </summary>
        public void EditorChangeTask(EditorChangeMessage msg) {
            // test zda se ma provest aktualizace cele obrazovky
            if (msg.EntityType == typeof(Meter) && msg.EntityId != 0) {
                // aktualizuj graf
                _chartsControl.NormalizationMethod = CacheManager.ProjectSettings.NormalizationMethod;
                // The normalization method must be set from project settings before the charts for
                // the newly loaded meter id are loaded.
                _chartsControl.LoadCharts(msg.EntityId);

                // The period-start column follows the project setting through the same column and
                // band visibility rules as the TOU columns.
                ShowHideGridColumn(CacheManager.ProjectSettings.ShowPeriodStartDates, bandedGridColumnPeriodStart);

                // Change appearance of reporting month gridColumn to readonly
                if (CacheManager.ProjectSettings.ReportingMonthReadOnly) {
                    // The read-only setting both blocks editing and greys the cell text; the else
                    // branch restores the default colour by clearing UseForeColor.
                    bandedGridColumnReportingMonth.OptionsColumn.AllowEdit = false;
                    bandedGridColumnReportingMonth.OptionsColumn.ReadOnly = true;
                    bandedGridColumnReportingMonth.AppearanceCell.ForeColor = Color.SlateGray;
                    bandedGridColumnReportingMonth.AppearanceCell.Options.UseForeColor = true;
                } else {
                    bandedGridColumnReportingMonth.OptionsColumn.ReadOnly = false;
                    bandedGridColumnReportingMonth.OptionsColumn.AllowEdit = true;
                    bandedGridColumnReportingMonth.AppearanceCell.ForeColor = Color.Empty;
                    bandedGridColumnReportingMonth.AppearanceCell.Options.UseForeColor = false;
                }

                // Clears any old selection and reselects only the focused cell of the newly loaded
                // rows.
                _billRegisterGridView.ClearSelection();
                _billRegisterGridView.SelectCell(_billRegisterGridView.FocusedRowHandle, _billRegisterGridView.FocusedColumn);
                // oldMeterId still holds the previous meter here, so the call receives both the
                // previous and the new meter id.
                SaveAndRestoreHighLights(oldMeterId, msg.EntityId);

                // nastav, ze radku v bill datech jsou vsechna data k prepoctu    
                if (LastEditorEntityType != typeof(Meter)) {
                    // nastav refresh tuningu pri aktivaci useru
                    preRetrofitReadTuningData = true;
                    // This block runs only when the previous editor message was not for a meter;
                    // switching between meters does not enter it.
                    postRetrofitReadTuningData = true;
                    year1baselineReadTuningData = true;
                    compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;

                    // Recalculation runs only if a first-bill-date write set
                    // meterRecalculationIsNeeded and the meter has a positive id.
                    long meterId = meterViewModel.MeterRecordViewModel.MeterRecord.Id;
                    if (this.meterRecalculationIsNeeded && meterId > 0) {
                        RecalculateMeter();
                    }
                }
                // These reread flags are set on every meter load, whatever the previous editor
                // was.
                SimActualViewModel.RereadDataBeforeNextDisplay = true;
                compareTuningsView1.ViewModel.RereadDataBeforeNextDisplay = true;

                // Aktualizuj tabpages
                UpdateTabPages(null);

                // Scroll through bill grid control to the end data
                if (oldMeterId != meterViewModel.MeterRecordViewModel.Record.Id && CacheManager.ProjectSettings.BillRegisterOpeningPosition == OpeningPosition.Bottom) {
                    // Scrolls to the last bill only when a different meter was loaded and the
                    // project opens the bill register at the bottom; reloading the same meter
                    // keeps the position.
                    _billRegisterGridView.MoveLast();
                }

                // Updated only after the highlight call and the scroll check, both of which need
                // the previous id.
                oldMeterId = meterViewModel.MeterRecordViewModel.Record.Id;

                // Adjust width of BillRegister columns
                AutoSizeBillRegisterColumns();

                // Enable or disable all editing controls.
                SetEditingEnabled();

                // The status bar shows the meter's name and the load time carried by the message.
                Messages.Request.SetStatusBarText.Send(new SetStatusBarTextMessage() { StatusText = String.Format(Properties.Resources.param0_param1_loaded_in_param2_seconds, Properties.Resources.StatusText_Meter, meterViewModel.MeterRecordViewModel.MeterRecord.Name, msg.ElapsedSeconds) });
            }

            // Recorded for every message, Meter included, so the next Meter message skips the
            // tuning-reread block unless another editor came in between.
            LastEditorEntityType = msg.EntityType;
        }


        /// <summary>
        /// Enable or disable all data editing controls.
        /// </summary>
        private void OnAccessLevelChanged(AccessLevel level) {
            // An access-level change only re-applies the enabled state of the editing controls, as
            // is also done after each meter load.
            SetEditingEnabled();
        }
    }
}

/*
 * Builds the Missing Bills report by detecting gaps between consecutive actual bills of each
 * selected meter and flagging expected bills after a meter's last bill. GetData first settles the
 * date range, then scans one configuration query to find the latest bill end date, which bounds
 * the trailing check. For each row of the second query, the included bills give an average billing
 * interval, and that interval drives both the gap and the trail detection. Each finding is written
 * as a Meter row, and a Properties row with the title and subtitle is always added at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Resources;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Services;

namespace Sytebex.Data.Reporting.Reports.MissingBillsReport
{
    /// <summary>
    /// Report calculators for the Data Center's Missing Bills report.
    /// </summary>
    public static class MissingBillsReportServices
    {
        /// <summary>
        /// Retrieves the data for the Missing Bills' report.
        /// </summary>
        /// <param name="request">Contains the data request, like the IDs of meters, account, markets, sites etc..</param>
        /// <param name="database">The database.</param>
        /// <param name="repository">The repository.</param>
        /// <returns></returns>
        public static MissingBillsReportDataResponse GetData(MissingBillsReportDataRequest request, IDatabase database, IRepository repository)
        {
            // The dataset is kept as ds so later steps can add rows to its Meter and Properties
            // tables directly.
            var response = new MissingBillsReportDataResponse { DataRequest = request, DataSet = new MissingBillsReportDataSet() };
            var ds = response.DataSet as MissingBillsReportDataSet;

            var project = ReportServicesUtils.GetCurrentProject(repository);
            var ps = project.ProjectSettings;
            response.ProjectSettings = ps;

            // Falls back to "?" so the title still reads when no project name is available.
            string projectName = project != null ? project.Name : "?";
            string title = LocalizedStrings.MissingBillsReportServices_GetData_Missing_Bills_Report_for_Project + projectName;
            // Only a narrowed selection mentions the level, appending the level name plus "s".
            if (request.Level != Level.Project && request.Ids.Count > 0)
            {
                title += LocalizedStrings.MissingBillsReportServices_GetData___Selected + request.Level + "s";
            }
            string subtitle = LocalizedStrings.ReportServices_This_report_displays;

            // Runs before the dates are read, because the dates below come from the request.
            ServicesHelper.SetYtdRequestDate(request, ps);

            var startDate = request.StartDate;
            var endDate = request.EndDate;

            // For a reporting-month range, the request's dates are overwritten so later calls see
            // whole months.
            if (request.DateRangeOption == Model.DateRangeParameterOption.ReportingMonth)
            {
                startDate = new DateTime(request.StartYear, request.StartMonth, 1);
                endDate = new DateTime(request.EndYear, request.EndMonth, 1);
                // Start month 1 and end month 2 give the 1st of month 1 and, from the 1st of month
                // 3 minus one day, the last day of month 2.
                endDate = endDate.AddMonths(1).AddDays(-1); // a date for last day of the month with year and month specified.
                request.StartDate = startDate;
                request.EndDate = endDate;
            }

            subtitle += ReportServicesUtils.MakeBillsDateRangeString(request.DateRangeOption, request.MonthCount,
                startDate, endDate);

            try
            {
                int id = 0;
                // Uses an empty id list rather than request.Ids, so the latest bill date comes
                // from this wider query and not just the selected items.
                var query = ReportServicesUtils.QueryFlatConfig(request.Level, new List<long>(), database);

                DateTime lastEndDate = DateTime.MinValue;
                foreach (var row in query)
                {
                    var bills = ReportServicesUtils.GetBills(row.Id, database as INHibernateDatabase);
                    // MinValue for a row without bills, so it can never raise lastEndDate.
                    var billLastEndDate = (bills.Count > 0) ? bills.Max(x => x.EndDate) : DateTime.MinValue;

                    if (billLastEndDate > lastEndDate)
                    {
                        lastEndDate = billLastEndDate;
                    }
                }

                // For these two options the trail must not run past the report's end, so
                // lastEndDate is capped at request.EndDate.
                if (request.DateRangeOption == Model.DateRangeParameterOption.LastMonths ||
                    request.DateRangeOption == Model.DateRangeParameterOption.ReportingMonth)
                {
                    if (lastEndDate > request.EndDate)
                    {
                        lastEndDate = request.EndDate;
                    }
                }

                foreach (var row in ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database))
                {
                    var bills = ReportServicesUtils.QueryCalculatedMeterBills(row.Id, ScenarioType.Actual, request, database, 0, 0, false);
                    // Months are counted as 12 * Year + Month of the last bill in the list, or
                    // int.MaxValue when there are none, and the result is handed to
                    // IsBillIncluded.
                    var highestDate = (bills.Count > 0)
                        ? Convert.ToInt32(12 * bills[bills.Count - 1].Year + bills[bills.Count - 1].Month)
                        : int.MaxValue;

                    // Walks backwards so removing an item does not shift the ones still to be
                    // checked.
                    for (var i = bills.Count - 1; i >= 0; i--)
                    {
                        if (!ReportServicesUtils.IsBillIncluded(highestDate, bills[i], request))
                        {
                            bills.Remove(bills[i]);
                        }
                    }

                    // At least two bills are needed to form an interval and a gap between bills.
                    if (bills.Count >= 2)
                    {
                        // Any exception here is swallowed, so that meter simply contributes no
                        // rows. This happens, for example, when every interval is filtered out and
                        // Average gets an empty sequence.
                        try
                        {
                            // calculate the average bill interval
                            double averageBillInterval = Math.Round(bills.Select(x => x.EndDate.Subtract(x.StartDate)).Average(x => x.TotalDays) + 1);

                            // now we exclude any outlier intervals
                            averageBillInterval = Math.Round(bills.
                                Where(x => Math.Abs(1 - averageBillInterval / (x.EndDate.Subtract(x.StartDate)).TotalDays) < .50).
                                Select(x => x.EndDate.Subtract(x.StartDate)).Average(x => x.TotalDays) + 1);

                            // Compares each bill's end date with the previous bill's end date.
                            for (var i = 1; i < bills.Count; i++)
                            {
                                var startDate2 = bills[i - 1].EndDate;
                                var endDate2 = bills[i].EndDate;

                                // see if there is a gap
                                var daysBetweenMeterReadings = bills[i].EndDate.Subtract(bills[i - 1].EndDate).TotalDays + 1.0;

                                var missingReadsList = new List<DateTime>();

                                // With an average interval of 30, the threshold is 45 days. A gap
                                // of 91 days gives Math.Round(91 / 30) = 3, so the 2 dates at +30
                                // and +60 days are listed as missing.
                                if (daysBetweenMeterReadings >= (Int32)(averageBillInterval * 1.5))
                                {
                                    // yes, so count backwards to arrive at our list
                                    var numberOfBillsMissing = (Int32)Math.Round(daysBetweenMeterReadings / averageBillInterval);

                                    for (int j = 0; j < numberOfBillsMissing - 1; j++)
                                    {
                                        missingReadsList.Add(startDate2.AddDays(averageBillInterval * (j + 1)));
                                    }
                                }

                                if (missingReadsList.Count > 0)
                                {
                                    var text = string.Empty;

                                    // Up to three dates are clamped to the later bill's end and
                                    // listed. Longer lists show the first two dates, an ellipsis
                                    // and the last date, without clamping.
                                    if (missingReadsList.Count <= 3)
                                    {
                                        for (int j = 0; j < missingReadsList.Count; j++)
                                        {
                                            if (missingReadsList[j] > endDate2)
                                            {
                                                missingReadsList[j] = endDate2;
                                            }
                                            text += (j > 0 ? "\n" : "") + missingReadsList[j].ToShortDateString();
                                        }
                                    }
                                    else
                                    {
                                        text = string.Format("{0}\n{1}\n...\n{2}",
                                            missingReadsList[0].ToShortDateString(),
                                            missingReadsList[1].ToShortDateString(),
                                            missingReadsList[missingReadsList.Count - 1].ToShortDateString());
                                    }

                                    // id increments per added row across all meters, giving each
                                    // Meter row its own key.
                                    ds.Meter.AddMeterRow(id++,
                                        row.SiteName, row.AreaName, row.MeterName, row.AccountNumber, row.UtilityName,
                                        row.ConsumptionUnit, (short)averageBillInterval, startDate2.ToShortDateString(),
                                        endDate2.ToShortDateString(), (short)missingReadsList.Count, text);
                                }
                            }

                            // Is there a trail of missing bills?
                            var trail = bills[bills.Count - 1].EndDate;
                            var trailList = new List<DateTime>();

                            // Steps forward one average interval at a time while the next step
                            // stays before lastEndDate. With an interval of 30 and lastEndDate 95
                            // days after the last bill, this adds +30, +60 and +90.
                            while (trail.AddDays(averageBillInterval) < lastEndDate)
                            {
                                trail = trail.AddDays(averageBillInterval);
                                trailList.Add(trail);
                            }

                            if (trailList.Count > 0)
                            {
                                var text = string.Empty;

                                if (trailList.Count <= 3)
                                {
                                    for (int j = 0; j < trailList.Count; j++)
                                    {
                                        text += (j > 0 ? "\n" : "") + trailList[j].ToShortDateString();
                                    }
                                }
                                else
                                {
                                    text = string.Format("{0}\n{1}\n...\n{2}",
                                        trailList[0].ToShortDateString(),
                                        trailList[1].ToShortDateString(),
                                        trailList[trailList.Count - 1].ToShortDateString());
                                }

                                // The end column holds the localized "Missing" text instead of a
                                // date, because no later bill closes this trail.
                                ds.Meter.AddMeterRow(id++,
                                    row.SiteName, row.AreaName, row.MeterName, row.AccountNumber, row.UtilityName,
                                    row.ConsumptionUnit, (short)averageBillInterval, bills[bills.Count - 1].EndDate.ToShortDateString(),
                                    LocalizedStrings.Missing, (short)trailList.Count, text);
                            }
                        }
                        catch (Exception exc)
                        {
                            exc.ToString(); // for debug purposes
                        }
                    }
                }
            }
            finally
            {
                // Runs even if the loop throws, so the report still gets its header. The
                // no-missing-bills message is used only when no Meter row was added.
                ds.Properties.AddPropertiesRow(projectName, "",
                    (ds.Meter.Rows.Count == 0) ? LocalizedStrings.String_NoMissingBills : "",
                    title, subtitle);
            }
            return response;
        }
    }
}

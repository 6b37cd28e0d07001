using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Resources;

namespace Sytebex.Data.Reporting.Reports.ModificationsReport
{
    /// <summary>
    /// Builds the modifications report: the meters of the selected items (of the chosen utility,
    /// or all when UtilityId is not positive) that have modifications in the date range, and
    /// under each meter its modifications ordered by start date.
    /// </summary>
    public static class ModificationsReportServices
    {
        public static ModificationsReportDataResponse GetData(ModificationsReportDataRequest request, IDatabase database, IRepository repository)
        {
            var response = new ModificationsReportDataResponse
            {
                DataRequest = request,
                DataSet = new ModificationsReportDataSet()
            };
            var dataSet = (ModificationsReportDataSet)response.DataSet;

            var project = ReportServicesUtils.GetCurrentProject(repository);
            response.ProjectSettings = project.ProjectSettings;
            ServicesHelper.SetYtdRequestDate(request, project.ProjectSettings);

            dataSet.Properties.AddPropertiesRow(project.Name, string.Format(LocalizedStrings.ModificationsReportServices_GetData, project.Name));

            foreach (var flatConfigRow in ReportServicesUtils.QueryFlatConfig(request.Level, request.Ids, database))
            {
                if (request.UtilityId > 0 && flatConfigRow.UtilityId != request.UtilityId)
                {
                    continue;
                }

                var modifications = ReportServicesUtils.GetModifications(flatConfigRow.Id, database as INHibernateDatabase)
                    .Where(x => IsInDateRange(x, request, flatConfigRow.Id, database))
                    .OrderBy(x => x.StartDate)
                    .ToList();
                if (modifications.Count == 0)
                {
                    continue;
                }

                // A meter can come back once per unit row of the configuration, so it is added
                // only the first time.
                var meterRow = dataSet.Meter.FindById(flatConfigRow.Id)
                               ?? dataSet.Meter.AddMeterRow(flatConfigRow.Id, flatConfigRow.MeterName, flatConfigRow.UtilityName,
                                   request.ShowSiteName ? flatConfigRow.SiteName : string.Empty,
                                   request.ShowAreaName ? flatConfigRow.AreaName : string.Empty);
                if (meterRow.GetModificationRows().Length > 0)
                {
                    continue;
                }

                foreach (var modification in modifications)
                {
                    dataSet.Modification.AddModificationRow(meterRow, modification.Name, modification.StartDate, modification.EndDate,
                        modification.ModificationType.ToString(), modification.Notes);
                }
            }

            dataSet.AcceptChanges();
            return response;
        }

        /// <summary>
        /// A modification is in the range when its span overlaps it: all of them for all bills, the
        /// last MonthCount months up to the meter's latest billed month, or the request's start and
        /// end dates otherwise.
        /// </summary>
        public static bool IsInDateRange(Modification modification, DataRequestDateRange request, long meterId, IDatabase database)
        {
            DateTime start, end;
            switch (request.DateRangeOption)
            {
                case DateRangeParameterOption.AllBills:
                    return true;
                case DateRangeParameterOption.LastMonths:
                    var lastPeriodMonth = ReportServicesUtils.QueryMaxPeriodMonth(meterId, database);
                    if (lastPeriodMonth == null)
                    {
                        return false;
                    }

                    end = lastPeriodMonth.EndDate;
                    start = lastPeriodMonth.Add(-(request.MonthCount - 1)).StartDate;
                    break;
                default:
                    start = request.StartDate;
                    end = request.EndDate;
                    break;
            }

            return modification.StartDate <= end && modification.EndDate >= start;
        }
    }
}

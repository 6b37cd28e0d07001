/*
 * Produces the last Count fiscal years for one entity, ending at the fiscal year that holds its
 * latest normalized period month. The static GetData copies a Request into a private Builder. The
 * Builder queries the maximum period month for the entity, reads the starting month from the
 * single project's settings, and derives the newest fiscal year number from them. Years are then
 * listed newest first, one Row each, and if no period row comes back HasData is false and Rows is
 * empty.
 */
using Sytebex.BusinessLogic.Helpers;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Repository;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Sytebex.Data.Reporting.QuickCharts
{
    public class LastXFiscalYears
    {
        public class Request
        {
            public Level Level { get; set; }
            public long Id { get; set; }
            public int Count { get; set; }
            /// <summary>
            /// Defaults to true, so the current partly covered fiscal year is included unless a
            /// caller turns this off.
            /// </summary>
            public bool AllowIncomplete { get; set; } = true;
            public NormalizationMethod NormalizationMethod { get; set; }
        }

        private class Builder
        {
            public IDatabase Database { get; set; }
            public IRepository Repository { get; set; }
            public Level Level { get; set; }
            public long Id { get; set; }
            public int Count { get; set; }
            public bool AllowIncomplete { get; set; }
            public NormalizationMethod NormalizationMethod { get; set; }

            public Response GetData()
            {
                // SingleOrDefault gives null when the query returns no row and throws if it
                // returns more than one.
                var max = QueryMinMaxPeriodMonthIds().SingleOrDefault();
                if (max == null)
                    return new Response {HasData = false};

                // Single throws unless exactly one Project exists; its settings supply the fiscal
                // starting month.
                var project = Repository.FindAll<Project>().Single();
                var maxPeriod = ModelHelpers.NewPeriodMonth(max.MaxPeriodMonthId);
                var startingMonth = project.ProjectSettings.StartingMonth;
                // The fiscal year ends in the month before its start; a start of 1 ends in month
                // 12.
                var endingMonth = startingMonth == 1 ? 12 : startingMonth - 1;
                var year = maxPeriod.Year;
                // A fiscal year is numbered by the calendar year in which it ends, so with a start
                // later than January, months at or after the start belong to the next year: start
                // 7 with latest month 8 of year Y gives Y+1, latest month 5 gives Y.
                if (startingMonth > 1 && maxPeriod.Month >= startingMonth)
                    year++;
                // When incomplete years are excluded and the latest month is not the fiscal year's
                // last, that year is dropped: start 7 with latest month 8 of Y goes Y+1, then Y.
                if (!AllowIncomplete && maxPeriod.Month != endingMonth)
                    year--;
                var data = new List<Row>();
                // Lists Count years newest first: Y+1 with Count 3 yields Y+1, Y, Y-1; a Count of
                // zero or less leaves Rows empty while HasData stays true.
                for (var i = year; i > year - Count; i--)
                {
                    data.Add(new Row {Year = i });
                }

                return new Response
                {
                    HasData = true,
                    Rows = data.ToList(),
                    ProjectSettings = project.ProjectSettings
                };
            }
            /// <summary>
            /// Runs the max-period query for Id at Level under the chosen normalization and reads
            /// all rows before the connection is disposed.
            /// </summary>
            private IList<NormalizedMaxPeriodMonthQuery.Row> QueryMinMaxPeriodMonthIds()
            {
                var query = new NormalizedMaxPeriodMonthQuery
                {
                    Level = Level,
                    LevelFilter = {
                        Level = Level,
                        Ids = { Id }
                    },
                    NormalizationMethod = NormalizationMethod
                };

                using (var connection = Database.OpenConnection())
                {
                    return SqlMapper.Query<NormalizedMaxPeriodMonthQuery.Row>(connection, query.BuildSql())
                        .ToList();
                }
            }

        }

        public static Response GetData(Request request, IDatabase database, IRepository repository)
        {
            var builder = new Builder
            {
                Database = database,
                Repository = repository,
                Level = request.Level,
                Id = request.Id,
                Count = request.Count,
                AllowIncomplete = request.AllowIncomplete,
                NormalizationMethod = request.NormalizationMethod
            };

            return builder.GetData();
        }


        /// <summary>
        /// The constructor sets Rows to an empty list, so the no-data response still exposes a
        /// non-null collection.
        /// </summary>
        public class Response : DataResponse
        {

            public Response()
            {
                Rows = new List<Row>();
            }
            public IList<Row> Rows { get; set; }
        }

        public class Row
        {
            public int Year { get; set; }
        }
    }
}

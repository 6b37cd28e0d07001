/*
 * Builds chart rows of normalized bill cost per year for the meters under one item at a given
 * level, optionally limited to a utility base type. The static entry copies the request into a
 * private builder. The builder reads the single project's settings, finds the matching meters, and
 * stops with HasData false when there are none. Otherwise it queries yearly totals for those meter
 * ids. The project's starting month both shapes the yearly query and sets each row's EndDate.
 */
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Queries.LevelItemQuery;
using Model = Sytebex.Data.Model;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.QuickCharts {
	public class BillDataByYear2 {

		public static BillDataByYear2Response GetData(Request request, IDatabase database, IRepository repository) {
			var builder = new Builder() { Database = database, Repository = repository, Level = request.Level, Id = request.Id, NormalizationMethod = request.NormalizationMethod, Years = request.Years, ScenarioType = request.ScenarioType, UtilityBaseType = request.UtilityBaseType };
			return builder.GetData();
		}

		private class Builder {
			public IDatabase Database { get; set; }

			public IRepository Repository { get; set; }

			public Level Level { get; set; }

			public long Id { get; set; }

			public NormalizationMethod NormalizationMethod { get; set; }

			public IList<int> Years { get; set; }

			public ScenarioType ScenarioType { get; set; }

			public UtilityBaseType? UtilityBaseType { get; set; }

			public BillDataByYear2Response GetData() {
				// Settings are read first because their StartingMonth is needed by the yearly
				// query and by every row's end date. Single throws unless exactly one Project
				// exists.
				var projectSettings = Repository.FindAll<Project>().Single().ProjectSettings;
				var meterRows = QueryMeters();

				var meterIds = meterRows.Select(x => x.Id).ToList();

				// No matching meters means there is nothing to total, so the bill query is skipped
				// and the constructor's empty Rows list is returned.
				if (meterIds.Count == 0) {
					return new BillDataByYear2Response() { HasData = false };
				}

				var yearRows = QueryBills(Years, projectSettings.StartingMonth, meterIds);

				// EndDate is the day before StartingMonth of the following year, the last day of a
				// year that begins in StartingMonth of Year. With StartingMonth 7 and Year Y it is
				// 30 June of Y+1; with StartingMonth 1 it is 31 December of Y. DateTime throws if
				// StartingMonth is outside 1 to 12.
				var rows = yearRows
					.Select(year => new Row {
						Id = year.Id,
						Name = year.Name,
						TotalCost = year.TotalCost,
						Year = year.Year,
						EndDate = new DateTime(year.Year + 1, projectSettings.StartingMonth, 1).AddDays(-1),
					})
					;

				return new BillDataByYear2Response() {
					HasData = true,
					Rows = rows.ToList(),
					ProjectSettings = projectSettings
				};
			}

			/// <summary>
			/// Lists meter-level items beneath the requested item, using Level and Id as the filter
			/// and UtilityBaseType to narrow by utility. The caller uses only each row's Id.
			/// </summary>
			private IList<LevelItemRow> QueryMeters() {
				var query = new LevelItemQuery() {
					Level = Level.Meter,
					LevelFilter = {
						Level = Level,
						Ids = { Id }
					},
					UtilityFilter = {
						UtilityBaseType = UtilityBaseType
					}
				};

				using (var connection = Database.OpenConnection()) {
					var result = connection.Query<LevelItemRow>(query.BuildSql());
					return result.ToList();
				}
			}

			/// <summary>
			/// Filters bills by the given meter ids and by the requested years counted from
			/// startingMonth, which is passed to the query and to its year filter. The query's own
			/// level comes from Level.PreviousLevel().
			/// </summary>
			private IList<NormalizedBillYearlyQuery.Row> QueryBills(IList<int> years, int startingMonth, IList<long> meterIds) {
				var query = new NormalizedBillYearlyQuery() {
					Level = Level.PreviousLevel(),
					NormalizationMethod = this.NormalizationMethod,
					ScenarioType = this.ScenarioType,
					StartingMonth = startingMonth,
					LevelFilter = {
						Level = Level.Meter,
						Ids = meterIds
					},
					YearFilter = {
						StartingMonth = startingMonth,
						Years = years
					}
				};

				using (var connection = Database.OpenConnection()) {
					return connection.Query<NormalizedBillYearlyQuery.Row>(query.BuildSql()).ToList();
				}
			}
		}

		/// <summary>
		/// Rows starts as an empty list, so the HasData false response still has a non-null, empty
		/// Rows.
		/// </summary>
		public class BillDataByYear2Response : DataResponse {
			public BillDataByYear2Response() {
				Rows = new List<Row>();
			}

			public IList<Row> Rows { get; set; }
		}

		public class Request {
			public Level Level { get; set; }

			public long Id { get; set; }

			public NormalizationMethod NormalizationMethod { get; set; }

			public IList<int> Years { get; set; }

			public ScenarioType ScenarioType { get; set; }
			
			public UtilityBaseType? UtilityBaseType { get; set; }
		}

		public class Row {
			public long Id { get; set; }

			public string Name { get; set; }

			public int Year { get; set; }

			public DateTime EndDate { get; set; }

			public decimal TotalCost { get; set; }
		}
	}
}

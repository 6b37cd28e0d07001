/*
 * Builds chart rows of normalized bill cost per utility for one item at a given level, over a
 * trailing window of period months. The static entry copies the request into a private builder.
 * The builder first finds the latest period month that has normalized bills and derives the window
 * start from it. It then queries the bill rows inside that window and pairs them with the single
 * project's settings. Each query opens and disposes its own connection.
 */
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Reporting.Queries;
using Model = Sytebex.Data.Model;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Reporting.QuickCharts {
	public class BillDataByUtility {
		public static BillDataByUtilityResponse GetData(Request request, IDatabase database, IRepository repository) {
			// The builder holds every request field so its query helpers can read them directly
			// instead of taking parameters, and it is used for just this one call.
			var builder = new Builder() { Database = database, Repository = repository, Level = request.Level, Id = request.Id, NormalizationMethod = request.NormalizationMethod, PeriodMonthCount = request.PeriodMonthCount, ScenarioType = request.ScenarioType, UtilityBaseType = request.UtilityBaseType };
			return builder.GetData();
		}

		private class Builder {
			public IDatabase Database { get; set; }

			public IRepository Repository { get; set; }

			public Level Level { get; set; }

			public long Id { get; set; }

			public NormalizationMethod NormalizationMethod { get; set; }

			public int PeriodMonthCount { get; set; }

			public ScenarioType ScenarioType { get; set; }

			public UtilityBaseType? UtilityBaseType { get; set; }

			public BillDataByUtilityResponse GetData() {
				var maxPeriodMonth = QueryMaxPeriodMonth();

				// A missing latest month means no normalized bills exist for this item and
				// normalization method. The response then carries HasData false and the empty Rows
				// list from its constructor, and the bill query never runs.
				if (maxPeriodMonth == null) {
					return new BillDataByUtilityResponse() { HasData = false };
				}

				// The window ends at the latest month and reaches back PeriodMonthCount - 1 steps.
				// For a count of 12, Add receives -11, so the two ends together span twelve period
				// months.
				var period1 = maxPeriodMonth.Add(-PeriodMonthCount + 1);
				var billRows = QueryBills(period1, maxPeriodMonth);
				// Single throws unless exactly one Project exists, so a database with none or
				// several fails here even though bills were found.
				var projectSettings = Repository.FindAll<Project>().Single().ProjectSettings;

				// The projection is lazy and only runs when ToList is called while the response is
				// built.
				var rows = billRows
					.Select(x => new Row {
						Id = x.Id,
						Name = x.Name,
						UtilityId = x.UtilityId,
						UtilityName = x.UtilityName,
						TotalCost =x.TotalCost
					})
					;

				return new BillDataByUtilityResponse() {
					HasData = true,
					Rows = rows.ToList(),
					ProjectSettings = projectSettings,
					Period1 = period1,
					Period2 = maxPeriodMonth
				};
			}

			/// <summary>
			/// Returns null when the query yields no row or a zero id, which is how an empty result
			/// is reported here. Otherwise it builds the PeriodMonth from the id. The level filter
			/// restricts the search to the requested item.
			/// </summary>
			private PeriodMonth QueryMaxPeriodMonth() {
				var queryMinMax = new MinMaxNormalizedBillPeriodMonthQuery() {
					NormalizationMethod = this.NormalizationMethod,
					Level = this.Level,
					LevelFilter = {
						Level = this.Level,
						Ids = { Id }
					}
				};

				using (var connection = Database.OpenConnection()) {
					var row = connection.Query<MinMaxNormalizedBillPeriodMonthQuery.Row>(queryMinMax.BuildSql()).FirstOrDefault();

					if (row == null || row.MaxPeriodMonthId == 0) {
						return null;
					} else {
						return ModelHelpers.NewPeriodMonth(row.MaxPeriodMonthId);
					}
				}
			}

			private IEnumerable<NormalizedBill1Query.Row> QueryBills(PeriodMonth period1, PeriodMonth period2) {
				var query = new NormalizedBill1Query() {
					Level = this.Level,
					NormalizationMethod = this.NormalizationMethod,
					ScenarioType = this.ScenarioType,
					LevelFilter ={
						Level = this.Level,
						Ids = { this.Id }
					},
					PeriodMonthFilter = {
						PeriodMonth1 = period1,
						PeriodMonth2 = period2
					},
					UtilityFilter ={
						UtilityBaseType = this.UtilityBaseType
					}
				};

				using (var connection = Database.OpenConnection()) {
					// ToList hands back a list whose rows are all read before the using block
					// disposes the connection.
					return connection.Query<NormalizedBill1Query.Row>(query.BuildSql()).ToList();
				}
			}
		}

		/// <summary>
		/// Rows starts as an empty list, so a HasData false response still exposes a non-null,
		/// empty Rows.
		/// </summary>
		public class BillDataByUtilityResponse : DataResponse {
			public BillDataByUtilityResponse() {
				Rows = new List<Row>();
			}

			public IList<Row> Rows { get; set; }
		}

		public class Request {
			public Level Level { get; set; }

			public long Id { get; set; }

			public NormalizationMethod NormalizationMethod { get; set; }

			public int PeriodMonthCount { get; set; }

			public ScenarioType ScenarioType { get; set; }

			public UtilityBaseType? UtilityBaseType { get; set; }
		}

		public class Row {
			public long Id { get; set; }

			public string Name { get; set; }

			public long UtilityId { get; set; }

			public string UtilityName { get; set; }

			public decimal TotalCost { get; set; }
		}
	}
}

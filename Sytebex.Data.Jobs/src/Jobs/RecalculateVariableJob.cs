/*
 * Recalculates one variable by id on top of RecalculateJob, which records the outcome.
 * ExecuteInner loads the variable in its own session, finds project settings through whichever
 * owner it has, and passes that project's single normalization method to
 * VariableProcessor.Calculate. It then clears the session and writes the elapsed milliseconds to
 * the console.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Sytebex.Data.Model;
using NHibernate;
using Sytebex.Data.Database;
using Sytebex.Data.Processor;

namespace Sytebex.Data.Jobs
{
	public class RecalculateVariableJob : RecalculateJob<Variable>
	{
		private readonly long _variableId;

		public RecalculateVariableJob(long variableId, PriorityType priority = PriorityType.Normal, bool skipCalculated = false)
			: base(DataObjectType.Variable, variableId, priority, skipCalculated)
		{
			_variableId = variableId;
		}

		protected override void ExecuteInner(ExecutionContext context)
		{
			var stopwatch = Stopwatch.StartNew();
			using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				session.FlushMode = FlushMode.Manual;
				var variable = session.Get<Variable>(_variableId);
				if (variable != null)
				{
					// Owners are checked in order Project, Site, Area, Meter, and the first
					// non-null one wins, walking up through Area and Site to the Project that
					// holds the settings.
					ProjectSettings ps = null;
					if (variable.Project != null)
					{
						ps = variable.Project.ProjectSettings;
					}
					else if (variable.Site != null)
					{
						ps = variable.Site.Project.ProjectSettings;
					}
					else if (variable.Area != null)
					{
						ps = variable.Area.Site.Project.ProjectSettings;
					}
					else if (variable.Meter != null)
					{
						ps = variable.Meter.Area.Site.Project.ProjectSettings;
					}
					var processor = new VariableProcessor { NormalizationMethods = new List<NormalizationMethod>() { ps.NormalizationMethod }};
					processor.Calculate(context, _variableId);
					// Clearing evicts everything this session loaded; with FlushMode.Manual none
					// of it is written back.
					session.Clear();
					stopwatch.Stop();
					Console.WriteLine("Variable {0}(VariableId = {1}) processed in {2} ms", variable.Name, _variableId, stopwatch.Elapsed.TotalMilliseconds);
				}
			}
		}

		public override string ToString()
		{
			return string.Format("Recalculate variable Id={0}", _variableId);
		}
	}
}

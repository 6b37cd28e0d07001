/*
 * Brings a SQLite database file's schema version, read from the App row with Id 1, in line with
 * the running application by running SQL scripts held in the scripts resource class. The static
 * constructor turns resource keys of the form script_From_To and undo_From_To into lists of steps.
 * The chain methods link those steps end to end between two versions, and the Sql builders fetch
 * each step's script and join them so a whole chain runs as one command. Versions are compared as
 * text with dots turned into 'd' to match the keys. Before a chain runs, the file is copied to a
 * .bak beside it, and upgrades store the undo scripts in a DowngradeScript table inside the file
 * so DowngradeDatabaseToCurrent can later step back using scripts read from the file itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Sytebex.Data.Resources;

namespace Sytebex.Data.Database
{
	/// <summary>
	/// Every member is static; each method taking a path opens its own connection and disposes it
	/// before returning.
	/// </summary>
	public class DatabaseUpdater
	{
		private const string SqlGetVersion = "select Version from App where Id=1";
		private static readonly List<Update> AvailableUpdates;
		private static readonly List<Update> AvailableDowngrades;

		private const string SqlCreateDowngradeTable = @"CREATE TABLE IF NOT EXISTS ""DowngradeScript"" ([From] TEXT not null, [To] TEXT not null, [Script] TEXT not null);";
		private const string SqlSelectDowngradeRowByFromTo = "select [Script] from DowngradeScript where [From]=@from and [To]=@to";
		private const string SqlInsertDowngradeRow = "insert into DowngradeScript ([From], [To], [Script]) values(@from, @to, @script)";
		private const string SqlUpdateDowngradeRow = "update DowngradeScript set [Script]=@script where [From]=@from and [To]=@to";
		private const string SqlSelectAllDowngradeRows = "select [From],[To],[Script] from DowngradeScript";

		/// <summary>
		/// WinForms file dialogs need an STA thread, so the dialog runs on a new one while the
		/// caller blocks in Join; the closure carries the result back.
		/// </summary>
		public static DialogResult ShowFileDialogInSTAthread(FileDialog dlg)
		{
			var result = DialogResult.None;
			var thread = new Thread(() => result = dlg.ShowDialog());
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			return result;
		}

		internal static void UpdateDatabase(string path)
		{
			using (var connection = OpenConnection(path))
			{
				string version;
				try
				{
					// ExecuteScalar gives null when the App row is missing, and Convert.ToString
					// turns null or DBNull into an empty string, so both end in the DataException
					// below.
					version = Convert.ToString(connection.ExecuteScalarQuery(SqlGetVersion), CultureInfo.InvariantCulture);
					if (string.IsNullOrWhiteSpace(version))
					{
						throw new DataException("Wrong DB version format");
					}

					// A stored "3.5" becomes "3d5", the same form as the version parts of keys
					// such as script_3d5_3d6.
					version = version.Replace('.', 'd');
				}
				catch (InvalidCastException)
				{
					throw new DataException("Wrong DB version format");
				}

				var currentVersion = GetCurrentDBVersion().Replace('.', 'd');
				if (!string.Equals(version, currentVersion, StringComparison.Ordinal))
				{
					var chain = GetUpdatesChain(version, currentVersion);
					// GetUpdatesChain stops early when no step continues the path, so only a chain
					// ending exactly at the application's version runs; otherwise the file keeps
					// its version and no backup is made.
					if (chain.Length > 0 && chain[0].From == version && chain[chain.Length - 1].To == currentVersion)
					{
						var directory = Path.GetDirectoryName(path);
						var filename = Path.GetFileNameWithoutExtension(path);
						// The backup keeps the old version in its name: data.db at 3d5 gives
						// data.3d5.bak, or data.3d5(1).bak if that exists.
						var renamed = GetValidFileName(Path.Combine(directory, $"{filename}.{version}.bak"));
						File.Copy(path, renamed);

						// A step whose script resource is missing adds only an empty line to the
						// combined text.
						var sql = GetUpdateSql(chain);
						using (var comm = connection.CreateCommand())
						{
							comm.CommandText = sql;
							comm.ExecuteNonQuery();
						}
					}
				}
				// Both run even when the versions already match, so every open through this method
				// rewrites the stored undo scripts from this application's version.
				SaveDowngradeScripts(connection);
				SecurityEnvelopeStartup.EnsureUpgradedEnvelopeToV1(connection);
			}
		}

		internal static void SaveDowngradeScripts(string path)
		{
			using (var connection = OpenConnection(path))
			{
				SaveDowngradeScripts(connection);
			}
		}

		/// <summary>
		/// targetVersion is matched against key parts as given, so it must already use the 'd'
		/// form, e.g. "3d5"; unlike UpdateDatabase, any nonempty chain runs, even one that stops
		/// before the target.
		/// </summary>
		internal static void DowngradeDatabase(string path, string targetVersion)
		{
			using (var connection = OpenConnection(path))
			{
				string version;
				try
				{
					version = Convert.ToString(connection.ExecuteScalarQuery(SqlGetVersion), CultureInfo.InvariantCulture);
					if (string.IsNullOrWhiteSpace(version))
					{
						throw new DataException("Wrong DB version format");
					}

					version = version.Replace('.', 'd');
				}
				catch (InvalidCastException)
				{
					throw new DataException("Wrong DB version format");
				}

				var chain = GetDowngradeChain(version, targetVersion);
				if (chain.Length > 0)
				{
					var directory = Path.GetDirectoryName(path);
					var filename = Path.GetFileNameWithoutExtension(path);
					var renamed = GetValidFileName(Path.Combine(directory, $"{filename}.{version}.bak"));
					File.Copy(path, renamed);

					var sql = GetUndoSql(chain);
					using (var comm = connection.CreateCommand())
					{
						comm.CommandText = sql;
						comm.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// The backup is taken before the stored scripts are read, so it exists even when nothing
		/// runs; if the DowngradeScript table is absent, the select fails.
		/// </summary>
		public static void DowngradeDatabaseToCurrent(string path)
		{
            using (var connection = OpenConnection(path))
            {
                // Get current DB version.
                string version;
                try
                {
                    version = Convert.ToString(connection.ExecuteScalarQuery(SqlGetVersion), CultureInfo.InvariantCulture);
                    if (string.IsNullOrWhiteSpace(version))
                    {
                        throw new DataException("Wrong DB version format");
                    }

                    version = version.Replace('.', 'd');
                }
                catch (InvalidCastException)
                {
                    throw new DataException("Wrong DB version format");
                }

                // Backup
                var directory = Path.GetDirectoryName(path);
                var filename = Path.GetFileNameWithoutExtension(path);
                var renamed = GetValidFileName(Path.Combine(directory, $"{filename}.{version}.bak"));
                File.Copy(path, renamed);

                // Collect the stored downgrade scripts from the file's version down to the application's version
                var rows = GetDowngradeRows(connection);
                var sql = GetDowngradeScript(rows, version);

                // Empty when no stored row starts at the file's version.
                if (string.IsNullOrEmpty(sql))
                    return;

                using (var comm = connection.CreateCommand())
                {
                    comm.CommandText = sql;
                    comm.ExecuteNonQuery();
                }
            }
        }

		private static IList<DowngradeRow> GetDowngradeRows(SQLiteConnection connection)
		{
			var downgradeRows = new List<DowngradeRow>();
			using (var selectCommand = new SQLiteCommand(SqlSelectAllDowngradeRows, connection))
			{
				using (var reader = selectCommand.ExecuteReader())
				{
					while (reader.Read())
					{
						downgradeRows.Add(new DowngradeRow
						{
							From = reader.GetString(0),
							To = reader.GetString(1),
							Script = reader.GetString(2),
						});
					}
				}
			}
			return downgradeRows;
		}

		/// <summary>
		/// Walks the stored rows from the file's version towards the application's, e.g. rows
		/// 3d8→3d7 and 3d7→3d6 with the file at 3d8 and the application at 3d6 give both scripts in
		/// that order; rows with empty scripts are skipped but still followed.
		/// </summary>
		private static string GetDowngradeScript(IList<DowngradeRow> downgradeRows, string dbfileVersion)
		{
			var script = new StringBuilder();
			var versionToConnect = GetCurrentDBVersion().Replace('.', 'd');

			var row = downgradeRows.FirstOrDefault(x => x.From == dbfileVersion);
			while (row != null)
			{
				if (!string.IsNullOrEmpty(row.Script))
				{
					script.Append(row.Script);
					script.AppendLine();
				}
				// Stops once a row lands on the application's version or no row starts where this
				// one ends; with duplicate From values the first row read wins.
				row = row.To == versionToConnect ? null : downgradeRows.FirstOrDefault(x => x.From == row.To);
			}

			return script.ToString();
		}

		/// <summary>
		/// Each retry numbers the original name, not the previous try: a.bak, then a(1).bak,
		/// a(2).bak, until one is free.
		/// </summary>
		private static string GetValidFileName(string filename)
		{
			var validFileName = filename;
			var index = 1;
			while (File.Exists(validFileName))
			{
				validFileName = IndexedFileName(filename, index, "({0})");
				index++;
			}
			return validFileName;
		}

		/// <summary>
		/// Without a format the bare number is appended, e.g. a2.bak.
		/// </summary>
		private static string IndexedFileName(string filename, int index, string indexFormat = null)
		{
			var directory = Path.GetDirectoryName(filename);
			var name = Path.GetFileNameWithoutExtension(filename);
			var extension = Path.GetExtension(filename);
			var postfix = string.IsNullOrEmpty(indexFormat) ? index.ToString(CultureInfo.InvariantCulture) : string.Format(indexFormat, index);
			return Path.Combine(directory, name + postfix + extension);
		}

		/// <summary>
		/// With steps 3d5→3d6 and 3d6→3d7, from 3d5 to 3d7 yields both; towards an unreachable
		/// target the chain just ends at the last linked step.
		/// </summary>
		private static Update[] GetUpdatesChain(string from, string to)
		{
			var result = new List<Update>();
			var next = AvailableUpdates.FirstOrDefault(x => x.From == from);
			while (next != null)
			{
				result.Add(new Update(next));
				// The lambda reads next before the assignment, so it looks for the step starting
				// where the current one ends.
				next = next.To == to ? null : AvailableUpdates.FirstOrDefault(x => x.From == next.To);
			}

			return result.ToArray();
		}

		private static Update[] GetDowngradeChain(string from, string to)
		{
			var result = new List<Update>();
			var next = AvailableDowngrades.FirstOrDefault(x => x.From == from);
			while (next != null)
			{
				result.Add(new Update(next));
				next = next.To == to ? null : AvailableDowngrades.FirstOrDefault(x => x.From == next.To);
			}

			return result.ToArray();
		}

		/// <summary>
		/// Each step's text is looked up by its key, so the keys the static constructor parsed must
		/// still be present.
		/// </summary>
		private static string GetUpdateSql(Update[] chain)
		{
			var sql = new StringBuilder();
			foreach (var update in chain)
			{
				var name = $"script_{update.From}_{update.To}";
				var script = (string)Resources.scripts.ResourceManager.GetObject(name);
				sql.Append(script);
				sql.AppendLine();
			}
			return sql.ToString();
		}

		private static string GetUndoSql(Update[] chain)
		{
			var sql = new StringBuilder();
			foreach (var update in chain)
			{
				var name = $"undo_{update.From}_{update.To}";
				var script = (string)Resources.scripts.ResourceManager.GetObject(name);

				sql.Append(script);
				sql.AppendLine();
			}

			return sql.ToString();
		}

		/// <summary>
		/// Immutable From/To pair in 'd' form; the chains copy steps so callers never hold the
		/// shared list's objects.
		/// </summary>
		private sealed class Update
		{
			public string From { get; }
			public string To { get; }

			public Update(string from, string to)
			{
				From = from;
				To = to;
			}

			public Update(Update other) : this(other.From, other.To) { }
		}

		private static void SaveDowngradeScripts(SQLiteConnection connection)
		{
			connection.ExecuteSql(SqlCreateDowngradeTable);
			// Stores the undo chain reachable downwards from this application's version, ending at
			// a step whose To is "3d99" or where no undo step continues.
			var downgradesChain = GetDowngradeChain(GetCurrentDBVersion().Replace('.', 'd'), "3d99");
			if (downgradesChain.Length == 0)
				return;

			SaveDowngradeScripts(downgradesChain, connection);
		}

		private static void SaveDowngradeScripts(Update[] chain, SQLiteConnection connection)
		{
			foreach (var update in chain)
			{
				var name = $"undo_{update.From}_{update.To}";
				var script = (string)Resources.scripts.ResourceManager.GetObject(name);

				object existingScript;
				using (var selectCommand = new SQLiteCommand(SqlSelectDowngradeRowByFromTo, connection))
				{
					selectCommand.Parameters.AddWithValue("@from", update.From);
					selectCommand.Parameters.AddWithValue("@to", update.To);
					existingScript = selectCommand.ExecuteScalar();
				}

				// A row with a non-empty script is overwritten in place; otherwise a new row is
				// inserted.
				if (existingScript == null || string.IsNullOrEmpty(Convert.ToString(existingScript, CultureInfo.InvariantCulture)))
				{
					using (var insertCommand = new SQLiteCommand(SqlInsertDowngradeRow, connection))
					{
						insertCommand.Parameters.AddWithValue("@from", update.From);
						insertCommand.Parameters.AddWithValue("@to", update.To);
						// A missing resource is stored as an empty string because the Script
						// column is NOT NULL.
						insertCommand.Parameters.AddWithValue("@script", script ?? string.Empty);
						insertCommand.ExecuteNonQuery();
					}
				}
				else
				{
					using (var updateCommand = new SQLiteCommand(SqlUpdateDowngradeRow, connection))
					{
						updateCommand.Parameters.AddWithValue("@script", script ?? string.Empty);
						updateCommand.Parameters.AddWithValue("@from", update.From);
						updateCommand.Parameters.AddWithValue("@to", update.To);
						updateCommand.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// The caller owns and disposes the returned open connection.
		/// </summary>
		private static SQLiteConnection OpenConnection(string path)
		{
			var connectionString = BuildConnectionString(path);
			var connection = new SQLiteConnection(connectionString);
			connection.Open();
			TuneConnection(connection);
			return connection;
		}

		private static string BuildConnectionString(string path)
		{
			return $"Data Source={path};Version=3;Compress=True;Legacy Format=False;";
		}

		private static void TuneConnection(IDbConnection connection)
		{
			connection.ExecuteSql("PRAGMA synchronous = OFF");
			connection.ExecuteSql("PRAGMA temp_store = MEMORY");
			connection.ExecuteSql("PRAGMA foreign_keys = ON");
		}

		private static string GetCurrentDBVersion()
		{
			var version = Assembly.GetEntryAssembly().GetName().Version;
			return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Build);
		}

		static DatabaseUpdater()
		{
			AvailableUpdates = new List<Update>();
			AvailableDowngrades = new List<Update>();
			var culture = CultureInfo.CurrentCulture;
			// Reads the resource set for the current culture, falling back to parent cultures.
			var set = scripts.ResourceManager.GetResourceSet(culture, true, true);
			foreach (var de in set)
			{
				var entry = (DictionaryEntry)de;
				var nameValue = ((string)entry.Key).Split('_');
				// Only keys that split into exactly three parts count, e.g. "undo_3d7_3d6" becomes
				// the step 3d7→3d6; anything else is ignored.
				if (nameValue.Length == 3 && nameValue[0] == "script")
				{
					AvailableUpdates.Add(new Update(nameValue[1], nameValue[2]));
				}
				if (nameValue.Length == 3 && nameValue[0] == "undo")
				{
					AvailableDowngrades.Add(new Update(nameValue[1], nameValue[2]));
				}
			}
		}

		private sealed class DowngradeRow
		{
			public string From { get; set; }
			public string To { get; set; }
			public string Script { get; set; }
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Connection;
using NHibernate.Mapping;
using NHibernate.Tool.hbm2ddl;
using Sytebex.Data.Mapping;
using Configuration = NHibernate.Cfg.Configuration;

namespace Sytebex.Data.Database.SQLite.Database
{
	/// <summary>
	/// A project database kept in the one SQLite file at Path. A new, empty file gets the schema
	/// of the FluentNHibernate maps, with one hi/lo row for each entity whose ids the
	/// transaction-scoped hi/lo generator draws.
	/// </summary>
	public abstract class SqliteDatabase : INHibernateDatabase, IDesktopDatabase
	{
		// The hi/lo generators of the maps select their row with a filter such as
		// "[EntityName] = '[Meter]'": the column in brackets, the row key in quotes.
		private static readonly Regex HiLoFilter = new Regex(@"^\s*\[(?<column>\w+)\]\s*=\s*'(?<key>[^']*)'\s*$");

		private readonly string _connectionString;
		private bool _isDisposed;

		protected SqliteDatabase(string path, bool isNew, bool showSql)
		{
			Path = path;
			// Write-ahead logging keeps readers apart from the writer; Save moves the log into the
			// file, so the file alone holds every committed change.
			_connectionString = $"Data Source={path};Version=3;Foreign Keys=True;Journal Mode=Wal;";

			var persistence = SQLiteConfiguration.Standard.ConnectionString(_connectionString).Provider<ForeignKeysConnectionProvider>();
			if (showSql)
				persistence = persistence.ShowSql();

			var configuration = Fluently.Configure()
				.Database(persistence)
				.Mappings(m => m.FluentMappings.AddFromAssemblyOf<AppMap>())
				.BuildConfiguration();

			if (isNew)
				CreateSchema(configuration);

			SessionFactory = configuration.BuildSessionFactory();
		}

		public string Path { get; }

		public ISessionFactory SessionFactory { get; }

		/// <summary>
		/// The caller owns the connection and must dispose it.
		/// </summary>
		public IDbConnection OpenConnection()
		{
			var connection = new SQLiteConnection(_connectionString);
			connection.Open();
			connection.ExecuteSql(ForeignKeysOn);
			return connection;
		}

		// System.Data.SQLite 2.0.4 leaves "Foreign Keys=True" of the connection string unapplied,
		// and SQLite starts each connection with foreign keys off; without them the maps' ON
		// DELETE CASCADE does nothing. Every connection opened here, the sessions' included, turns
		// them on.
		private const string ForeignKeysOn = "PRAGMA foreign_keys = ON";

		private sealed class ForeignKeysConnectionProvider : DriverConnectionProvider
		{
			public override DbConnection GetConnection(string connectionString)
			{
				var connection = base.GetConnection(connectionString);
				connection.ExecuteSql(ForeignKeysOn);
				return connection;
			}
		}

		/// <summary>
		/// Rebuilds the file without its free pages.
		/// </summary>
		public void Compact()
		{
			using (var connection = OpenConnection())
			{
				connection.ExecuteSql("VACUUM");
			}
		}

		/// <summary>
		/// Writes the log of committed changes into the file, so that the file can be copied on
		/// its own.
		/// </summary>
		public void Save()
		{
			using (var connection = OpenConnection())
			{
				connection.ExecuteScalarQuery("PRAGMA wal_checkpoint(TRUNCATE)");
			}
		}

		/// <summary>
		/// Deletes the database file and the log files that SQLite keeps beside it. A missing file
		/// is not an error.
		/// </summary>
		public static void DeleteDatabase(string path)
		{
			foreach (var file in new[] { path, path + "-wal", path + "-shm", path + "-journal" })
			{
				if (File.Exists(file))
					File.Delete(file);
			}
		}

		public void Dispose()
		{
			if (_isDisposed)
				return;

			_isDisposed = true;
			OnDisposing();
			SessionFactory.Dispose();
		}

		/// <summary>
		/// Runs first when the database is disposed, while its sessions can still be opened.
		/// </summary>
		protected virtual void OnDisposing() { }

		/// <summary>
		/// A file that already holds tables, such as a copy of the template, is left as it is.
		/// </summary>
		private void CreateSchema(Configuration configuration)
		{
			using (var connection = (SQLiteConnection)OpenConnection())
			{
				var tableCount = Convert.ToInt64(connection.ExecuteScalarQuery("select count(*) from sqlite_master where type = 'table'"));
				if (tableCount > 0)
					return;

				new SchemaExport(configuration).Execute(false, true, false, connection, null);
				CreateHiLoRows(configuration, connection);
			}
		}

		/// <summary>
		/// The schema export makes each hi/lo table with the counter column only and one
		/// unfiltered row; the maps filter on a key column, so each table is made again with that
		/// column and one row for each map that draws from it.
		/// </summary>
		private static void CreateHiLoRows(Configuration configuration, SQLiteConnection connection)
		{
			var createdTables = new HashSet<string>();
			using (var transaction = connection.BeginTransaction())
			{
				foreach (PersistentClass persistentClass in configuration.ClassMappings)
				{
					var identifier = persistentClass.Identifier as SimpleValue;
					var parameters = identifier?.IdentifierGeneratorProperties;
					if (parameters == null || !parameters.TryGetValue("where", out var where))
						continue;

					var filter = HiLoFilter.Match(where);
					if (!filter.Success)
						continue;

					var table = parameters["table"];
					var column = parameters["column"];
					var keyColumn = filter.Groups["column"].Value;
					if (createdTables.Add(table))
					{
						connection.ExecuteSql($"drop table if exists [{table}]");
						connection.ExecuteSql($"create table [{table}] ([{keyColumn}] TEXT not null primary key, [{column}] INTEGER not null)");
					}

					// Hi value 1 makes the first block start above the fixed ids of the initial data.
					using (var command = new SQLiteCommand($"insert into [{table}] ([{keyColumn}], [{column}]) values (@key, 1)", connection, transaction))
					{
						command.Parameters.AddWithValue("@key", filter.Groups["key"].Value);
						command.ExecuteNonQuery();
					}
				}
				transaction.Commit();
			}
		}
	}
}

/*
 * Works on the database file directly at the given path, with no working copy and no file lock.
 * The create and save overloads without a path throw, because relocation is unsupported here.
 */
using Sytebex.Data.Database.SQLite.Database;
using System;
using System.IO;

namespace Sytebex.Data.Database
{
	public class InPlaceDatabaseController : DatabaseController
	{
		public override bool IsDatabaseRelocationSupported => false;

		public override void OpenDatabase(string path)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException("Database file does not exist at specified location", path);

			_database = new CyriRelDatabase(path, false);
			IsNew = false;
			Path = path;
		}

		public override void CreateDatabase()
		{
			throw new Exception("Database relocation is not supported. CreateDatabase with path name parameter should be called");
		}

		public override void CreateDatabase(string path)
		{
			// Any existing database at path is deleted and replaced by a copy of the shared
			// template before it is opened.
			SqliteDatabase.DeleteDatabase(path);
			File.Copy(TemplateFile, path);
			var database = new CyriRelDatabase(path, true);
			_database = database;
			IsNew = false;
			Path = path;
		}

		public override void SaveDatabase()
		{
			_database.Save();
		}

		public override void SaveDatabase(string path) { throw new Exception("Database relocation is not supported. Save without path name parameter should be called"); }
		/// <summary>
		/// No lock or copy is held, so closing has nothing to release.
		/// </summary>
		public override void CloseDatabase() { }
	}
}

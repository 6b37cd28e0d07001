/*
 * Edits a working copy of the database in the temp folder while holding a stream on the original
 * file that lets others only read it. Opening takes that stream and copies the file to a working
 * path. Saving saves and compacts the working copy, drops the stream, writes the copy to the
 * target and reopens the stream there. CreateDatabase without a path starts from a temp template
 * copy marked IsNew, and SaveDatabase() refuses to save it until a path is given.
 */
using System;
using System.IO;
using Sytebex.Data.Database.SQLite.Database;
using Sytebex.Data.Helpers;

namespace Sytebex.Data.Database
{
	public class LocalCopyDatabaseController : DatabaseController
	{
		private Stream _lockStream;

		public override bool IsDatabaseRelocationSupported => true;

		public override void OpenDatabase(string path)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException("Database file does not exist at specified location", path);

			// FileShare.Read lets other handles read the original but not write it while the
			// database is open.
			_lockStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			var workingPath = GetWorkingPath(path);
			File.Copy(path, workingPath);
			_database = new CyriRelDatabase(workingPath, false);
			IsNew = false;
			Path = path;
		}

		public override void CreateDatabase()
		{
			var workingPath = GetTempWorkingPath();
			SqliteDatabase.DeleteDatabase(workingPath);
			File.Copy(TemplateFile, workingPath);
			var database = new CyriRelDatabase(workingPath, false);
			_database = database;
			IsNew = true;
			Path = workingPath;
		}

		public override void CreateDatabase(string path)
		{
			SqliteDatabase.DeleteDatabase(path);
			File.Copy(TemplateFile, path);
			var database = new CyriRelDatabase(path, false);
			_database = database;
			IsNew = false;
			Path = path;
		}

		public override void SaveDatabase()
		{
			if (IsNew)
				throw new Exception("File is new. Save with path name parameter should be called");

			_database?.Save();
			_database?.Compact();
			// The lock must be released first, because its FileShare.Read would block writing to
			// the target file.
			ReleaseLock();
			IO.SaveWithBackup(_database.Path, Path, BackupBeforeSave);
			try
			{
				// A failure to re-lock is ignored, so the saved file can be left without a lock.
				_lockStream = new FileStream(Path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
			}
			catch { }
		}

		public override void SaveDatabase(string path)
		{
			_database?.Save();
			_database?.Compact();
			ReleaseLock();
			IO.SaveWithBackup(_database.Path, path, BackupBeforeSave);
			// Later path-less saves go to this new target, and IsNew is cleared so they are
			// allowed.
			Path = path;
			IsNew = false;
			try
			{
				_lockStream = new FileStream(Path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
			}
			catch { }
		}

		public override void CloseDatabase()
			=> ReleaseLock();

		private void ReleaseLock()
		{
			if (_lockStream != null)
			{
				_lockStream.Close();
				_lockStream.Dispose();
				_lockStream = null;
			}
		}

		protected override void OnDispose()
		{
			ReleaseLock();
			base.OnDispose();
		}
	}
}

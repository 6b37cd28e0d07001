/*
 * Base for controllers that own one open project database file. The constructor makes sure a
 * per-version template database exists under local application data, creating and seeding it when
 * missing, and stores its path in the static TemplateFile that subclasses copy when they create
 * databases. Subclasses supply open, create, save and close. This class adds update-then-open,
 * save-copy-then-downgrade and helpers that choose working paths in the temp folder. Dispose calls
 * OnDispose and then disposes the database.
 */
using System;
using System.IO;
using System.Reflection;
using Sytebex.Data.Database.SQLite.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Repository;
using Sytebex.Data.Services;
using Globals = Sytebex.Data.Database.Globals;
using IOPath = System.IO.Path;

namespace Sytebex.Data.Database
{
	public abstract class DatabaseController : IDisposable
	{
		private bool _isDisposed;

		private static string TemplatesFolder = @"Fennevex_Energy_Consulting\Sytebex";
		private static string TemplateName = "empty.CyriRel";
		public bool BackupBeforeSave = false;

		protected DatabaseController()
		{
			CreateTemplateFileIfNeeded();
		}

		protected ICyriRelDesktopDatabase _database;
		/// <summary>
		/// This is static, so every controller construction rewrites it and all instances share the
		/// last value.
		/// </summary>
		protected static string TemplateFile;
		public ICyriRelDatabase Database => _database;
		public bool IsNew { get; protected set; }
		public string Path { get; protected set; }

		public void Dispose()
		{
			// The flag makes any second Dispose call do nothing, so OnDispose and the database
			// disposal run only once.
			if (_isDisposed)
				return;

			_isDisposed = true;
			OnDispose();
			_database?.Dispose();
			_database = null;
		}

		public void UpdateAndOpenDatabase(string path)
		{
			DatabaseUpdater.UpdateDatabase(path);
			OpenDatabase(path);
		}

		public void SaveDatabaseCopyAndDowngrade(string path, string revision)
		{
			// Saving first brings the file at Path up to date before it is written to path. Only
			// the copy at path is downgraded to revision.
			SaveDatabase();
			IO.SaveWithBackup(Path, path,false);
			DatabaseUpdater.DowngradeDatabase(path, revision);
		}

		/// <summary>
		/// Maps a file name into the temp folder, for example a.CyriRel becomes TEMP\a.CyriRel.
		/// While a file with that name exists and cannot be deleted, the name is tried again as
		/// a(1).CyriRel, a(2).CyriRel and so on.
		/// </summary>
		public static string GetWorkingPath(string path)
		{
			var fileName = IOPath.GetFileNameWithoutExtension(path);
			var fileExtension = IOPath.GetExtension(path);
			if (fileName == null || fileExtension == null)
				return "";

			var workingPath = IOPath.Combine(IOPath.GetTempPath(), fileName + fileExtension);
			var index = 0;

			while (File.Exists(workingPath))
			{
				// A failed delete, for example because the file is in use, is ignored, and the
				// next suffixed name is tried instead.
				try
				{
					SqliteDatabase.DeleteDatabase(workingPath);
				}
				catch { }

				if (File.Exists(workingPath))
				{
					++index;
					workingPath = IOPath.Combine(IOPath.GetTempPath(), fileName + $"({index})" + fileExtension);
				}
			}

			return workingPath;
		}

		public static string GetTempWorkingPath()
			=> GetWorkingPath($"temp{DateTime.Now.Ticks}.CyriRel");

		protected void CreateTemplate()
		{
			using (var database = new CyriRelDatabase(TemplateFile, true))
			{
				Services.InitialDataLoader.LoadData(database);
				database.Save();
			}
		}

		protected void CreateTemplateFileIfNeeded()
		{
			var assemblyVer = Assembly.GetEntryAssembly().GetName().Version;
			var version = $"v{assemblyVer.Major}.{assemblyVer.Build}";
			var templatesFolder = IOPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), TemplatesFolder, version);

			TemplateFile = IOPath.Combine(templatesFolder, TemplateName);

			if (!File.Exists(TemplateFile))
			{
				Directory.CreateDirectory(templatesFolder);
				CreateTemplate();
			}

			// This runs on every construction, including when the template already existed.
			DatabaseUpdater.SaveDowngradeScripts(TemplateFile);
		}

		public abstract bool IsDatabaseRelocationSupported { get; }
		public abstract void OpenDatabase(string path);
		public abstract void CreateDatabase();
		public abstract void CreateDatabase(string path);
		public abstract void SaveDatabase();
		public abstract void SaveDatabase(string path);
		public abstract void CloseDatabase();
		protected virtual void OnDispose() { }
	}
}

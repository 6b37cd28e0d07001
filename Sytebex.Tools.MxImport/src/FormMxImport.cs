/*
 * Converts a source project file (.pjy) into a target database file through this dialog. The user
 * picks the source, then either an existing target (whose stored unit system is read and locks the
 * unit choice) or a new path, which sets _isDeleteRequested so that Import deletes any file
 * already at that path. Import creates a fresh database when no file exists at the target, runs
 * the loader into it, writes back the per-user registry unit value captured at startup, and can
 * queue tuning and recalculation jobs for every meter. The handlers share the two path texts,
 * _isDeleteRequested, mxUnitSystem and the enabled state of the Import button.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Metrix;
using Sytebex.BusinessLogic.Helpers;
using Microsoft.Win32;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using NHibernate.Linq;

namespace Sytebex.Tools.MxImport
{
	public partial class FormMxImport : XtraForm
	{
	    /// <summary>
	    /// Registry "Units" value read once in the constructor, or an empty string if it could not
	    /// be read. It preselects the unit radio group and is written back after each load.
	    /// </summary>
	    private string mxUnitSystem;
	    /// <summary>
	    /// Set by both "new" buttons and cleared when an existing target is browsed. When true,
	    /// Import deletes the target before checking whether it exists, so a fresh database gets
	    /// created.
	    /// </summary>
	    private bool _isDeleteRequested;

		public FormMxImport()
		{
            // The localizer is set for the editors before any control is built. Only the three
            // import-complete strings are overridden; every other id falls through to the base
            // localizer.
            Localizer.Active = new ExtendedLocalizer();
			InitializeComponent();
			_labelInfo.Text = "Ready";
			this.Text = "Import Metrix Project";
            // This must run before InitDefaultUnitSystem, which reads mxUnitSystem.
            mxUnitSystem = GetMetrixGlobalUnitSystemSetting();

            InitDefaultUnitSystem();
		}

	    private void InitDefaultUnitSystem()
	    {
            // Only the exact string "SI" selects index 1. Any other value, including the empty
            // string left by a failed registry read, selects index 0 (IP).
            rgUnitSystem.SelectedIndex = mxUnitSystem == "SI" ? 1 : 0;
            panelUnitSystem.Enabled = true;
	    }

        /// <summary>
        /// Opens the chosen target and reads its ProjectSettings row. If a row exists, the radio
        /// group shows that file's unit system and the panel is disabled, so the import keeps the
        /// file's system. With no row, the selection and panel state are left as they were.
        /// SingleOrDefault throws on more than one row, and that lands in the catch, which shows
        /// the exception text.
        /// </summary>
        private void SetExistingProjectUnitSystem(string cyriRelPath)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //open existing project and check unit system
                using (InPlaceDatabaseController newController = new InPlaceDatabaseController())
                {
                    newController.OpenDatabase(cyriRelPath);
                    ICyriRelDatabase od = newController.Database;
                    using (var connection = od.OpenConnection())
                    {
                        using (var session = od.SessionFactory.OpenSession(connection))
                        {
                            ProjectSettings ps = session.Query<ProjectSettings>().SingleOrDefault();
                            if (ps != null)
                            {
                                rgUnitSystem.SelectedIndex = ps.UnitSystem == UnitSystem.Si ? 1 : 0;
                                panelUnitSystem.Enabled = false;                                
                            }
                        }
                    }                    
                }

                // There is no finally, so the cursor is reset separately on the success path and
                // in the catch.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                XtraMessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// A missing key makes OpenSubKey return null, and a missing value makes GetValue return
        /// null. Either way the next call throws, the exception is swallowed, and the empty string
        /// is returned.
        /// </summary>
        private string GetMetrixGlobalUnitSystemSetting()
        {
            string sUnitSystem = string.Empty;

            RegistryKey metrixUnitSystem = null;

            try
            {
                metrixUnitSystem = Registry.CurrentUser.OpenSubKey(@"Software\Silicon Energy\Metrix4\General");
                sUnitSystem = metrixUnitSystem.GetValue("Units").ToString();
                metrixUnitSystem.Close();
            }
            catch (Exception)
            {

            }

            return sUnitSystem;
        }

        /// <summary>
        /// Opens the key with write access and puts back the value captured at construction. It is
        /// called after each loader run. A missing key is skipped and other failures are swallowed.
        /// </summary>
        private void RestoreMetrixGlobalUnitSystemSetting()
        {
            RegistryKey metrixUnitSystem = null;
            try
            {
                metrixUnitSystem = Registry.CurrentUser.OpenSubKey(@"Software\Silicon Energy\Metrix4\General", true);
                if (metrixUnitSystem != null)
                {
                    metrixUnitSystem.SetValue("Units", mxUnitSystem);
                    metrixUnitSystem.Close();
                }
            }
            catch (Exception)
            {
            }
        }

	    /// <summary>
	    /// Returns the stored data folder. If that cannot be read, it falls back to a fixed
	    /// subfolder under Documents. The final check also covers a stored empty value: "" fails
	    /// IsNullOrEmpty and yields the Documents fallback, but it is not re-stored.
	    /// </summary>
	    private string GetDefaultDataFolder()
	    {
            string defaultMetrixPath = string.Empty;

            try
            {
                // If the key or value is missing, the folder falls back to "CyriRel Files" under
                // Documents and is stored for later runs.
                defaultMetrixPath = Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel").GetValue("DataFolder").ToString();
            }
            catch (Exception)
            {
                try
                {
                    defaultMetrixPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"CyriRel Files");
                    Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel").SetValue("DataFolder", defaultMetrixPath);
                }
                catch (Exception)
                {
                }
            }

            if (string.IsNullOrEmpty(defaultMetrixPath))
                defaultMetrixPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"CyriRel Files");

	        return defaultMetrixPath;
	    }

		/// <summary>
		/// Choosing a source enables Import whatever the target box holds.
		/// </summary>
		private void _metrixPath_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
		    string defaultMetrixPath = GetDefaultDataFolder();

			OpenFileDialog dlg = new OpenFileDialog
			{
				Title = "Open metrix file for Import",
                InitialDirectory = defaultMetrixPath,
				DefaultExt = ".MT1",
				Filter = "Metrix file (*.pjy)|*.pjy"
			};
            
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_metrixPath.Text = dlg.FileName;
				simpleButtonImport.Enabled = true;
			}
		}

		/// <summary>
		/// Picking an existing target reads its unit system and clears the delete flag, so the load
		/// goes into the existing file rather than replacing it. Import is enabled only once a
		/// source path is also present.
		/// </summary>
		private void _cyriRelPath_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
            string defaultMetrixPath = GetDefaultDataFolder();

			OpenFileDialog dlg = new OpenFileDialog
			{
				Title = "Open target cyriRel file",
                InitialDirectory = defaultMetrixPath,
				DefaultExt = ".CyriRel",
				Filter = "CyriRel file (*.CyriRel)|*.CyriRel"
			};
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_cyriRelPath.Text = dlg.FileName;
                SetExistingProjectUnitSystem(_cyriRelPath.Text);                
                _isDeleteRequested = false;
                if (!string.IsNullOrEmpty(_metrixPath.Text))
                {
                    simpleButtonImport.Enabled = true;
                }
			}
		}

		/// <summary>
		/// The order matters: delete if requested, then create the file when it is missing.
		/// newFileCreated tells ImportExport to erase the default structure that CreateDatabase put
		/// in. The DoEvents calls let the label repaint, because all the work runs on the UI
		/// thread. On success, ImportExport closes the wait form; on failure, the catch does.
		/// </summary>
		private void simpleButtonImport_Click(object sender, EventArgs e)
		{
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                splashScreenManager.ShowWaitForm();

                if (_isDeleteRequested && File.Exists(_cyriRelPath.Text))
                    File.Delete(_cyriRelPath.Text);
                    
                bool newFileCreated = false;
                if (!File.Exists(_cyriRelPath.Text))
                {
                    _labelInfo.Text = string.Format("Creating {0}", _cyriRelPath.Text);
                    Stopwatch c = Stopwatch.StartNew();
                    CreateDatabase(_cyriRelPath.Text);                    
                    newFileCreated = true;
                    _labelInfo.Text = string.Format("Creation completed in {0}", c.Elapsed);
                    Application.DoEvents();
                }
                else
                {
                    _labelInfo.Text = string.Format("Importing {0}", _metrixPath.Text);
                }
                Application.DoEvents();
                ImportExport(_metrixPath.Text, _cyriRelPath.Text, newFileCreated);

                Cursor.Current = Cursors.Default;
                
                // After a run, both paths are cleared and Import is disabled, so a new source and
                // target must be chosen.
                simpleButtonImport.Enabled = false;
                _metrixPath.Text = "";
                _cyriRelPath.Text = "";
            }
            catch (Exception ex)
            {
                if (splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();
                Cursor.Current = Cursors.Default;
                XtraMessageBox.Show(ex.ToString());
            }
		}

        /// <summary>
        /// Builds a new database in a local-copy controller and saves it to the given path as the
        /// import target.
        /// </summary>
        private void CreateDatabase(string newApp)
        {
            using (var newController = new LocalCopyDatabaseController())
            {
                newController.CreateDatabase();
                newController.SaveDatabase(newApp);
                newController.Dispose();
            }
        }

		/// <summary>
		/// deleteExistingSites is true only when the target was just created, so only the default
		/// structure from CreateDatabase is erased before loading. An existing file is loaded into
		/// as it stands.
		/// </summary>
		private void ImportExport(string mxPath, string cyriRelPath, bool deleteExistingSites)
		{
            bool bFailsLogged = false;
            Stopwatch timer = Stopwatch.StartNew();
		    using (InPlaceDatabaseController newController = new InPlaceDatabaseController())
            {
                newController.OpenDatabase(cyriRelPath);
                ICyriRelDatabase od = newController.Database;

                // This must follow the item order of rgUnitSystem, where index 0 is "IP" (mapped
                // to UnitSystem.Ip) and index 1 is "SI".
                var targetUnitSystem = rgUnitSystem.SelectedIndex == 0 ? UnitSystem.Ip : UnitSystem.Si;
                MetrixDataLoader loader = new MetrixDataLoader
                {
                    ProjectPath = mxPath,
                    TargetUnitSystem = targetUnitSystem
                };

                // we'll still delete sites from existing file if needed
                if (deleteExistingSites)
                {
                    loader.EraseDefaultProjectStructure(od);
                }
                
                loader.Load(od);
                // The fail flag is kept so the warning can be shown after the controller is
                // closed.
                bFailsLogged = loader.HasFails;

                RestoreMetrixGlobalUnitSystemSetting();

                // SaveDatabase is called only in this branch; otherwise the controller goes
                // straight to CloseDatabase.
                if (recalculate.Checked)
                {
                    _labelInfo.Text = string.Format("Data imported in {0}. Now calculating...", timer.Elapsed);
                    Application.DoEvents();

                    IList<Meter> meters = newController.Database.Repository.FindAll<Meter>();
                    var jobs = new List<IJob>();
                    // For each meter, dates are fixed first when requested, and then two jobs are
                    // queued. For example, 3 meters give 6 jobs, which are run as one batch by
                    // ProcessJobs.
                    foreach (Meter m in meters)
                    {
                        if (recalcDates.Checked)
                        {
                            RecalculateStartDates(newController, m);
                        }

                        var job = new RefreshTuningsJob(m, Sytebex.Data.Model.PriorityType.Low);
                        jobs.Add(job);

                        var job2 = new RecalculateMeterJob(m.Id, Sytebex.Data.Model.PriorityType.Low, false);
						jobs.Add(job2);

                    }

                    if (jobs.Count > 0)
                    {
                        newController.Database.DatabaseServices.ProcessJobs(jobs);
                    }
                    newController.SaveDatabase();
                }
                newController.CloseDatabase();                
            }

            // A collection and a finalizer run are forced after the controller is disposed, before
            // the target file is tested and possibly handed to the shell.
            GC.Collect();
            GC.WaitForPendingFinalizers();
			if (splashScreenManager.IsSplashFormVisible)
                splashScreenManager.CloseWaitForm();
            // Results are reported only if the target file exists. Cancel closes the form; Yes
            // opens the file with its shell association and closes the form; No keeps the dialog
            // open for another conversion.
            if (File.Exists(_cyriRelPath.Text))
            {
                if (bFailsLogged)
                {
                    // Only the file name is shown, with no folder: "C:\Data\Plant.pjy" gives
                    // "Plant.import_fails.txt".
                    string sFailsFile = Path.GetFileNameWithoutExtension(mxPath) + ".import_fails.txt";
                    XtraMessageBox.Show(string.Format("Warning! Not all data could be converted. See {0} for details.", sFailsFile), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
                DialogResult res = XtraMessageBox.Show(string.Format("Metrix file has been converted, and is located in: {0}", _cyriRelPath.Text), "Conversion succeeded!", MessageBoxButtons.YesNoCancel);
                
                if (res == DialogResult.Cancel)
                {
                    Close();
                }
                else if(res == DialogResult.Yes)
                {
                    Process.Start(_cyriRelPath.Text);
                    Close();
                }
            }
            _labelInfo.Text = "Ready";
		}

        /// <summary>
        /// If the meter's stored first bill date does not validate against its bills, it is
        /// recomputed from the bills, and DateTime.MinValue is used when none can be computed. The
        /// meter is then saved. Whatever bills ApplyFirstBillStartDate returns for that date are
        /// saved one by one.
        /// </summary>
        private void RecalculateStartDates(InPlaceDatabaseController databaseController, Meter meter)
        {
            var bills = databaseController.Database.DatabaseServices.GetBills(meter);
            if (!BillRegisterHelpers.ValidateFirstBillStartDate(meter.FirstBillDate, bills))
            {
                DateTime? firstBillDate = BillRegisterHelpers.CalculateFirstBillStartDate(bills);
                meter.FirstBillDate = firstBillDate.HasValue ? firstBillDate.Value : DateTime.MinValue;
                databaseController.Database.Repository.Save(meter);
            }

            foreach (IBill bill in BillRegisterHelpers.ApplyFirstBillStartDate(meter.FirstBillDate, bills))
            {
                databaseController.Database.Repository.Save(bill);
            }
        }

	    /// <summary>
	    /// The save dialog accepts any path, including an existing file. The delete flag makes
	    /// Import replace that file with a fresh database.
	    /// </summary>
	    private void simpleButtonNew_Click(object sender, EventArgs e)
	    {
            string defaultMetrixPath = GetDefaultDataFolder();
            
            // we need to save file:
            SaveFileDialog saveFileDialog = new SaveFileDialog
			{
				Title = "Open target cyriRel file",
                InitialDirectory = defaultMetrixPath,
				DefaultExt = ".CyriRel",
				Filter = "CyriRel file (*.CyriRel)|*.CyriRel"
			};
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				_cyriRelPath.Text = saveFileDialog.FileName;
			    _isDeleteRequested = true;
					
                if (!string.IsNullOrEmpty(_metrixPath.Text))
                {
                    simpleButtonImport.Enabled = true;
                }
			}
	    }

	    private void simpleButtonNewWithTheSameName_Click(object sender, EventArgs e)
	    {
            string mxFilePath = _metrixPath.Text;
            if (string.IsNullOrEmpty(mxFilePath))
            {
                XtraMessageBox.Show("Please select file to convert first!");
                return;
            }

            // For example, "C:\Data\Plant.pjy" becomes "C:\Data\Plant.CyriRel", and any existing
            // file with that name is replaced on import.
            _cyriRelPath.Text = Path.ChangeExtension(mxFilePath, ".CyriRel");
            _isDeleteRequested = true;
            simpleButtonImport.Enabled = true;	        
	    }

	    /// <summary>
	    /// Keeps the date task tied to recalculation: unchecking recalculation disables and clears
	    /// the date task, and checking it re-enables and rechecks it.
	    /// </summary>
	    private void recalculate_CheckedChanged(object sender, EventArgs e)
	    {
	        recalcDates.Enabled = recalculate.Checked;
	        recalcDates.Checked = recalculate.Checked;
	    }
	}
}

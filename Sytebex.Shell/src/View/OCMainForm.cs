/*
 * Runs the application's main ribbon window and its project lifecycle. The constructor creates the
 * view model, builds the controls and binds them. It also registers messenger and security
 * handlers and applies license limits, and it records any start-up argument as either new-project
 * mode or a file to open. Opening a project goes from OpenFile or OpenFileInDir to OpenProject,
 * which shows a file dialog when no name is given or starts a second process when a project is
 * already open. Otherwise OpenProject calls CloseProject and then TryToOpenProject, which checks
 * the last editor, sends the open request, may downgrade the file and retry, then recalculates if
 * needed and authenticates. projectVersionMissmatchMessage is shared state: the
 * ProjectVersionMissmatch handler sets it during the open request, and TryToDowngradeProject reads
 * it and clears it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.Data;
using Sytebex.Data.Database;
using Sytebex.Data.Message;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Resources;
using Sytebex.Shell.Security;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.ImportExport;
using Sytebex.Shell.View.Tools;
using Sytebex.Shell.ViewModel;
using Sytebex.Shell.ViewModel.Delegation;

namespace Sytebex.Shell.View
{
	/// <summary>
	/// Main application dialog.
	/// </summary>
	public partial class OCMainForm : RibbonForm
	{
		#region Private fields

		/// <summary>
		/// Extension used for the first entry of the open-dialog filter; DefaultExt in OpenProject
		/// repeats it as a separate literal with a leading dot.
		/// </summary>
		private const string EXETENSION_NAME = "CyriRel";
		/// <summary>
		/// Second extension passed into the open-dialog filter format.
		/// </summary>
		private const string METRIX_EXETENSION_NAME = "pjy";

		/// <summary>
		/// Set only in the constructor, and only when the license is active and the start-up
		/// argument is a non-empty file path rather than the new-project command.
		/// </summary>
		private readonly bool _openExistingFileMode;
		/// <summary>
		/// Set in the constructor when the start-up argument equals Global.NEW_PROJECT_CMD, which
		/// NewProject passes when it launches another instance.
		/// </summary>
		private bool _newProjectMode;
		/// <summary>
		/// Set true on the constructor's first line and cleared after license and start-up argument
		/// handling.
		/// </summary>
		private bool _ignoreNavBarTreeViewItemChange;

		/// <summary>
		/// Read from the application license at construction; its LicenseMessage goes to the splash
		/// screen and the whole object goes to the UpdateManager.
		/// </summary>
		private BusinessLogic.Licensing.LicenseData appLicenseData;
		/// <summary>
		/// Checked right after SyncAvailableControlsByLicense(null) runs; when false the
		/// constructor skips both the update check and start-up argument handling.
		/// </summary>
		private bool licenseActive;
		private bool isNavPopupEnable;
		/// <summary>
		/// Computed as the larger of the left panel's designed width and 200 pixels scaled for
		/// display DPI.
		/// </summary>
		private int defaulTreetWidth;
		private UpdateManager updateManager;
		private string user_name;
		/// <summary>
		/// Holds a mismatch only when the opened file is newer than the application;
		/// TryToDowngradeProject uses it and then sets it back to null.
		/// </summary>
		private ProjectVersionMissmatchMessage projectVersionMissmatchMessage;
		private long reportTreeNodeId;
		private Type reportTreeNodeType;
		/// <summary>
		/// Stays empty unless the constructor receives a non-new-project file argument while the
		/// license is active.
		/// </summary>
		private readonly string _openfileName = "";

		private bool projectBackupCreated = false;
		#endregion

		#region Designer fields

		private System.ComponentModel.IContainer components;
		private RibbonControl ribbonControl;
		private BarButtonItem iNew;
		private BarButtonItem iOpen;
		private BarButtonItem iSave;
		private BarButtonItem iSaveAs;
		private BarButtonItem iExit;
		private RibbonPage ribbonPageHome;
		private ApplicationMenu appMenu;
		private RibbonStatusBar ribbonStatusBar;
		private RibbonPageGroup skinsRibbonPageGroup;
		private RibbonPage ribbonPage3;
		private RibbonPageGroup exitRibbonPageGroup;
		private RibbonPageGroup fileRibbonPageGroup;
		private DevExpress.Utils.ImageCollection imageCollection16;
		private NavBarControl navBarControlMain;
		private NavBarGroup navBarTreeView;
		private NavBarItem navBarSubTreeView;
		private NavBarGroup navBarReporting;
		private NavBarGroup navBarImportExport;
		private NavBarGroup navBarSettings;
		private NavBarItem inboxItem;
		private NavBarItem outboxItem;
		private NavBarItem draftsItem;
		private NavBarItem trashItem;
		private NavBarItem calendarItem;
		private NavBarItem tasksItem;
		private NavBarItem navBarSubListView;
		private NavBarItem navBarSubImportCsv;
		private NavBarItem navBarSubImportMt1;
		private NavBarItem navBarSubExportMt1;
		private NavBarItem navBarSubExportCsv;
		private NavBarItem navBarSubManageTemplates;
		private RibbonPage ribbonPageEditor;
		private RibbonPageGroup ribbonPageGroupEdit;
		private RibbonPageGroup ribbonPageGroupCalculation;
		private RibbonPageGroup ribbonPageGroupMeter;
		private NavBarItem navBarSubWeather;
		private NavBarItem navBarSubVariables;
		private NavBarItem navBarRates;
		private BarButtonItem iRecalculateAll;
		private BarButtonItem iFindPanel;
		private XtraTabControl tabControlMain;
		private XtraTabPage tabPageTreeView;
		private PanelControl panelTreeView;
		private System.Windows.Forms.Panel panel2;
		private XtraTabControl tabControlEditors;
		private XtraTabPage tabProject;
		private PanelControl panelControl3;
		private ProjectView _projectView;
		private XtraTabPage tabNone;
		private PanelControl panelControl4;
		private XtraTabPage tabSite;
		private PanelControl panelControl5;
		private SiteView _siteView;
		private XtraTabPage tabArea;
		private PanelControl panelControl6;
		private AreaView _areaView;
		private XtraTabPage tabMeter;
		private PanelControl panelControl7;
		private XtraTabPage tabVariable;
		private PanelControl panelControl8;
		private VariableView _variableView;
		private XtraTabPage tabWeather;
		private PanelControl panelControl9;
		private WeatherView _weatherView;
		private XtraTabPage tabVariableDefinition;
		private PanelControl panelControl10;
		private VariableDefinitionView _variableDefinitionView;
		private XtraTabPage tabModification;
		private PanelControl panelControl11;
		private ModificationView _modificationView;
		private XtraTabPage tabMeasure;
		private PanelControl panelControl12;
		private MeasureView _measureView;
		private XtraTabPage tabReprots;
		private PanelControl panelControl13;
		private XtraTabPage tabRatesGroup;
		private PanelControl panelControl14;
		private RateGroupView _rateGroupView;
		private XtraTabPage tabRate;
		private PanelControl panelControl15;
		private RateView _rateView;
		private XtraTabPage tabRrateConsumptionItem;
		private PanelControl panelControl16;
		private XtraScrollableControl xtraScrollableControl1;
		private RateConsumptionItemView _rateConsumptionItemView;
		private XtraTabPage tabRateDemandItem;
		private PanelControl panelControl17;
		private XtraScrollableControl xtraScrollableControl2;
		private RateDemandItemView _rateDemandItemView;
		private XtraTabPage tabRatePowerFactor;
		private PanelControl panelControl18;
		private RatePowerFactorItemView _ratePowerFactorItemView;
		private XtraTabPage tabRateMaxMinMonthly;
		private PanelControl panelControl19;
		private RateMaxMinMonthlyItemView _rateMaxMinMonthlyItemView;
		private XtraTabPage tabVariableCharges;
		private PanelControl panelControl20;
		private VariableChargeView _variableChargeView;
		private SplitterControl splitterControl1;
		private System.Windows.Forms.Panel panelLeft;
		private XtraTabPage tabPageImportExport;
		private XtraTabControl tabControlImportExport;
		private XtraTabPage xtraTabDefault;
		private PanelControl panelControl1;
		private SimpleButton simpleButtonImportWeather;
		private SimpleButton simpleButtonManageTemplates;
		private LabelControl labelControl2;
		private SimpleButton simpleButtonExportToCsv;
		private SimpleButton simpleButtonExportMt1;
		private LabelControl labelControl1;
		private LabelControl labelControlImportWizardHeader;
		private SimpleButton simpleButtonImportFromCsv;
		private SimpleButton simpleButtonImportMT1;
		private XtraTabPage xtraTabPageImportMt1;
		private ImportMt1View userControlMt1Import1;
		private XtraTabPage xtraTabPageExportMt1;
		private ExportMt1View userControlMt1Export1;
		private XtraTabPage xtraTabPageImportCsv;
		private ImportCsvView userControlImportCsv1;
		private XtraTabPage xtraTabPageExportCsv;
		private ExportCsvView userControlExportCsv1;
		private XtraTabPage xtraTabPageTemplate;
		private TemplateManagerView userControlBillTemplates1;
		private XtraTabPage pageWeather;
		private ImportWeatherView importWeatherView1;
		private XtraTabPage tabPageSettings;
		private SettingsView userControlSettings1;
		private XtraTabPage tabPageFile;
		private BackstageViewControl backstageViewControl;
		private BackstageViewClientControl backstageViewClientControlRecent;
		private RecentView recentItemsControl;
		private BackstageViewClientControl backstageViewClientControlOptions;
		private ApplicationSettingsView userControlApplicationSettings1;
		private BackstageViewClientControl backstageViewClientControl;
		private HelpView helpView;
		private BackstageViewButtonItem backstageViewButtonBack;
		private BackstageViewItemSeparator backstageViewItemSeparator4;
		private BackstageViewButtonItem backstageViewButtonNew;
		private BackstageViewButtonItem backstageViewButtonOpen;
		private BackstageViewItemSeparator backstageViewItemSeparator1;
		private BackstageViewButtonItem backstageViewButtonSave;
		private BackstageViewButtonItem backstageViewButtonSaveAs;
		private BackstageViewButtonItem backstageViewButtonClose;
		private BackstageViewItemSeparator backstageViewItemSeparator2;
		private BackstageViewTabItem backstageViewTabRecent;
		private BackstageViewTabItem backstageViewTabOptions;
		private BackstageViewTabItem backstageViewTabAbout;
		private BackstageViewItemSeparator backstageViewItemSeparator3;
		private BackstageViewButtonItem backstageViewButtonExit;
		private PanelControl panelCover;
		public ReportHolderView reportHolderView1;
		public MeterView _meterView;
		internal TreeBundle _treeBundle;
		private SimpleButton simpleButtonCustomDataExport;
		private XtraTabPage xtraTabPageCustomDataExport;
		private CustomDataExportView customDataExportView1;
		private BarStaticItem barBackProcessStatus;
		private BarStaticItem barStatusText;
		private BarSubItem siTools;
		private BarButtonItem barButtonItemRecalculateAllBillStartDates;
		private BarSubItem barSubItem2;
		private SimpleButton simpleButtonImportRateGroups;
		private XtraTabPage xtraTabPageImportRates;
		private ImportRatesView importRatesView1;
		private BarStaticItem barAccessLevel;
		private BarStaticItem barSpring;
		private BarStaticItem barSpace1;
		private BarStaticItem barSpace2;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="OCMainForm"/> class.
		/// </summary>
		/// <param name="openFileName">Name of the open file.</param>
		public OCMainForm( string openFileName = "" )
		{
			// Raised before any control is created so the flag covers the whole set-up; it is
			// lowered again near the end of the constructor.
			_ignoreNavBarTreeViewItemChange = true;

			appLicenseData = BusinessLogic.Licensing.ApplicationLicense.LicenseData;

			// Registered as the container's main form before the splash screen is shown with this
			// form as its owner.
			Application.WinFormsContainer.MainForm = this;

			//Show the app splash screen
			SplashScreenManager.ShowForm( this, typeof( SplashForm ) );

			// Shows the license message on the splash screen while the rest of construction
			// proceeds.
			SplashScreenManager.Default.SendCommand( SplashForm.SplashScreenCommandEnum.setLicenseText,
				appLicenseData.LicenseMessage );

			// Created before controls are built, because BindToViewModel below reads its settings
			// and subscribes to its sub-objects.
			this.ViewModel = new MainWindowViewModel();
			InitializeComponent();

			// Allows one selected link per nav bar group, with automatic selection.
			navBarControlMain.LinkSelectionMode = LinkSelectionModeType.OneInGroupAndAllowAutoSelect;

			ribbonControl.Minimized = true;

			// Strips the borders from all three tab controls, and the ribbon becomes the menu
			// manager for the main tab control.
			ViewUtils.TrueRemovalOfTabControlBorder( tabControlMain );
			ViewUtils.TrueRemovalOfTabControlBorder( tabControlEditors );
			ViewUtils.TrueRemovalOfTabControlBorder( tabControlImportExport );
			ViewUtils.SetMenuManager( tabControlMain, Ribbon );

			// The tree bundle repaints the editor tab control when it shows a popup.
			_treeBundle.ControlToRepaintInCaseOfPopup = tabControlEditors;

			navBarControlMain.ActiveGroup = navBarTreeView;

			// Must follow InitializeComponent, since it sets the title and subscribes handlers on
			// the view model's navigation and project objects.
			BindToViewModel();

			//External Messaging Events
			Messages.Request.SetStatusBarText.Register( this, UpdateStatusBar );
			// Each handler is registered with this form as recipient, so the messenger routes
			// request, event and validation messages to these methods.
			Messages.Request.RefreshLicenseToMainForm.Register( this, SyncAvailableControlsByLicense );
			Messages.Event.ProjectVersionMissmatch.Register( this, ProjectVersionMissmatch );
			Sytebex.Data.Messages.Event.AssyncProcessingInfo.Register( this, UpdateProcessingInfo );
			Messages.Event.ApplicationUpdateIsReady.Register( this, ApplicationUpdateReady );
			Messages.Validation.BeforeEditorChange.Register( this, BeforeEditorChangeTask );
			Messages.Validation.BeforeNavigationChange.Register( this, BeforeNavigationChangeTask );
			Messages.Request.EditorChange.Register( this, EditorChangeTask );

			// BeginInvoke queues SelectSecurityTab onto the form's UI thread instead of running it
			// inside the event raiser's call.
			AuthContext.RequestOpenSecuritySettings += () =>
			{
				BeginInvoke( new Action( () =>
				{
					SelectSecurityTab();

				} ) );
			};

			AuthContext.SecurityResetModeChanged += () =>
			{
				SecurityResetModeChanged();
			};

			// The splash closes before the license sync, the optional update download and the rest
			// of the layout work.
			SplashScreenManager.CloseForm( false );

			// Calls the same handler used for RefreshLicenseToMainForm, passing null as the
			// message, so controls match the license at start-up.
			SyncAvailableControlsByLicense( null );

			if( licenseActive )
			{
				// Updates are only checked when the license is active and the setting is on; a
				// download starts only if UpdatesAvailable reports true.
				if( Application.Settings.CheckForUpdatesOnStartup )
				{
					updateManager = new UpdateManager( "https://updates.example/CyriRel/Setup/V3/",
						"<update-user>", "<update-password>",
						appLicenseData );
					if( updateManager.UpdatesAvailable ) updateManager.DownloadUpdate();
				}

				if( !string.IsNullOrEmpty( openFileName ) )
				{
					// The new-project command is a reserved argument value; any other non-empty
					// string is treated as a project path.
					if (openFileName == Global.NEW_PROJECT_CMD)
					{
						_newProjectMode = true;
					}
					else
					{
						_openExistingFileMode = true;
						_openfileName = openFileName;
					}
				}
			}

			// Cleared once construction-time control changes are done.
			_ignoreNavBarTreeViewItemChange = false;

			InitSplitterSkinElement();

			_rateView.LabelNameVisible = true;
			_rateConsumptionItemView.LabelNameVisible = true;
			_rateDemandItemView.LabelNameVisible = true;
			_ratePowerFactorItemView.LabelNameVisible = true;
			_rateMaxMinMonthlyItemView.LabelNameVisible = true;
			_variableChargeView.LabelNameVisible = true;

			// Each rate-related editor registers its own editor-change handler, in addition to the
			// form's EditorChange registration above.
			_rateView.RegisterEditorChageTask();
			_rateConsumptionItemView.RegisterEditorChangeTask();
			_rateDemandItemView.RegisterEditorChageTask();
			_ratePowerFactorItemView.RegisterEditorChageTask();
			_rateMaxMinMonthlyItemView.RegisterEditorChageTask();
			_variableChargeView.RegisterEditorChageTask();

			// Example: a 150 px panel at 150% scaling gives max(150, 300) = 300.
			defaulTreetWidth = Math.Max( panelLeft.Width, ViewUtils.AlignToDisplayScalingFactor(200) );
			RestoreWindowPosition();

			// The user name comes first from the first and last name in the registry, then from
			// the license request name, and finally from the Windows user name.
			user_name = string.Join( " ",
				SmallUtils.GetRegistryValue( "UserInfo_FirstName" )?.ToString(),
				SmallUtils.GetRegistryValue( "UserInfo_LastName" )?.ToString() );

			if( string.IsNullOrEmpty( user_name ) ) user_name = SmallUtils.GetRegistryValue( "LicRequestUserName" )?.ToString();
			if( string.IsNullOrEmpty( user_name ) )user_name = Environment.UserName;
		}
		/// <summary>
		/// Starts true; RestoreLayoutProportions sets it true around the splitter positioning and
		/// resets it to false even if that step throws.
		/// </summary>
		private bool isInitializing = true;

		private void RestoreLayoutProportions()
		{
			isInitializing = true;
			try
			{
				SetTreeSplitterPosition( ProjectTreeKind );
			}
			finally
			{
				isInitializing = false;
			}
		}

		/// <summary>
		/// Ratios outside (0, 1] leave the width unchanged. For example, a 1000 px container with
		/// ratio 0.333 gives (int)333.0 = 333 px, because the cast truncates.
		/// </summary>
		private void SetWidthByRatio( Control control, Control container, double ratio )
		{
			if( ratio <= 0 || ratio > 1 ) return;
			control.Width = ( int )( container.Width * ratio );
		}

		private void InitSplitterSkinElement()
		{
			// Looks up the editors' "Splitter" skin element in the default look and feel; without
			// it, or without its glyph, the skin is left as is.
			var element = DevExpress.Skins.SkinManager.GetSkinElement( DevExpress.Skins.SkinProductId.Editors, UserLookAndFeel.Default, "Splitter" );

			if( element == null || element.Glyph == null ) return;

			var image = Properties.Resources.splitter_vertical;

			// Replaces the glyph with the splitter resource image, keeping the image's width and
			// doubling the current glyph height. It then forces a look-and-feel change so controls
			// redraw with it.
			element.Glyph.Image = new Bitmap( image, new Size( image.Width, element.Glyph.Image.Height * 2 ) );
			DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();

			setBarStatusWorkingWidth();
		}

		#endregion

		#region Properties
		/// <summary>
		/// Gets the view model.
		/// </summary>
		/// <value>The view model.</value>
		public MainWindowViewModel ViewModel { get; private set; }
		#endregion

		#region Private methods

		/// <summary>
		/// Returns false unless a newer-file mismatch was recorded; otherwise it builds a readable
		/// file version, asks the user, and downgrades on OK.
		/// </summary>
		private bool TryToDowngradeProject( string path )
		{
			if( projectVersionMissmatchMessage == null ) return false;

			var version = Assembly.GetEntryAssembly().GetName().Version;
			var sVersion = $"{version.Major}.{version.Minor}.{version.Build}";

			// DBFileVersion must have at least two numeric dot-separated parts, or int.Parse or
			// the index throws. The minor number picks a subversion band, and minors below 98 give
			// 0. Example: "3.120" gives subversion 3 and "3.3.120", while "2.50" stays "2.50"
			// because major is below 3.
			var v = projectVersionMissmatchMessage.DBFileVersion.Split( '.' );
			var major = int.Parse( v[ 0 ] );
			var subversion = 0;
			var minor = int.Parse( v[ 1 ] );
			if( minor >= 98 && minor <= 114 ) subversion = 1;
			if( minor >= 115 && minor <= 117 ) subversion = 2;
			if( minor >= 118 && minor <= 120 ) subversion = 3;
			if( minor >= 121 && minor <= 122 ) subversion = 4;
			if( minor >= 123 && minor <= 127 ) subversion = 5;
			if( minor >= 128 && minor <= 135 ) subversion = 6;
			if( minor >= 136 ) subversion = 7;


			var fileVersion = ( major < 3 ) ? $"{major}.{minor}" : $"{major}.{subversion}.{minor}";
			// Cleared before asking, so a later call without a fresh mismatch message returns
			// false straight away.
			projectVersionMissmatchMessage = null;

			// The warning text takes the file version and the running assembly's
			// major.minor.build, and its <br> markers become newlines.
			var msg = string.Format( Strings.DBVersionOperationService_ProjectWillBeDowngraded, fileVersion, sVersion ).Replace( "<br>", Environment.NewLine );

			if( XtraMessageBox.Show( ViewUtils.FadeForm, msg, Strings.Dialog_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation ) == System.Windows.Forms.DialogResult.OK )
			{
				// Runs the downgrade under a loading form; returning true tells TryToOpenProject
				// to send the open request again.
				ViewUtils.DoInLoadingForm( () => DatabaseUpdater.DowngradeDatabaseToCurrent( path ), Strings.Opening_Project, true );
				return true;
			}

			return false;
		}

		/// <summary>
		/// An older file only triggers an upgrade notice and is not stored; a newer file is kept
		/// for TryToDowngradeProject.
		/// </summary>
		private void ProjectVersionMissmatch( ProjectVersionMissmatchMessage msg )
		{
			if( !msg.IsFileNewer )
			{
				XtraMessageBox.Show( this, Strings.DBVersionOperationService_PleaseUpgradeTheFile );
				return;
			}
			projectVersionMissmatchMessage = msg;
		}

		#endregion

		/// <summary>
		/// Closes the backstage content and then recomputes the status bar's working width.
		/// </summary>
		public void HideApplicationButtonContentControl()
		{
			ribbonControl.HideApplicationButtonContentControl();
			setBarStatusWorkingWidth();
		}

		private void BindToViewModel()
		{
			// Starts every project-dependent control in the closed state before the handlers are
			// attached.
			SyncIsProjectOpenedRelatedControls( false );

			this.Text = ViewModel.VisualSettings.MainWindowTitle;

			// These subscriptions drive the form from the view model; each PropertyChanged on the
			// model, navigation, import/export navigation or project info reaches its handler.
			ViewModel.PropertyChanged +=
				new System.ComponentModel.PropertyChangedEventHandler( ViewModelPropertyChanged );
			ViewModel.MainNavigation.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler( MainNavigationPropertyChanged );
			ViewModel.Navigation.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler( NavigationPropertyChanged );
			ViewModel.ImpExpNavigation.PropertyChanged += new PropertyChangedEventHandler( ImpExpNavigationPropertyChanged );
			ViewModel.ProjectInfo.PropertyChanged += new PropertyChangedEventHandler( ProjectInfoPropertyChanged );

			_weatherView.ViewModel.CanCreateNewRecords = true;
		}

		/// <summary>
		/// When a project is already open, this starts another instance with the new-project
		/// command and returns false; newFileName is not used on that path.
		/// </summary>
		private bool NewProject( string newFileName )
		{
			if( Application.Context.ProjectInfo.IsProjectOpened )
			{
				System.Diagnostics.Process.Start( new System.Diagnostics.ProcessStartInfo( System.Windows.Forms.Application.ExecutablePath )
				{
					Arguments = Global.NEW_PROJECT_CMD
				} );
				return false;
			}

			// The create request and closing the backstage run under a loading form; afterwards
			// the project info is read for authentication and the tree view is activated.
			ViewUtils.DoInLoadingForm( () =>
			{
				Messages.Request.CreateNewProject.Send( newFileName );
				HideApplicationButtonContentControl();
			}, Strings.Creating_New_Project, true );

			Project p = Application.DataReader.GetProjectInfo();

			AuthManager.AuthenticateOnProjectOpen( this, p.Name );
			ActivateMainTreeView();
			return true;
		}

		public bool OpenFile( string fileName )
		{
			return OpenProject( "", fileName );
		}

		public bool OpenFileInDir( string directory )
		{
			return OpenProject( directory, "" );
		}

		/// <summary>
		/// A non-empty fileName skips the dialog. Otherwise the dialog starts in the given
		/// directory or the default data folder and returns the chosen path.
		/// </summary>
		private bool OpenProject( string directory = "", string fileName = "" )
		{
			bool show_result = !string.IsNullOrEmpty( fileName );
			if( !show_result )
			{
				if( string.IsNullOrEmpty( directory ) ) directory = ViewUtils.GetDefaultDataFolder();

				var dialog = new System.Windows.Forms.OpenFileDialog();
				dialog.Title = Strings.Open_Existing_Project;
				dialog.DefaultExt = ".CyriRel";
				dialog.Filter = string.Format( "{0} (*.{1})|*.{1}|{4}|*.*", Strings.CyriRel_Project, EXETENSION_NAME,
					Strings.Metrix_Document_Name, METRIX_EXETENSION_NAME, Strings.All_Files );
				dialog.InitialDirectory = directory;
				dialog.CheckFileExists = true;
				dialog.FileName = fileName;
				show_result = dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
				fileName = dialog.FileName;
			}
			if( show_result )
			{
				// With a project already open, the file is opened in a new process instead. The
				// path is quoted for that process and added to the recent list once, and the
				// method returns false.
				if( Application.Context.ProjectInfo.IsProjectOpened )
				{
					var info = new System.Diagnostics.ProcessStartInfo( System.Windows.Forms.Application.ExecutablePath );
					info.Arguments = $"\"{fileName}\"";
					var s = ApplicationSettingsViewModel.GetInstance();
					if( !s.RecentProjects.Contains( fileName ) )
					{
						s.RecentProjects.Add( fileName );
						s.Save();
					}
					System.Diagnostics.Process.Start( info );
					return false;
				}
				// The current project is closed before the new one is tried.
				CloseProject( true );
				return TryToOpenProject( fileName );
			}
			return false;
		}

		/// <summary>
		/// Try to open project.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="openInPlace">if set to <c>true</c> [open in place].</param>
		/// <returns>true - if success</returns>
		public bool TryToOpenProject( string fileName, bool openInPlace = false )
		{
			// The user can cancel here when someone else last modified the project.
			if( !CheckLastModified( fileName ) ) return false;

			var fi = new FileInfo( fileName );
			var msg = SendOpenProjectMessage( fileName, openInPlace );
			// A refusal that carries an exception is shown as an error; a refusal without one may
			// still be a version mismatch.
			if( !msg.CallbackIsAllowed && msg.CallbackException != null )
			{
				XtraMessageBox.Show( msg.CallbackReasonWhyNot, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// The open request is resent at most once, and only if a newer-file mismatch was
			// recorded and the user accepted the downgrade.
			if( !msg.CallbackIsAllowed && ( projectVersionMissmatchMessage != null ) && TryToDowngradeProject( fileName ) )
				msg = SendOpenProjectMessage( fileName, openInPlace );

			if( !msg.CallbackIsAllowed ) return false;

			Project p = Application.DataReader.GetProjectInfo();
			// A pending recalculation runs under a loading form; the flag is then cleared and
			// saved, and the project is marked dirty.
			if( p.IsRecalculationRequired )
			{
				ViewUtils.DoInLoadingForm( () => { RecalculateAllMeters(); }, "Project database is updating ...", true );
				p.IsRecalculationRequired = false;
				Application.DataEditor.SaveEntity( p );
				Application.Context.ProjectInfo.IsDirty = true;
			}

			AuthManager.AuthenticateOnProjectOpen( this, p.Name );
			ActivateMainTreeView();
			return true;
		}

		
		/// <summary>
		/// Opens the file through a separate database instance and disposes that instance's job
		/// manager right after reading the project info. It asks for confirmation only when
		/// last-modify tracking is on and the stored last editor differs from the registry name.
		/// Unlike the constructor, this local name has no Environment.UserName fallback.
		/// </summary>
		private bool CheckLastModified( string projectPath )
		{
			var db = new CyriRelDatabase( projectPath, false );
			var project = db.DatabaseServices.GetProjectInfo();
			db.AsynchronousJobManager.Dispose();
			// No data; no lastmodified
			if( ( project != null ) && ( project.ProjectSettings.IsLastModifyActive ) )
			{
				string user_name = string.Join( " ",
					SmallUtils.GetRegistryValue( "UserInfo_FirstName" )?.ToString(),
					SmallUtils.GetRegistryValue( "UserInfo_LastName" )?.ToString() );
				if( string.IsNullOrEmpty( user_name ) ) user_name = SmallUtils.GetRegistryValue( "LicRequestUserName" )?.ToString();
				if( project.LastModifiedBy != user_name )
				{
					var dlgargs = new XtraMessageBoxArgs
					{
						Text = string.Format( Strings.LastModifiedMessage, project.LastModifiedBy, project.LastModified ),
						Caption = Strings.Confirm,
						Buttons = new DialogResult[] { DialogResult.OK, DialogResult.Cancel },
						Icon = SystemIcons.Question,
						MessageBeepSound = MessageBeepSound.Exclamation
					};
					DialogResult result = XtraMessageBox.Show( dlgargs );
					if( result != DialogResult.OK ) return false;
				}
			}
			return true;
		}

		/// <summary>
		/// An unsaved new project goes through Save As; otherwise TryToSaveProject runs under a
		/// loading form and its result is captured by the lambda.
		/// </summary>
		private bool SaveProject()
		{
			if( ViewModel.ProjectInfo.IsNewProject ) return SaveProjectAs();

			bool result = false;
			ViewUtils.DoInLoadingForm( () => { result = TryToSaveProject(); }, Strings.Saving_Project );
			return result;
		}
	}
}

/*
 * Main editing window for a building project. The constructor builds the controls, loads the
 * element descriptions, the fragility library if none is current and the default population
 * models. It then wires unit conversion onto three building text boxes and embeds PopulationForm
 * in the occupancy split panel. Load fills the fixed controls and starts an empty project. Opening
 * goes OpenProject, then LoadProject(path, name), then clsProject.LoadProject and InitProject, and
 * any failure falls back to a fresh project. MeasureSystemChanged, subscribed on clsUserOptions,
 * refreshes the bindings and grids when the user switches unit systems.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.PopulationManager;
using PactNet.Shared;
using DalvoVel;

namespace PactNet.BuildingManager
{
	public partial class frmBuildingManager : Form
	{
#region " Form functions "

		#region " Public Variables "

		bool PGGridFilling;
		bool ResidualDriftFilling;
		bool CollapseModesFilling;
		bool DefaultsFilling;
		bool PopulationPercentsFilling;
		public clsProject CurrentProject;
		private bool AddingNewFloorPopRow = false;

		/// <summary>
		/// Static, so it is shared by every instance; the constructor points it at the shared
		/// application logger as its first step so that every catch block below can log.
		/// </summary>
		public static log4net.ILog Mainlog;

		#endregion " Public Variables "

		#region " Private Variables "

		DataGridViewRow LastDefaultsRowUsed;

		#endregion

		#region " Controls "

		private IContainer components;
		internal TabPage tabProjectInfo;
		internal GroupBox GroupBox7;
		internal Label Label14;
		internal TextBox DateMultiplierTextBox;
		internal BindingSource bsClsProject;
		internal TextBox RegionMultiplierTextBox;
		internal TextBox ProjectIDTextBox;
		internal TextBox EngineerTextBox;
		internal TextBox ClientTextBox;
		internal TextBox BuildingDescriptionTextBox;
		internal ComboBox cboEDPType;
		internal ComboBox cboAnalysisDirection;
		internal Label Label12;
		internal Label Label4;
		internal Label Label15;
		internal Label Label10;
		internal BindingNavigator navAnalysis;
		internal BindingSource bsClsRun;
		internal ToolStripLabel BindingNavigatorCountItem1;
		internal ToolStripButton BindingNavigatorDeleteItem1;
		internal ToolStripButton BindingNavigatorMoveFirstItem1;
		internal ToolStripButton BindingNavigatorMovePreviousItem1;
		internal ToolStripSeparator BindingNavigatorSeparator3;
		internal ToolStripTextBox BindingNavigatorPositionItem1;
		internal ToolStripSeparator BindingNavigatorSeparator4;
		internal ToolStripButton BindingNavigatorMoveNextItem1;
		internal ToolStripButton BindingNavigatorMoveLastItem1;
		internal ToolStripSeparator BindingNavigatorSeparator5;
		internal ToolStripButton navAnalysisAddNewItem1;
		internal TextBox txtCollapseModes;
		internal BindingSource bsClsCollapseModes;
		internal Label Label5;
		internal Label Label9;
		internal TextBox txtCollapseModeDispersion;
		internal TextBox txtCollapseModeMedian;
		internal Label Label8;
		internal Label Label7;
		internal Label Label6;
		internal TextBox SATextBox;
		internal TextBox SABetaTextBox;
		internal RadioButton rdoPerfDir2;
		internal RadioButton rdoPerfDir1;
		internal RadioButton rdoPerfNonDir;
		internal GroupBox GroupBox5;
		internal ToolStripButton BindingNavigatorMoveLastItem2;
		internal TabPage tabCollapse;
		internal CheckBox CheckBox1;
		internal TextBox RunNameTextBox;
		internal GroupBox grpOneAnalysis;
		internal GroupBox grpIdAnalysis;
		internal TabPage tabAnalysisResults;
		internal GroupBox grpScenario;
		internal Label Label3;
		internal Label Label2;
		internal TextBox txtAnalysisNumRealization;
		internal BindingSource bsClsRuns;
		internal TextBox txtDefaultDemandVectors;
		internal GroupBox GroupBox3;
		internal RadioButton rdoAnalysisSimplified;
		internal RadioButton rdoAnalysisNonLinear;
		internal GroupBox GroupBox2;
		internal RadioButton rdoAssesIntensity;
		internal RadioButton rdoAssesScenario;
		internal ToolStripMenuItem CutToolStripMenuItem;
		internal ToolStripMenuItem CopyToolStripMenuItem;
		internal ToolStripMenuItem EditToolStripMenuItem;
		internal ToolStripMenuItem PasteToolStripMenuItem;
		internal ToolStripSeparator toolStripSeparator4;
		internal ToolStripMenuItem SelectAllToolStripMenuItem;
		internal ToolStripMenuItem ExitToolStripMenuItem;
		internal ToolStripSeparator toolStripSeparator1;
		internal ToolStripSeparator toolStripSeparator2;
		internal ToolStripMenuItem PrintToolStripMenuItem;
		internal ToolStripMenuItem PrintPreviewToolStripMenuItem;
		internal ToolStripMenuItem SearchToolStripMenuItem;
		internal ToolStripMenuItem ToolsToolStripMenuItem;
		internal ToolStripMenuItem OptionsToolStripMenuItem;
		internal ToolStripSeparator toolStripSeparator5;
		internal ToolStripMenuItem IndexToolStripMenuItem;
		internal ToolStripMenuItem AboutToolStripMenuItem;
		internal ToolStripMenuItem ContentsToolStripMenuItem;
		internal ToolStripMenuItem HelpToolStripMenuItem;
		internal ToolStripMenuItem SaveAsToolStripMenuItem;
		internal ToolStripMenuItem SaveToolStripMenuItem;
		internal ToolStripSeparator toolStripSeparator;
		internal NChartControl chrtHazardCurve;
		internal ToolStripMenuItem NewToolStripMenuItem;
		internal ToolStripMenuItem OpenToolStripMenuItem;
		internal ToolStripMenuItem FileToolStripMenuItem;
		internal MenuStrip MenuStrip1;
		internal Button btnHazardDraw;
		internal ToolStripButton BindingNavigatorMoveNextItem2;
		internal TabPage tabHazardCurve;
		internal ToolStripSeparator BindingNavigatorSeparator7;
		internal BindingSource bsBuildingSpecFloorDefaults;
		internal TabPage tabBuildingInfo;
		internal TextBox MaxWorkersPerSFTextBox;
		internal TextBox PercentLossThresholdTextBox;
		internal BindingSource bsClsBuilding;
		internal TextBox CoreReplacementCostTextBox;
		internal TextBox txtReplacementCost;
		internal TextBox txtReplacementTime;
		internal GroupBox GroupBox6;
		internal TextBox txtTypicalFloorArea;
		internal TextBox txtTypicalFloorHeight;
		internal Label Label1;
		internal TextBox txtNumStories;
		internal TabControl tabMain;
		internal TabPage tabPGDefaultOccupancies;
		internal SplitContainer spltDefaults;
		internal SSDataGridView dgvTypicalPopulationPercents;
		internal TabPage tabPerfGroups;
		internal SSDataGridView dgvPerfGroups;
		internal Button btnToggleCorrelation;
		internal BindingNavigator navFloorsPGs;
		internal BindingSource bsFloorsPGs;
		internal ToolStripLabel BindingNavigatorCountItem2;
		internal ToolStripButton BindingNavigatorMoveFirstItem2;
		internal ToolStripButton BindingNavigatorMovePreviousItem2;
		internal ToolStripLabel ToolStripLabel1;
		internal ToolStripSeparator BindingNavigatorSeparator6;
		internal ToolStripTextBox BindingNavigatorPositionItem2;
		internal BindingSource bsFloorsPopulationPercents;
		private Button btnApplyPopulationDefaults;
		internal SSDataGridView dgvFloorPopulationPercents;
		private Label label19;
		private Label label20;
		internal BindingNavigator navFloorsPopulationPercents;
		internal ToolStripLabel BindingNavigatorCountItem;
		internal ToolStripButton BindingNavigatorMoveFirstItem;
		internal ToolStripButton BindingNavigatorMovePreviousItem;
		internal ToolStripSeparator BindingNavigatorSeparator;
		internal ToolStripLabel ToolStripLabel2;
		internal ToolStripTextBox BindingNavigatorPositionItem;
		internal ToolStripSeparator BindingNavigatorSeparator1;
		internal ToolStripButton BindingNavigatorMoveNextItem;
		internal ToolStripButton BindingNavigatorMoveLastItem;
		internal ToolStripSeparator BindingNavigatorSeparator2;
		private SSDataGridView dgvBuildingInfoFloorDefaults;
		private GroupBox grpCollapseConsequences;
		private BindingNavigator navCollapseMode;
		private ToolStripLabel bindingNavigatorCountItem3;
		private ToolStripButton bindingNavigatorMoveFirstItem3;
		private ToolStripButton bindingNavigatorMovePreviousItem3;
		private ToolStripSeparator bindingNavigatorSeparator8;
		private ToolStripTextBox bindingNavigatorPositionItem3;
		private ToolStripSeparator bindingNavigatorSeparator9;
		private ToolStripButton bindingNavigatorMoveNextItem3;
		private ToolStripButton bindingNavigatorMoveLastItem3;
		private BindingSource bsClsCollapseMode;
		private SSDataGridView dgvCollapseConsequence;
		private SSDataGridView dgvCollapseFloorPercents;
		private SSDataGridView dgvCollapseModeProbability;
		private SplitContainer spltCollapse;
		private ToolStripLabel toolStripLabel3;
		private Label MaxWorkersPerSFLabel;
		private Label lblTypicalFloorArea;
		private Label lblTypicalFloorHeight;
		private SSDataGridView dgvAnalysisSet;
		private BindingSource bindingSource1;
		private ErrorProvider errClsProject;
		private ErrorProvider errClsBuilding;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem undoToolStripMenuItem;
		private ToolStripMenuItem redoToolStripMenuItem;
		private SplitContainer spltOccupancyMain;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn6;
		private Label lblSimplifiedDispersion;
		private TextBox txtSimplifiedDispersion;
		private TabPage tabFragilityDefaults;
		private SplitContainer spltNonStruct;
		private Label label21;
		internal SSDataGridView dgvTypicalNonStructDefaults;
		internal SSDataGridView dgvNonStructFloorDefaults;
		internal BindingNavigator navFloorNonStructural;
		internal ToolStripLabel toolStripLabel6;
		internal ToolStripButton toolStripButton5;
		internal ToolStripButton toolStripButton6;
		internal ToolStripSeparator toolStripSeparator8;
		internal ToolStripLabel toolStripLabel7;
		internal ToolStripTextBox toolStripTextBox2;
		internal ToolStripSeparator toolStripSeparator9;
		internal ToolStripButton toolStripButton7;
		internal ToolStripButton toolStripButton8;
		internal ToolStripSeparator toolStripSeparator10;
		private Label label22;
		private TabPage tabGraph;
		private Button btnFillPGDefaults;
		private Button btnDivideAllDrifts;
		private Label RunNameLabel;
		private PrintPreviewDialog printPreviewDialog1;
		private ToolStripMenuItem recentProjectsToolStripMenuItem;
		private Button btnAddPG;
		private PrintDialog printDialog1;
		private ToolStripMenuItem pageSetupToolStripMenuItem;
		private Label label17;
		private Label label18;
		private TextBox txtEngineSeedValue;
		private Timer tmrCheckStatus;
		private ToolStripLabel navlblRun;
		private GroupBox groupBox1;
		private Button btnHazardEnterRanges;
		internal TextBox txtScenarioDemandVectors;
		internal Label label23;
		private Label SABetaLabel;
		private SSDataGridView dgvHazardCurve;
		private BindingSource allRunsBindingSource;
		private TextBox txtHazardMAFEMin;
		private TextBox txtHazardSAMin;
		private Panel pnlSAMax;
		private TextBox txtHazardMAFEMax;
		private TextBox txtHazardSAMax;
		private Label label29;
		private Panel pnlSAMin;
		private Label label26;
		private Label label25;
		private Label label24;
		internal TextBox txtModelingDisp;
		private Label lblBM1;
		private Label lblBM2;
		private Label lblBM3;
		private GroupBox grpSAT1;
		private ToolStripLabel tslContentsFloorName;
		private ToolStripLabel tslPGFloorName;
		private ToolStripLabel tslPopFloorName;
		private TextBox txtNonDirConvFactor;
		private Label label31;
		private DataGridViewTextBoxColumn dgvcolFloorNum;
		private DataGridViewTextBoxColumn FloorName;
		private DataGridViewTextBoxColumn dgvcolHeight;
		private DataGridViewTextBoxColumn dgvcolArea;
		private DataGridViewTextBoxColumn HeightFactor;
		private DataGridViewTextBoxColumn HazmatFactor;
		private DataGridViewTextBoxColumn OccupancyFactor;
		private ErrorProvider errClsRuns;
		private ErrorProvider errFloorPGs;
		private ErrorProvider errClsCollapseModes;
		private ErrorProvider errClsRun;
		private TabPage tabResidualDrift;
		private CheckBox chkUseResidualDrift;
		private SSDataGridView dgvResidualDrift;
		private TextBox txtResidualDriftDisp;
		private Label label16;
		private Label label11;
		private TextBox txtResidualDriftMedian;
		private Panel pnlResidualDriftRun;
		internal BindingNavigator navResidualDrift;
		internal ToolStripLabel toolStripLabel4;
		internal ToolStripButton toolStripButton2;
		internal ToolStripButton toolStripButton3;
		internal ToolStripSeparator toolStripSeparator3;
		private ToolStripLabel navlblRun2;
		internal ToolStripTextBox toolStripTextBox1;
		internal ToolStripSeparator toolStripSeparator6;
		internal ToolStripButton toolStripButton4;
		internal ToolStripButton toolStripButton9;
		internal ToolStripSeparator toolStripSeparator7;
		internal NChartControl chrtResidualDrift;
		private Panel pnlFragWarning;
		private Label lblPGWarning2;
		private Label lblPGWarning1;
		private DataGridViewTextBoxColumn colCollapseConsequenceLevel;
		private DataGridViewTextBoxColumn colCollapseDeaths;
		private DataGridViewTextBoxColumn colCollapseDeathsBeta;
		private DataGridViewTextBoxColumn colCollapseInjuries;
		private DataGridViewTextBoxColumn colCollapseInjuriesBeta;
		private Label label27;
		private Label label28;
		private DataGridViewComboBoxColumn PopulationModelName;
		private DataGridViewTextBoxColumn PopPercent;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn7;
		private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
		private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
		private DataGridViewComboBoxColumn dgvcolNonStructBuildingPopulationName;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private DataGridViewComboBoxColumn dataGridViewComboBoxColumn8;
		private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
		private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
		private DataGridViewComboBoxColumn dgvcolNonStructFloorPopulationName;
		private DataGridViewTextBoxColumn runNameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn sADataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn mAFEDataGridViewTextBoxColumn;
		private Panel pnlBMNotes;
		private Label label37;
		private Label label35;
		private Label label36;
		private Label label33;
		private Label label34;
		private Label label30;
		private Label label32;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripButton tsbOpenStructResults;
		private ToolStripButton tsbSaveStructResults;
		private DataGridViewTextBoxColumn FragID;
		private DataGridViewTextBoxColumn FragilityName;
		private DataGridViewTextBoxColumn PGQuantities;
		private DataGridViewTextBoxColumn QuantityBeta;
		private DataGridViewCheckBoxColumn Correlation;
		private DataGridViewComboBoxColumn OriginatingPopulationModel;
		private DataGridViewComboBoxColumn DefaultDP;
		private Button btnImportFromClipboard;
		internal TextBox EmbodiedCarbonCostTextbox;
		internal TextBox EmbodiedEnergyCostTextbox;

		/// <summary>
		/// Created together with this form; the constructor hosts it as a docked child control
		/// inside the occupancy split panel rather than as a separate window.
		/// </summary>
		public frmPopulationModel PopulationForm = new frmPopulationModel();

		#endregion

		#region " Form events "

		/// <summary>
		/// Three guarded stages run in order: controls, then required data files, then bindings and
		/// the embedded form. Each stage logs its failure and rethrows, so a failed stage aborts
		/// construction and the later stages never run.
		/// </summary>
		public frmBuildingManager()
		{
			Mainlog = PactNet.Shared.Logger.Mainlog;
			try
            {
				// PopulationPercentsFilling is true only while the designer code builds the
				// controls and is cleared right after, so it is false for everything that follows.
				PopulationPercentsFilling = true;
				InitializeComponent();
				PopulationPercentsFilling = false;
				// The second PG navigator and the non-structural floor navigator get their arrow
				// icons from the first navigator's resource keys, so all of them show the same
				// images.
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuildingManager));
                BindingNavigatorMoveFirstItem2.Image = ((System.Drawing.Image)(resources.GetObject("BindingNavigatorMoveFirstItem.Image")));
                BindingNavigatorMovePreviousItem2.Image = ((System.Drawing.Image)(resources.GetObject("BindingNavigatorMovePreviousItem.Image")));
                toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("BindingNavigatorMoveFirstItem.Image")));
                toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("BindingNavigatorMovePreviousItem.Image")));
                toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("BindingNavigatorMoveNextItem.Image")));
                toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("BindingNavigatorMoveLastItem.Image")));
				navAnalysis.Visible = true;
				navCollapseMode.Visible = true;
				navFloorNonStructural.Visible = true;
				navFloorsPGs.Visible = true;
				navFloorsPopulationPercents.Visible = true;
			}
			catch (Exception ex)
			{
				Mainlog.Error("frmBuildingManager failed", ex);
				throw;
			}
			try
			{
				// Element descriptions come from a fixed file name under the data folder; if the
				// file cannot be read, the error is logged and construction stops.
				Fragilities.clsElementCodes.LoadElementDescriptions(PactNet.Shared.Globals.DataFiles() + @"\ElementLibraryCodes.xml");

				// A library is loaded only when none is current yet. UseUsersCurrentLibrary
				// reports problems as text, null or empty meaning success; a non-empty message is
				// shown, but construction still continues.
				if (Fragilities.clsFragilityCurveLibraries.CurrentLibrary == null)
				{
					string err = Fragilities.clsFragilityCurveLibraries.UseUsersCurrentLibrary();
					if (!string.IsNullOrEmpty(err))
					{
						MessageBox.Show(err);
					}
				}
				// The folder path ends in a backslash, and every default occupancy model in it is
				// read before the population combo boxes are filled below.
				Fragilities.clsPopulationModel.ReadDefaultModels(PactNet.Shared.Globals.Templates() + @"\Occupancy\");
			}
			catch (Exception ex)
			{
				Mainlog.Error("Could not load a required data file", ex);
				throw;
			}
			try
			{
				// These three building values get the unit-aware Parse and Format handlers, so the
				// text boxes show the user's units while the bound object keeps its own.
				AddUnitConvertParseAndFormat(bsClsBuilding, "TypicalFloorArea", txtTypicalFloorArea);
				AddUnitConvertParseAndFormat(bsClsBuilding, "TypicalFloorHeight", txtTypicalFloorHeight);
				AddUnitConvertParseAndFormat(bsClsBuilding, "MaxWorkersPerArea", MaxWorkersPerSFTextBox);
				// Removing before adding means this instance is never subscribed more than once,
				// even if the handler was already attached.
				clsUserOptions.MeasureSystemChanged -= MeasureSystemChanged;
				clsUserOptions.MeasureSystemChanged += MeasureSystemChanged;
				this.FillPopulationPercentsComboBoxes();
				// A Form must have TopLevel false before it can take a Parent control. It is then
				// shown inside Panel2 and docked to fill that panel.
				PopulationForm.TopLevel = false;
				PopulationForm.Parent = spltOccupancyMain.Panel2;
				PopulationForm.Show();
				PopulationForm.Dock = DockStyle.Fill;
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error in Building Manage constructor", ex);
				throw;
			}
		}

		/// <summary>
		/// Relabels the form, then forces every bound value on the project, building and
		/// floor-default bindings to be formatted again in the new units. Finally it rebuilds the
		/// analysis and performance-group grids. Errors are logged and rethrown to whoever raised
		/// the event.
		/// </summary>
		public void MeasureSystemChanged(DalvoVel.SSLocalization.StandardSystems NewMeasureSystem)
		{
			try
			{
				FillDefaultLabels();

				bsClsProject.ResetCurrentItem();
				bsClsBuilding.ResetCurrentItem();
				// Mono's ResetCurrentItem leaves the bound text boxes as they are; read them again in the new units, as .NET does
				foreach (Binding b in bsClsBuilding.CurrencyManager.Bindings) b.ReadValue();
				// Passing false signals a list reset rather than a schema change, so the grid
				// keeps its columns and only redraws its rows.
				bsBuildingSpecFloorDefaults.ResetBindings(false);
				FillAnalysisGrid();
				FillPerfGroups();
			}
			catch (Exception ex)
			{
				Mainlog.Error("MeasureSystemChanged Error", ex);
				throw;
			}
		}

		/// <summary>
		/// Ensures ControlObject's Text property is bound with formatting enabled, and that the
		/// unit Parse and Format handlers are attached exactly once. If a Text binding already
		/// exists it is reused as is, so dataSource and dataMember are ignored on that call.
		/// </summary>
		public void AddUnitConvertParseAndFormat(object dataSource, string dataMember, Control ControlObject)
		{
			Binding b = null;
			b = ControlObject.DataBindings["Text"];

			//the if is neccessary because of the clsRun and clsCollapseMode form, which are exactly the same except the one is wired to the
			//textbox on the analysis tab, and the other on the collapse tab.  So, databindings would be already created when it was
			//called the second time.  So, instead of creating two of everything, this is just an easier way to handle it
			if (b == null)
			{
				b = new Binding("Text", dataSource, dataMember, true);
				ControlObject.DataBindings.Add(b);
			}

			// Detaching first makes repeated calls for the same control harmless; without it each
			// call would add another handler and convert the value again.
			b.Parse -= ParseUnitMeasurements;
			b.Format -= FormatUnitMeasurements;

			b.Parse += ParseUnitMeasurements;
			b.Format += FormatUnitMeasurements;
		}

		/// <summary>
		/// SetupControls runs first so the direction combo and radio buttons already have their
		/// defaults when the empty project is bound. The chart command bars are added last.
		/// </summary>
		private void frmBuildingManager_Load(object sender, EventArgs e)
		{
			try
			{
				this.SetupControls();
				this.NewCurrentProject();
				NevronRoutines.AddCommandBars(chrtHazardCurve, false);
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error in Building Manager load", ex);
				throw;
			}
		}

		/// <summary>
		/// The direction combo gets exactly two entries with the first selected, and the
		/// performance direction defaults to direction 1. The recent-projects menu is then rebuilt
		/// from the user options.
		/// </summary>
		public void SetupControls()
		{
			cboAnalysisDirection.Items.Add("Direction 1");
			cboAnalysisDirection.Items.Add("Direction 2");
			cboAnalysisDirection.SelectedIndex = 0;
			rdoPerfDir1.Checked = true;
			FillRecentProjects();
		}

		/// <summary>
		/// Shows an open dialog starting in the projects folder. Only an OK result splits the
		/// chosen file into folder and name and loads it; Cancel leaves the current project
		/// untouched.
		/// </summary>
		public void OpenProject() {
			OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
			string ProjectPath = "";
			string ProjectName = "";
			OpenFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
			// FilterIndex is 1-based, so 2 selects the "All files" entry of the filter string.
			OpenFileDialog1.FilterIndex = 2;
			OpenFileDialog1.RestoreDirectory = true;
			OpenFileDialog1.InitialDirectory = Globals.Projects();
			OpenFileDialog1.FileName = "";
			if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
			{
				SSString.SplitPathFileName(OpenFileDialog1.FileName, out ProjectPath, out ProjectName);

				LoadProject(ProjectPath, ProjectName);
			}
			OpenFileDialog1.Dispose();
		}


		/// <summary>
		/// Loads a project file and makes it current. If the file does not exist, nothing happens
		/// and the current project stays. On success the file goes to the recent list and the menu
		/// is refreshed before InitProject shows it. Any exception, including one from InitProject,
		/// is logged and reported, and the form then falls back to a fresh empty project.
		/// </summary>
		public void LoadProject(string ProjectPath, string ProjectName)
		{
			try
			{
				clsProject Proj = new clsProject();
				// Path and name are joined by plain concatenation, so the separator is added here:
				// "C:\Proj" and "a.xml" become "C:\Proj\a.xml".
				if (!ProjectPath.EndsWith("\\"))
				{
					ProjectPath += "\\";
				}
				if (System.IO.File.Exists(ProjectPath + ProjectName))
				{
					Proj.LoadProject(ProjectPath, ProjectName);
					Shared.clsUserOptions.AddToRecentBuildingProject(ProjectPath + ProjectName);
					FillRecentProjects();
					InitProject(Proj);

					// Missing fragilities do not stop the load. The project is already shown, and
					// the warning lists each missing name on its own line.
					if (Proj.Building.GetMissingFrags().Count > 0)
					{
						string str = "There were some missing fragilities loading the project:\r\n";
						foreach (string I in Proj.Building.GetMissingFrags())
						{
							str += I + "\r\n";
						}
						str += "Please check that your current fragility library is correct and reload this project.\r\nIt is advisable not to save this project, as some data loss my result.";
						MessageBox.Show(str);
					}
				}
			}
			catch (Exception ex)
			{
				Mainlog.Error("Error loading project " + ProjectPath + ProjectName, ex);
				MessageBox.Show("Error loading project " + ProjectPath + ProjectName + ".\r\n " + ex.Message);
				clsProject Proj = new clsProject();
				InitProject(Proj);
			}
		}

		/// <summary>
		/// Splits a full file path and passes the parts to the two-argument overload, which puts
		/// the trailing backslash back before joining them again.
		/// </summary>
		public void LoadProject(string ProjectPathAndName)
		{
			string ProjectPath;
			string ProjectName;
			DalvoVel.SSString.SplitPathFileName(ProjectPathAndName, out ProjectPath, out ProjectName);
			LoadProject(ProjectPath, ProjectName);
		}

		/// <summary>
		/// Replaces whatever is open with a new, unsaved clsProject; this is also how the form
		/// starts on Load.
		/// </summary>
		public void NewCurrentProject()
		{
			InitProject(new clsProject());
		}
		#endregion

#endregion
	} // End of Class frmBuildingManager
} // End of Namespace BuildingManager

/*
 * Holds one project: its descriptive fields, the building model, the analysis runs, and the time
 * and region multipliers, and reads and writes it as an XML file. The project listens to its
 * building's floor-count and property events, so floor heights and the EDP names in use flow into
 * the runs when the building raises them, including after each load. Loading goes through
 * LoadProject and InputXML(XDocument). Files whose Project element has a FileVersion attribute go
 * to the XElement reader, and those without it go to the XmlDocument-based InputXMLold; OutputXML
 * always writes that attribute. Loading and saving end with MarkClean so the object is not
 * reported as changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using BusinessBase;
using System.ComponentModel;
using System.Xml.Linq;
using BusinessRules;

namespace PactNet.BuildingProject
{
    /// <summary>
    /// Class containing an SMRF and its engineering analysis data
    /// </summary>
    /// <remarks></remarks>
    public class clsProject : clsBusinessBase<clsProject>
    {

        #region Properties

        private string _projectID;
        private string _projectDescription;
        private string _client;
        private string _engineer;
        private string _filePath;
        private string _fileName;
        /// <summary>
        /// Shared by IsIntensity and IsScenario, which are two views of this one flag.
        /// </summary>
        private bool _intensity;
        /// <summary>
        /// Building events are wired in the constructor and in the Building setter. Assigning this
        /// field directly would skip that wiring.
        /// </summary>
        private clsBuilding _building;
        /// <summary>
        /// Created here so a new project has a runs collection. OutputXML calls AllRuns.OutputXML
        /// without a null check.
        /// </summary>
        private clsRuns _allRuns = new clsRuns();
        /// <summary>
        /// Gets/Sets the time span multiplier
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        private double _dateMultiplier = 1.0;

        /// <summary>
        /// Gets/Sets the region multiplier for estimated cost
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        private double _regionMultiplier = 1.0;

        #endregion

        #region Constructor
        public clsProject()
        {
            _building = new clsBuilding();
            _building.NumFloorsChanged += iBuilding_NumFloorsChanged;
            _building.PropertyChanged += _building_PropertyChanged;
            // Raising the floor event pushes the new building's floor heights into the runs
            // through iBuilding_NumFloorsChanged, which needs the subscription above to exist
            // first.
            this.Building.RaiseFloorsChanged();
            // Cleared and then flagged new, so a fresh project reports no changes.
            base.MarkClean();
            base.MarkNew();
        }

        private void _building_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the AllEDPsUsed change is forwarded. The building's current dictionary of EDP
            // types is handed to the runs so they track the same names.
            if (e.PropertyName == "AllEDPsUsed") {
                Dictionary<string,PactNet.Fragilities.clsEDPType> test = this.Building.AllEDPsUsed;
                this.AllRuns.SetAllEDPNamesUsed(test);
            }
        }

        #endregion

        #region "Accessors and Mutators"

        /// <summary>
                /// Property for the building
                /// </summary>
                /// <value></value>
                /// <returns></returns>
                /// <remarks></remarks>
        public clsBuilding Building
        {
            get { return _building; }
            set {
                // Handlers are removed from the outgoing building so it stops updating these runs,
                // then attached to the new one. The setter neither marks the project dirty nor
                // raises the floor event, so InputXML raises it afterward.
                if (_building != null) {
                    _building.NumFloorsChanged -= iBuilding_NumFloorsChanged;
                    _building.PropertyChanged -= _building_PropertyChanged;
                }
                _building = value;
                if (_building != null) {
                    _building.NumFloorsChanged += iBuilding_NumFloorsChanged;
                    _building.PropertyChanged += _building_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Gets the case ID (Case Name)
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ProjectID
        {
            get { return _projectID; }
            set {
                if (value != _projectID) {
                    _projectID = value;
                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the description of the case
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string ProjectDescription
        {
            get { return _projectDescription; }
            set {
                if (value != _projectDescription) {
                    _projectDescription = value;
                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the client name
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Client
        {
            get { return _client; }
            set {
                if (value != _client) {
                    _client = value;
                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the engineer's name
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Engineer
        {
            get { return _engineer; }
            set {
                if (value != _engineer) {
                    _engineer = value;
                    MarkDirty();
                }
            }
        }


        /// <summary>
        /// Gets/Sets the project file path
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string FilePath
        {
            get { return _filePath; }
            set {
                if (value != _filePath) {
                    _filePath = value;
                    this.MarkDirty();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the file name without the path
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string FileName
        {
            get { return _fileName; }
            set {
                if (value != _fileName) {
                    _fileName = value;
                    this.MarkDirty();
                }
            }
        }


        /// <summary>
        /// Gets/Sets all the analysis runs
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public clsRuns AllRuns
        {
            get { return _allRuns; }
            set {
                _allRuns = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Indicates if this is scenario or intensity based
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsIntensity
        {
            get { return _intensity; }
            set {
                if (value != _intensity) {
                    _intensity = value;
                    this.MarkDirty();
                }
            }
        }

        /// <summary>
        /// Indicates if it is scenario or intensity based
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsScenario
        {
            // Returns the inverse of _intensity, and setting it stores the inverse, so setting
            // IsScenario to true makes IsIntensity false.
            get { return !_intensity; }
            set {
                if (value != !_intensity) {
                    _intensity = !value;
                    this.MarkDirty();
                }
            }
        }


        /// <summary>
        /// Gets/Sets  the multiplier for time span calculations
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double DateMultiplier
        {
            get { return _dateMultiplier; }
            set {
                if (value != _dateMultiplier) {
                    _dateMultiplier = value;
                    this.MarkDirty();
                }
            }
        }

        /// <summary>
        /// The multiplier for region dependent cost estimates
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double RegionMultiplier
        {
            get { return _regionMultiplier; }
            set {
                if (value != _regionMultiplier) {
                    this._regionMultiplier = value;
                    this.MarkDirty();
                }
            }
        }


        /// <summary>
        /// Seed Value when using Seeded Random Number Generator
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
          protected int _engineSeedValue = 5;
                  /// <summary>
                  /// Defaults to 5, and InputXML uses the same default when the element is absent.
                  /// </summary>
                  public int EngineSeedValue
        {
            get { return _engineSeedValue; }
            set {
                if (_engineSeedValue != value) {
                    _engineSeedValue = value;
                    this.MarkDirty(this.GetPropertySymbol(o => o.EngineSeedValue));
                }
            }
        }


        #endregion

        #region Rules

        protected override  List<Rule> CreateRules()
        {
            List<Rule> rules = base.CreateRules();
            // The rules name properties by string, so they apply only while DateMultiplier and
            // RegionMultiplier keep those names. The setters themselves accept any value.
            rules.Add(new MustBeGreaterThanRule("DateMultiplier", 0.0));
            rules.Add(new MustBeGreaterThanRule("RegionMultiplier", 0.0));
            return rules;
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Divides all the drift anlaysis results by the floor height
        /// </summary>
        /// <remarks></remarks>
        public void DivideAllDriftsByFloorHeight()
        {
            // Each call divides the stored drifts again, so running it twice on the same data
            // divides twice. InputXMLold calls it once after loading an old file.
            foreach (clsRun knownrun in AllRuns.AllRuns) {
                // Both directions, indices 0 and 1, are processed for every run.
                for (int dirnum = 0; dirnum <= 1; dirnum++) {
                    clsEDPInput temp = knownrun.GetDirection(dirnum);
                    int NumEqs = temp.NumEQs;
                    int NumFloors = temp.NumFloors;
                    int floornum = 0;
                    int eqnum = 0;
                    double floorHeight = 0;
                    DalvoVel.SSLocalization.Unit ut;
                    double tempdbl = 0;
                    double newval = 0;
                    for (eqnum = 0; eqnum <= NumEqs - 1; eqnum++) {
                        for (floornum = 0; floornum <= NumFloors - 1; floornum++) {
                            // Heights come from the building by floor index, converted to inches,
                            // so the building needs at least as many floors as the run's data.
                            floorHeight = this.Building.Floors[floornum].Height.getValueAs("Inch");
                            ut = DalvoVel.SSLocalization.GetUnit("Radian");
                            tempdbl = temp.GetEDPData(eqnum, floornum, "Story Drift Ratio", ut);
                            // For example, a stored value of 1.2 over a 144 inch floor gives
                            // 0.008333 after rounding to six decimal places. A zero height would
                            // give infinity or NaN.
                            newval = Math.Round(tempdbl / floorHeight, 6);
                            temp.SetEDPData(eqnum, floornum, "Story Drift Ratio", newval, ut);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a project from a file into this object
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="FileName"></param>
        /// <remarks></remarks>
        public void LoadProject(string FilePath, string FileName)
        {
            XDocument doc = new XDocument();
            // Path and name are joined with no separator, so FilePath must end with one.
            if (File.Exists(FilePath + FileName)) {
                try {
                    doc = XDocument.Load(FilePath + FileName);
                } catch (Exception ex) {
                    // Parse failures become FileLoadException and reading failures become
                    // FormatException, each keeping the original as the inner exception. A missing
                    // file gives ArgumentException instead.
                    throw new FileLoadException("Could not load file. \r\n" + ex.Message, ex);
                }
                try {
                    this.InputXML(doc);
                } catch (Exception ex) {
                    throw new FormatException("Error reading XML Document. \r\n" + ex.Message, ex);
                }
                // Setting these marks the project dirty, which is why MarkClean follows.
                this.FilePath = FilePath;
                this.FileName = FileName;
                this.MarkClean();
                this.MarkOld();
            } else {
                throw new System.ArgumentException("The file " + FilePath + FileName + " does not exist");
            }
        }

        /// <summary>
        /// Input from xml
        /// </summary>
        /// <remarks></remarks>
        public void InputXML(XDocument XMLDocument)
        {
            XElement ProjectNode = null;
            // Uses the first Project element anywhere in the document. First throws when there is
            // none, which LoadProject reports as a FormatException.
            ProjectNode = XMLDocument.Descendants("Project").Select(TempNode => TempNode).First();

            //if no file version stored assume it's an old version
            if (ProjectNode.Attributes("FileVersion").FirstOrDefault() == null) {
                // The document is reparsed as an XmlDocument because InputXMLold uses the XmlNode
                // API.
                XmlDocument TempDoc = new XmlDocument();
                TempDoc.LoadXml(XMLDocument.ToString());
                this.InputXMLold(TempDoc);
            } else {
                // Newer files resolve fragility data against the current library.
                InputXML(ProjectNode, Fragilities.clsFragilityCurveLibraries.CurrentLibrary);
            }
        }

        /// <summary>
        /// Input a project from an xml file
        /// </summary>
        /// <param name="ProjectNode"></param>
        /// <param name="FragLib"></param>
        /// <remarks></remarks>
        public void InputXML(XElement ProjectNode, PactNet.Fragilities.clsFragilityCurveLibrary FragLib)
        {
            // Fields are written directly, with defaults for missing elements, so the setters,
            // MarkDirty and the multiplier rules are not involved.
            this._projectID = DalvoVel.SSXML.ReadXML(ProjectNode, "ProjectID", "");
            this._projectDescription = DalvoVel.SSXML.ReadXML(ProjectNode, "ProjectDescription", "");
            this._client = DalvoVel.SSXML.ReadXML(ProjectNode, "Client", "");
            this._engineer = DalvoVel.SSXML.ReadXML(ProjectNode, "Engineer", "");
            this._intensity = DalvoVel.SSXML.ReadXML(ProjectNode, "Intensity", false);
            this._dateMultiplier = DalvoVel.SSXML.ReadXML(ProjectNode, "DateMultiplier", 1.0);
            this._regionMultiplier = DalvoVel.SSXML.ReadXML(ProjectNode, "RegionMultiplier", 1.0);
            this._engineSeedValue = DalvoVel.SSXML.ReadXML(ProjectNode, "EngineSeedValue", 5);


            // A new building is created only when the element exists; otherwise the existing
            // building and its wiring stay in place. Assigning through Building moves the event
            // handlers to the new object.
            if (ProjectNode.Elements("Building").Any()) {
                this.Building = new clsBuilding();
                this.Building.InputXML(ProjectNode.Elements("Building").First(), FragLib);
            }

            // Runs are replaced only when AnalysisCases is present. They are loaded before the
            // floor event below so the new runs receive floor heights.
            if (ProjectNode.Elements("AnalysisCases").Any()) {
                this.AllRuns = new clsRuns();
                AllRuns.InputXML(ProjectNode.Elements("AnalysisCases").First());
            }

            // raises floor heights for Floor List Binding List
            this.Building.RaiseFloorsChanged();
            // Marked clean after the floor event, since that event updates the runs.
            this.MarkClean();
        }

        public override void InputXML(XElement ProjectNode)
        {
            // The single-argument override is not supported, so callers must use the overload that
            // takes a fragility library.
            throw new System.ApplicationException("The program should not be using clsProject.InputXML");
        }

        /// <summary>
        /// Reads an old version 1 xml file and creates the project
        /// </summary>
        /// <param name="XMLDocument"></param>
        /// <remarks></remarks>
        public void InputXMLold(XmlDocument XMLDocument)
        {
            XmlNode projectNode = null;
            XmlNodeList oldRuns = null;
            XmlNode tempNode = null;
            clsRun run = null;
            int j = 0;
            // This path on the document selects only a root element named Project.
            projectNode = XMLDocument.SelectSingleNode("Project");
            if (projectNode == null) {
                throw new Exception("Error reading XML source, no Project Node");
            }
            tempNode = projectNode.SelectSingleNode("ProjectID");
            if (tempNode != null && tempNode.FirstChild != null) {
                // Values go through the property setters, so each marks the project dirty until
                // MarkClean at the end. Elements with no child text node are skipped.
                this.ProjectID = tempNode.FirstChild.Value.Trim();
            }
            tempNode = projectNode.SelectSingleNode("ProjectDescription");
            if (tempNode != null && tempNode.FirstChild != null) {
                this.ProjectDescription = tempNode.FirstChild.Value.Trim();
            }
            tempNode = projectNode.SelectSingleNode("Client");
            if (tempNode != null && tempNode.FirstChild != null) {
                this.Client = tempNode.FirstChild.Value.Trim();
            }
            tempNode = projectNode.SelectSingleNode("Engineer");
            if (tempNode != null && tempNode.FirstChild != null) {
                this.Engineer = tempNode.FirstChild.Value.Trim();
            }
            tempNode = projectNode.SelectSingleNode("Intensity");
            if (tempNode != null && tempNode.FirstChild != null) {
                // bool.Parse accepts only true or false text, in any case, and throws on anything
                // else.
                this.IsIntensity = bool.Parse(tempNode.FirstChild.Value.Trim());
            }
            tempNode = projectNode.SelectSingleNode("Building");
            // A new building is always created, and the Building setter wires its events. tempNode
            // is null when the file has no Building element.
            Building = new clsBuilding();
            this.Building.InputXMLold(tempNode);
            oldRuns = projectNode.SelectNodes("IntensityRun");
            this.AllRuns = new clsRuns();
            tempNode = projectNode.SelectSingleNode("LinearAnalysis");
            if (tempNode != null && tempNode.FirstChild != null) {
                this.AllRuns.IsSimplifiedAnalysis = bool.Parse(tempNode.FirstChild.Value.Trim());
                //For Now we are assuming that Linear analysis = 1 equivalent static
                this.AllRuns.DefaultNumEqs = 1;
            }

            for (j = 0; j <= oldRuns.Count - 1; j++) {
                tempNode = oldRuns[j];
                // Each IntensityRun node becomes a clsRun of the collection's current run type.
                // The EDP names in use are recomputed and pushed back after every addition.
                run = new clsRun(tempNode, this.AllRuns.RunType);
                this.AllRuns.AllRuns.Add(run);
                this.AllRuns.SetAllEDPNamesUsed(this.AllRuns.GetAllEDPNamesUsed());
            }

            //Tries to determine the number of ground motions and realizations from the results loaded.
            foreach (clsRun run2 in this.AllRuns.AllRuns) {
                // Only direction 0 is checked. The break leaves this inner loop, not the run loop,
                // so a later run can overwrite DefaultNumEqs.
                for (int i = 0; i <= 0; i++) {
                    var TestData = run2.GetDirection(i);
                    if (TestData._numEQs > 0) {
                        this.AllRuns.DefaultNumEqs = TestData._numEQs;
                        break;
                    }
                }
                // The outer loop stops at the first run with realizations. For example, if run 1
                // has none and run 2 has 10, DefaultNumEqs is set from run 1 and then from run 2
                // where their counts are positive, and NumRealizations becomes 10.
                if (run2.NumRealizations > 0) {
                    this.AllRuns.NumRealizations = run2.NumRealizations;
                    break;
                }
            }

            tempNode = projectNode.SelectSingleNode("HazardCurve");

            // The hazard curve is handed to the runs only when the element has content.
            if (tempNode != null && tempNode.FirstChild != null) {
                this.AllRuns.InputXMLOldHazardCurve(tempNode);
            }

            // Floor heights reach the runs before drifts are divided, and the division reads
            // heights from the building, so the building must already be loaded.
            this.Building.RaiseFloorsChanged();
            this.DivideAllDriftsByFloorHeight();
            this.MarkClean();
            this.MarkOld();
        }

        /// <summary>
        /// Output to xml
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override XElement OutputXML()
        {
            // The FileVersion attribute makes InputXML choose the newer reader on load. A null
            // building adds nothing, because XElement ignores null content. FilePath and FileName
            // are not written.
            XElement ProjectNode = new XElement("Project", new XAttribute("FileVersion", "2.3"), new XElement("ProjectID", this.ProjectID), new XElement("ProjectDescription", this.ProjectDescription), new XElement("Client", this.Client), new XElement("Engineer", this.Engineer), new XElement("Intensity", this.IsIntensity), new XElement("DateMultiplier", this.DateMultiplier), new XElement("RegionMultiplier", this.RegionMultiplier), new XElement("EngineSeedValue", this.EngineSeedValue), this.Building == null ? null : this.Building.OutputXML(), this.AllRuns.OutputXML());
            return ProjectNode;
        }


        /// <summary>
        /// Saves the current project to the given name/path and reassigns the project
        /// </summary>
        /// <param name="SaveFilePath"></param>
        /// <param name="SaveFileName"></param>
        /// <remarks></remarks>
        public void SaveProjectToFile(string SaveFilePath, string SaveFileName)
        {
            XDocument doc = new XDocument();
            // The new path and name are assigned before the XML is built and saved, so a failure
            // leaves them changed and the project dirty.
            this.FilePath = SaveFilePath;
            this.FileName = SaveFileName;
            try {
                doc.Add(this.OutputXML());
            } catch (Exception ex) {
                throw new Exception("Internal error generating XML data", ex);
            }

            try {
                // Path and name are joined with no separator, as in LoadProject.
                doc.Save(SaveFilePath + SaveFileName);
            } catch (Exception ex) {
                throw new Exception("Error saving file", ex);
            }
            this.MarkClean();
            this.MarkOld();
        }


        #endregion

        /// <summary>
        /// When there are changes to the number of floors in the building this prepares the new data for the correct number of floors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        void iBuilding_NumFloorsChanged(object sender, BuildingProject.clsBuilding.BuildingEvent e)
        {
            // Forwards the building's new floor heights to whichever runs collection _allRuns
            // holds when the event fires.
            _allRuns.SetFloorHeights(e.FloorHeights);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PactNet.BuildingManager
{
    public partial class frmBuildingManager : System.Windows.Forms.Form
    {

        private void dgvPerfGroups_DefaultDpCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)sender;
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvPerfGroups.CurrentCell;
                int rowNum = cell.RowIndex;
                int colNum = cell.ColumnIndex;
                DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)cell.OwningColumn;
                PactNet.BuildingProject.clsBuilding tempBuilding = (PactNet.BuildingProject.clsBuilding)(bsClsBuilding.Current);
                PactNet.BuildingProject.clsBuildingFloor tempFloor = (PactNet.BuildingProject.clsBuildingFloor)(bsFloorsPGs.Current);
                PactNet.BuildingProject.clsBuildingDirection tempDirection = tempFloor.GetDirection(GetCurrentPerfDirection());
                if (cell.OwningColumn.Name != "DefaultDP")
                {
                    cb.SelectionChangeCommitted -= new System.EventHandler(dgvPerfGroups_DefaultDpCombo_SelectedIndexChanged);
                    return;
                }

                if ((cell.RowIndex >= tempDirection.PerformanceGroups.Count)) {
                    return;
                }

                PactNet.BuildingProject.clsPerformanceGroup tempPG = tempDirection.PerformanceGroups[cell.RowIndex];
                string tempVal = cb.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting).ToString();
                if (tempVal != tempPG.EDPGroupName) {
                    if (tempVal == "Create New Special EDP")
                    {

                        frmEDPGroupNameCreate tempfrm = new frmEDPGroupNameCreate();
                        PactNet.Fragilities.clsFragilityCurve tempFC = PactNet.Fragilities.clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(tempPG.FragilityID);
                        if (tempFC != null)
                        {
                            tempfrm.EDPType = tempFC.EDPType;
                        }
                        else
                        {
                            return;
                        }
                        tempfrm.ShowDialog();
                        if (tempfrm.CustomName != "") {
                            tempPG.EDPGroupName = tempfrm.CustomName;
                            FillPerfGroups();
                            dgvPerfGroups.CurrentCell = dgvPerfGroups[colNum, rowNum];
                        } else {
                            FillPerfGroups();
                            dgvPerfGroups.CurrentCell = dgvPerfGroups[colNum, rowNum];
                        }
                        tempfrm.Dispose();
                    } else {
                        tempPG.EDPGroupName = tempVal;
                    }
                }
            }
            catch (Exception ex)
            {
                Mainlog.Error("dgvPerfGroups_DefaultDpCombo_SelectedIndexChanged failed", ex);
                throw;
            }

        }





        private void rdoPerfDir_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FillPerfGroups();
            }
            catch (Exception ex)
            {
                Mainlog.Error("rdoPerfDir_CheckedChanged failed", ex);
            }

        }



        public void ClearPerfGroups()
        {
            dgvPerfGroups.Rows.Clear();
        }
        private int GetCurrentPerfDirection()
        {
            if (rdoPerfDir1.Checked) {
                return 0;
            }

            if (rdoPerfDir2.Checked) {
                return 1;
            }

            if (rdoPerfNonDir.Checked) {
                return 2;
            }

            throw new Exception("Internal error: Performance group radio button is blank");
        }


        /// <summary>
        /// Starts up the form that help users choose a fragility
        /// </summary>
        /// <param name="ExistingPG">Should be null if this is a new performance group</param>
        public PactNet.Fragilities.clsFragilityCurve UserChooseFragility(PactNet.BuildingProject.clsPerformanceGroup ExistingPG)
        {
            PactNet.BuildingProject.clsBuildingFloor tempFloor = (PactNet.BuildingProject.clsBuildingFloor)(bsFloorsPGs.Current);
            PactNet.BuildingProject.clsBuildingDirection tempDirection = tempFloor.AllDirections[GetCurrentPerfDirection()];
            frmBuildingManagerPGChooser tempForm = new frmBuildingManagerPGChooser();

            tempForm.CurrentProject = CurrentProject;
            tempForm.CurrentDir = tempDirection;
            tempForm.CurrentDirNum = GetCurrentPerfDirection();
            if (ExistingPG != null) {
                tempForm.OldFrag = ExistingPG.FragilityCurve;
            } else {
                tempForm.OldFrag = null;
            }
            Rectangle tempRect = new Rectangle(this.dgvPerfGroups.Left, this.dgvPerfGroups.Top, this.dgvPerfGroups.Width, this.dgvPerfGroups.Height);

            tempForm.Left = tempRect.X;
            tempForm.Top = tempRect.Y;
            tempForm.Height = tempRect.Height;
            tempForm.Width = tempRect.Width;
            tempForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            tempForm.ShowDialog();
            if (tempForm.NewFragility != null)
            {
                tempForm.Dispose();
                return tempForm.NewFragility;
            } else {
                tempForm.Dispose();
                return null;
            }
        }


        private void btnToggleCorrelation_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (PactNet.BuildingProject.clsBuildingFloor tempFloor in ((PactNet.BuildingProject.clsBuilding)(bsClsBuilding.Current)).Floors)
                {
                    foreach (PactNet.BuildingProject.clsBuildingDirection tempDir in tempFloor.AllDirections)
                    {
                        foreach (PactNet.BuildingProject.clsPerformanceGroup TempPG in tempDir.PerformanceGroups)
                        {
                            TempPG.CorrelationBool = ! TempPG.CorrelationBool;
                        }

                    }

                }

                FillPerfGroups();

            }
            catch (Exception ex)
            {
                Mainlog.Error("btnToggleCorrelation_Click failed", ex);
                throw;
            }



        }

        private void dgvPerfGroups_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                PactNet.BuildingProject.clsBuildingFloor tempFloor = (PactNet.BuildingProject.clsBuildingFloor)(bsFloorsPGs.Current);
                PactNet.BuildingProject.clsBuildingDirection tempDirection = tempFloor.AllDirections[GetCurrentPerfDirection()];
                tempDirection.PerformanceGroups.RemoveAt(e.Row.Index);
                e.Cancel = true;
               

            }
            catch (Exception ex)
            {
                Mainlog.Error("dgvPerfGroups_UserDeletingRow failed", ex);
                throw;
            }
        }

        private void dgvPerfGroups_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            //' Clear the row error in case the user pressed ESC. 
            try
            {
                dgvPerfGroups.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                dgvPerfGroups.Rows[e.RowIndex].ErrorText = "";
            }
            catch (Exception ex)
            {
                Mainlog.Error("dgvPerfGroups_CellEndEdit failed", ex);
                throw;
            }
        }



        private void dgvPerfGroups_RowValidating(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            try
            {
                DataGridViewCell theCell = null;
                DataGridViewRow row = null;
                row = dgvPerfGroups.Rows[e.RowIndex];
                if (row.IsNewRow)
                {
                    return;
                }
                theCell = this.dgvPerfGroups.Rows[e.RowIndex].Cells["FragID"];
                if (string.IsNullOrEmpty(theCell.EditedFormattedValue.ToString()))
                {
                    row.ErrorText = "Please choose a fragility";
                }
                else
                {
                    row.ErrorText = "";
                }

            }
            catch (Exception ex)
            {
                Mainlog.Error("dgvPerfGroups_RowValidating failed", ex);
                throw;
            }
        }

        private void dgvPerfGroups_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

            try
            {
                Cursor = Cursors.WaitCursor;
                PactNet.BuildingProject.clsPerformanceGroup tempPG = null;

                PactNet.BuildingProject.clsBuildingFloor tempFloor = (PactNet.BuildingProject.clsBuildingFloor)(bsFloorsPGs.Current);
                PactNet.BuildingProject.clsBuildingDirection tempDirection = tempFloor.AllDirections[GetCurrentPerfDirection()];

                if ((e.ColumnIndex == 0) && (e.RowIndex >= 0))
                {


                    tempPG = tempDirection.PerformanceGroups[e.RowIndex];

                    PactNet.Fragilities.clsFragilityCurve tempFC2;
                    PactNet.Fragilities.clsFragilityCurve tempOldFrag = PactNet.Fragilities.clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(tempPG.FragilityID);
                    tempFC2 = UserChooseFragility(tempPG);
                    if (tempFC2 == null || tempFC2 == tempOldFrag) {
                        Cursor = Cursors.Default;
                        return;
                    }
                    if ((tempFC2.EDPType.Dimension != PactNet.Fragilities.clsEDPType.DimensionType.NumLevelsPlusOne) && tempFloor.IsRoof) {
                        Cursor = Cursors.Default;
                        MessageBox.Show("You can not put a fragility with a demand type of " + tempFC2.EDPType.TypeName + " on the roof.");
                        return;
                    }
                    tempPG.FragilityCurve = tempFC2;
                    FillPerfGroups();

                    int index = tempDirection.PerformanceGroups.IndexOf(tempPG);
                    dgvPerfGroups.CurrentCell = dgvPerfGroups[0, index];
                }
                

                Cursor = Cursors.Default;
                
            }
            catch (Exception ex)
            {
                Mainlog.Error("dgvPerfGroups_CellClick failed", ex);
                throw;
            }

          
        }

        private void dgvPerfGroups_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                PactNet.BuildingProject.clsBuildingFloor tempFloor = (PactNet.BuildingProject.clsBuildingFloor)(bsFloorsPGs.Current);
                
                PactNet.BuildingProject.clsBuildingDirection tempDirection = tempFloor.AllDirections[GetCurrentPerfDirection()];

                double BetaTemp = 0;
                DataGridViewColumn newColumn = null;
                DataGridViewCell theCell = null;
                newColumn = dgvPerfGroups.Columns[e.ColumnIndex];
                theCell = dgvPerfGroups.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (theCell.IsInEditMode == false)
                {
                    return;
                }


                if (newColumn.Name == "PGQuantities")
                {
                    if ((double.TryParse(theCell.EditedFormattedValue.ToString(), out BetaTemp) == false))
                    {
                        theCell.ErrorText = "Performance group quantities must be a valid number";
                        dgvPerfGroups.Rows[e.RowIndex].ErrorText = theCell.ErrorText;
                        return;
                    }
                    theCell.ErrorText = "";
                } else if (newColumn.Name == "QuantityBeta") {
                    if ((double.TryParse(theCell.EditedFormattedValue.ToString(), out BetaTemp) == false) || (BetaTemp < 0 || BetaTemp > 1))
                    {
                        theCell.ErrorText = "Quantity Beta must be a number between 0 and 1";
                        dgvPerfGroups.Rows[e.RowIndex].ErrorText = theCell.ErrorText;
                        return;
                    }
                    theCell.ErrorText = "";
                } else if (newColumn.Name == "Correlation") {
                    if (theCell.EditedFormattedValue is bool) {
                        theCell.ErrorText = "";
                    } else {
                        theCell.ErrorText = "Correlation must be on or off";
                        dgvPerfGroups.Rows[e.RowIndex].ErrorText = theCell.ErrorText;
                    }
                }

            }
            catch (Exception ex)
            {
                Mainlog.Error("dgvPerfGroups_CellValidating failed", ex);
                throw;
            }

            
        }

        private void btnAddPG_Click(object sender, EventArgs e)
        {
            try
            {
                PactNet.Fragilities.clsFragilityCurve tempFC = UserChooseFragility(null);
                if (tempFC == null)
                {
                    return;
                }
                PactNet.BuildingProject.clsBuildingFloor tempFloor = (PactNet.BuildingProject.clsBuildingFloor)(bsFloorsPGs.Current);
                //check to see if it is a roof PG and a floor EDP was selected
                if ((tempFC.EDPType.Dimension != PactNet.Fragilities.clsEDPType.DimensionType.NumLevelsPlusOne) && tempFloor.IsRoof) {
                    MessageBox.Show("You can not put a fragility with a demand type of " + tempFC.EDPType.TypeName + " on the roof.");
                    return;
                }
                PactNet.BuildingProject.clsBuildingDirection tempDirection = tempFloor.AllDirections[GetCurrentPerfDirection()];
                PactNet.BuildingProject.clsPerformanceGroup templPG = new PactNet.BuildingProject.clsPerformanceGroup();
                templPG.FragilityCurve = tempFC;
                tempDirection.PerformanceGroups.Add(templPG);
                FillPerfGroups();
                int index = tempDirection.PerformanceGroups.IndexOf(templPG);
                this.dgvPerfGroups.CurrentCell = dgvPerfGroups[0, index];
                
            }
            catch (Exception ex)
            {
                Mainlog.Error("btnAddPG_Click failed", ex);
                throw;
            }


        }

        private void btnFillPGDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                int tempDirectionNum = this.GetCurrentPerfDirection();
                PactNet.BuildingProject.clsBuilding tempBuilding = (PactNet.BuildingProject.clsBuilding)(bsClsBuilding.Current);
                PactNet.BuildingProject.clsBuildingFloor tempFloor;

                int FloorNum;
                for (FloorNum = 0; FloorNum <= tempBuilding.NumFloors; FloorNum++)
                {
                    tempFloor = tempBuilding.Floors[FloorNum];
                    foreach (PactNet.BuildingProject.clsDefaultItem TempDefault in tempBuilding.Floors[FloorNum].FragilityDefaults.Items)
                    {
                        FillPGDefaultsForAnItem(tempFloor, TempDefault);
                    }
                    foreach (PactNet.BuildingProject.clsDefaultItem TempDefault in tempBuilding.Floors[FloorNum].FragilityDefaults.Items)
                    {
                        FillPGDefaultsForAnItem(tempFloor, TempDefault);
                    }

                }
                FillPerfGroups();
            }
            catch (Exception ex)
            {
                Mainlog.Error("btnFillPGDefaults_Click failed", ex);
                throw;
            }

        }
        private void FillPGDefaultsForAnItem(PactNet.BuildingProject.clsBuildingFloor TempFloor, PactNet.BuildingProject.clsDefaultItem TempDefault)
        {

            string fragKey = TempDefault.FragilityID;
            string popName = TempDefault.Population;
            if (popName == "") {
                popName = "None";
            }

            //Get the fragility for this item
            string tempName;
            PactNet.Fragilities.clsFragilityCurve tempFragility = PactNet.Fragilities.clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID(fragKey);
            if (tempFragility == null)
            {
                return;
            }
            tempName = tempFragility.EDPType.TypeName;

            if (tempFragility.Directional)
            {
                //If the value isn't zero and the value doesn't already exist
                if (TempDefault.PercentageDir1 > 0 && TempFloor.GetDirection(0).GetQuantity(fragKey, popName, tempName) == 0)
                {
                    TempFloor.GetDirection(0).SetQuantity(tempFragility, 0, 0, popName, tempName, tempFragility.CorrelationBool);
                }
                if (TempDefault.PercentageDir2 > 0 && TempFloor.GetDirection(1).GetQuantity(fragKey, popName, tempName) == 0)
                {
                    TempFloor.GetDirection(1).SetQuantity(tempFragility, 0, 0, popName, tempName, tempFragility.CorrelationBool);
                }
            }
            else
            {
                if (TempFloor.GetDirection(2).GetQuantity(fragKey, popName, tempName) == 0)
                {
                    TempFloor.GetDirection(2).SetQuantity(tempFragility, 0, 0, popName, tempName, tempFragility.CorrelationBool);
                }
            }


        }

        public void WriteAnalysisResultsToCSV(string FileName)
        {
            int RunNum = 0;
            int floornum = 0;
            int i;
            int j;
            int temp2;

            int numEQ_max=0;
            
            using (System.IO.StreamWriter myStream = System.IO.File.CreateText(FileName))
            {
                //Write the file type
                if (CurrentProject.AllRuns.IsSimplifiedAnalysis == true)
                {
                    myStream.WriteLine("Simplified");
                }
                else
                {
                    myStream.WriteLine("Non-Linear");
                }

                //Header
                if (CurrentProject.IsScenario)
                {
                    myStream.Write("Scenario #");
                }
                else
                {
                    myStream.Write("Intensity #");
                }
                myStream.WriteLine(",Name,# Demand Vectors,Modeling Dispersion,SA(T),SA(T1),MAFE");
                foreach (PactNet.BuildingProject.clsRun headerRun in CurrentProject.AllRuns.AllRuns)
                {
                    if (headerRun.NumEQs > numEQ_max) {
                        numEQ_max = headerRun.NumEQs;
                    }
                    myStream.Write((RunNum + 1).ToString() + ",");
                    myStream.Write(headerRun.RunName + ",");
                    myStream.Write(headerRun.NumEQs + ",");
                    myStream.Write(headerRun.ModelingDispersion + ",");
                    myStream.Write(headerRun.SA + ",");
                    myStream.Write(headerRun.SABeta + ",");
                    myStream.Write( headerRun.MAFE);
                    myStream.WriteLine();
                    RunNum++;
                }
                myStream.WriteLine();


                //Header
                if (CurrentProject.IsScenario) {
                    myStream.Write("Scenario #,");
                } else {
                    myStream.Write("Intensity #,");

                }
                myStream.Write("Demand Type,Floor,Dir");
                if (CurrentProject.AllRuns.IsNonLinearAnalysis)
                {
                    for (temp2 = 0; temp2 < numEQ_max; temp2++) {
                        myStream.Write(",EQ" + (temp2 + 1).ToString());
                    }
                } else {
                    myStream.Write(",Median,Dispersion");
                }
                myStream.WriteLine();
                RunNum = 0;
                Dictionary<string, PactNet.Fragilities.clsEDPType> AllEDPKeys = CurrentProject.AllRuns.GetAllEDPNamesUsed();

                PactNet.BuildingProject.clsRun tempRun;
                PactNet.Fragilities.clsEDPType tempEDPType;
                int numLevels;

                foreach (PactNet.BuildingProject.clsRun tempRunLoopVariable in CurrentProject.AllRuns.AllRuns)
                {
                    tempRun = tempRunLoopVariable;
                    foreach (string key in AllEDPKeys.Keys)
                    {
                        tempEDPType = AllEDPKeys[key];
                        numLevels = CurrentProject.Building.NumFloors;
                        if (tempEDPType.Dimension == PactNet.Fragilities.clsEDPType.DimensionType.NumLevelsPlusOne) {
                            numLevels = CurrentProject.Building.NumFloors + 1;
                        } else if (tempEDPType.Dimension == PactNet.Fragilities.clsEDPType.DimensionType.SingleValue) {
                            numLevels = 1;
                        }

                        for (floornum = 0; floornum < numLevels; floornum++)
                        {
                            for (j = 0; j < 2; j++)
                            {
                                myStream.Write((RunNum + 1).ToString() + ",");
                                myStream.Write(key + ",");
                                myStream.Write((floornum + 1).ToString() + ",");
                                myStream.Write((j + 1).ToString());
                                for (i = 0; i < tempRun.NumEQs; i++)
                                {
                                    if (i < tempRun.GetDirection(j).NumEQs)
                                    {
                                        myStream.Write("," + tempRun.GetDirection(j).GetEDPData(i, floornum, key, tempEDPType.DefaultUnits));
                                    }
                                    else
                                    {
                                        myStream.Write(",0");
                                    }
                                }
                                if (CurrentProject.AllRuns.IsSimplifiedAnalysis == true)
                                {

                                    myStream.Write("," + ((PactNet.BuildingProject.clsEDPInputSimplified)(tempRun.GetDirection(j))).GetDispersion(key));
                                }
                                myStream.WriteLine();

                            }
                        }
                    }
                    myStream.Write((RunNum + 1).ToString() + ",Residual Drift,,");
                    for (i = 0; i < tempRun.NumEQs; i++)
                    {
                        myStream.Write("," + tempRun.ResidualDriftEDPs.GetValue(i, 0).Value);
                    }
                    if (CurrentProject.AllRuns.IsSimplifiedAnalysis == true)
                    {
                        myStream.Write("," + tempRun.ResidualDriftEDPs.DispersionValue);
                    }
                    myStream.WriteLine();
                    RunNum++;

                }
            }




        }

        //After this is run, the defaults need to be set correctly
        public void ReadAnalysisResultsFromCSV(string FileName)
        {

            string[] mydataAll;
            string[] mydata;
            double tempNum;
            int Directionnum;
            int Floornum;
            int i;
            string TempStr;
            int runnum;
            double tempNum2;

            try
            {
                mydataAll = System.IO.File.ReadAllLines(FileName);
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error reading file" + FileName + ": " + ex.Message, ex);
                throw new ArgumentException("Error reading file" + FileName + ": " + ex.Message, ex);
            }

            //Determine if it is the correct file type
            if (mydataAll[0].ToUpper().Contains("SIMPLIFIED")) {
                CurrentProject.AllRuns.IsSimplifiedAnalysis = true;
            } else {
                CurrentProject.AllRuns.IsSimplifiedAnalysis = false;
            }

            //Determine what the first column label is
            string thedata = mydataAll[1];
            mydata = thedata.Split(',');
            if (mydata[0].ToUpper().Contains("SCENARIO"))
            {
                CurrentProject.IsScenario = true;
            }
            if (mydata[0].ToUpper().Contains("INTENSITY"))
            {
                CurrentProject.IsIntensity = true;
            }


            int rownum = 2;

            //First read the Runs
            try
            {
                do
                {
                    thedata = mydataAll[rownum];
                    mydata = thedata.Split(',');
                    if (mydata.Count() < 3 || int.TryParse(mydata[0], out runnum) == false) {
                        break;
                    }
                    //Read the Run Name, the number of earthquakes (others are optional but will be loaded

                    runnum = runnum - 1;

                    //Add in a new run if necessary
                    while (CurrentProject.AllRuns.NumRuns <= runnum)
                    {
                        CurrentProject.AllRuns.SetAllEDPNamesUsed(CurrentProject.Building.AllEDPsUsed);
                        CurrentProject.AllRuns.CreateNewRun();
                    }
                    PactNet.BuildingProject.clsRun tempRun = CurrentProject.AllRuns.AllRuns[runnum];
                    tempRun.RunName = mydata[1];
                    tempRun.NumEQs = int.Parse(mydata[2]);
                    if (mydata.Count() >= 4 && double.TryParse(mydata[3], out tempNum)) {
                        tempRun.ModelingDispersion = tempNum;
                    }
                    if (mydata.Count() >= 5 && double.TryParse(mydata[4], out tempNum)) {
                        tempRun.SA = tempNum;
                    }
                    if (mydata.Count() >= 6 && double.TryParse(mydata[5], out tempNum)) {
                        tempRun.SABeta = tempNum;
                    }
                    if (mydata.Count() >= 7 && (double.TryParse(mydata[6], out tempNum)) && (tempNum>0))
                    {
                        tempRun.MAFE = tempNum;
                    }

                    rownum = rownum + 1;

                } while (!(rownum >= mydataAll.Count()));
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error reading line " + rownum + ": " + ex.Message, ex);
                 throw new ArgumentException("Error reading line " + rownum + ": " + ex.Message, ex);
            }

            //Get the values
            Dictionary<string, PactNet.Fragilities.clsEDPType> AllEDPKeys = CurrentProject.Building.AllEDPsUsed;
            PactNet.BuildingProject.clsRun tempRun2;
            PactNet.Fragilities.clsEDPType tempEDP;
            PactNet.Fragilities.clsEDPType tempEDP2;


            try
            {
                for (; rownum < mydataAll.Count(); rownum++)
                {
                    thedata = mydataAll[rownum];
                    mydata = thedata.Split(',');
                    if (mydata.Count() < 6 || int.TryParse(mydata[0], out runnum) == false) {
                        continue;
                    }
                    //Read the Run, Demand Type, Level
                    runnum = runnum - 1;
                    tempRun2 = CurrentProject.AllRuns.AllRuns[runnum];

                    TempStr = mydata[1];

                    if (TempStr.ToUpper().Equals("RESIDUAL DRIFT"))
                    {
                        tempEDP2 = tempRun2.ResidualDriftEDPs.EDPType;
                        if (CurrentProject.AllRuns.IsSimplifiedAnalysis == true)
                        {

                            tempNum = double.Parse(mydata[4]);
                            tempRun2.ResidualDriftEDPs.SetValue(0, 0, tempNum, tempEDP2.DefaultUnits);

                            tempNum = double.Parse(mydata[5]);
                            tempRun2.ResidualDriftEDPs.DispersionValue = tempNum;
                        }
                        else
                        {
                            //Get the eq values
                            for (i = 0; i < tempRun2.NumEQs; i++)
                            {
                                tempNum = double.Parse(mydata[4 + i]);
                                tempRun2.ResidualDriftEDPs.SetValue(i, 0, tempNum, tempEDP2.DefaultUnits);
                            }
                        }

                    }
                    else
                    {
                        //This EDP type must exist
                        if (AllEDPKeys.ContainsKey(TempStr) == false)
                        {
                          
                                throw new ArgumentException("Attempted to add an EDP Type " + TempStr + " when no EDP by that name exists. Please add a fragility using the EDP type first");
                            
                        }

                        //Get the rest of the data
                        tempEDP = AllEDPKeys[TempStr];
                        Floornum = (int.Parse(mydata[2]) - 1);
                        Directionnum = (int.Parse(mydata[3]) - 1);
                        if (Floornum >= tempRun2.GetDirection(Directionnum).NumLevels(TempStr)) {
                            throw new ArgumentException("Attempting to add information for a floor that does not exist.");
                        }
                        if (CurrentProject.AllRuns.IsSimplifiedAnalysis == true)
                        {
                            //Just tract the end value for each EDP type/floor number
                            tempNum = double.Parse(mydata[4]);

                            //Get the lognormal standard deviation value
                            tempNum2 = double.Parse(mydata[5]);


                            //store the values
                            tempRun2.GetDirection(Directionnum).SetEDPData(0, Floornum, TempStr, tempNum, tempEDP.DefaultUnits);
                            ((PactNet.BuildingProject.clsEDPInputSimplified)(tempRun2.GetDirection(Directionnum))).SetDispersion(TempStr, tempNum2);
                        }
                        else
                        {



                            //Get the eq values
                            for (i = 0; i < tempRun2.NumEQs; i++)
                            {
                                tempNum = double.Parse(mydata[4 + i]);
                                tempRun2.GetDirection(Directionnum).SetEDPData(i, Floornum, TempStr, tempNum, tempEDP.DefaultUnits);
                            }
                        }
                    }

                }
                bsClsRun_CurrentChanged(bsClsRun, new System.EventArgs());
            }
            catch (Exception ex)
            {
                Mainlog.Error("Error reading line " + (rownum + 1) + ": " + ex.Message, ex);
                throw new ArgumentException("Error reading line " + (rownum + 1) + ": " + ex.Message, ex);
            }
        }

            


        
        

        private void tsbSaveStructResults_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog tempSFD = new SaveFileDialog())
            {

                tempSFD.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
                tempSFD.FilterIndex = 1;
                tempSFD.RestoreDirectory = false;
                tempSFD.InitialDirectory = CurrentProject.FilePath;
                tempSFD.FileName = "";

                if (tempSFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        WriteAnalysisResultsToCSV(tempSFD.FileName);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("Error writing to file:" + ex.Message);
                        Mainlog.Error("Error writing to file:" + ex.Message, ex);
                    }
                }
            }

        }

        private void tsbOpenStructResults_Click(object sender, EventArgs e)
        {

            using (System.Windows.Forms.OpenFileDialog tempOFD = new System.Windows.Forms.OpenFileDialog())
            {

                tempOFD.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
                tempOFD.FilterIndex = 0;
                tempOFD.RestoreDirectory = true;
                tempOFD.InitialDirectory = PactNet.Shared.Globals.Projects();
                tempOFD.FileName = "";


                if (tempOFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        ReadAnalysisResultsFromCSV(tempOFD.FileName);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("Error reading from file:" + ex.Message);
                        Mainlog.Error("Error reading from file:" + ex.Message, ex);
                    }
                }
            }




        }

        private void dgvPerfGroups_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            Mainlog.Error("dgvPerfGroups_DataError  Column:" + e.ColumnIndex + "  Row: " + e.RowIndex, e.Exception);
        }

        public void FillCollapseDGVs(PactNet.BuildingProject.clsCollapseModes CollapseModes)
        {
            FillCollapseModeProbabilityDGV(CollapseModes);
            FillCollapseFloorPercentsDGV(CollapseModes);
        }




    }

}

/*
 * Builds the sampled EDP realizations of one analysis. For every realization, EDP type, direction
 * and value, it draws a uniform random number from the shared RandomObject. It then maps that
 * number through a lognormal fitted to the values stored for that location in the project's run
 * data. The constructor fills AllNormalEDPValuesList once, and GetEDPValue and GetRealizationEDPs
 * only index into it afterwards. The list round-trips through OutputXML and InputXML and, when the
 * user option is set, is dumped to CSV. The sequence of draws follows the order in which
 * AllEDPTypesAndNames enumerates its keys.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.Shared;
using DalvoVel;
using System.Linq;


namespace PactNet.Results
{
    /// <summary>Variant class of the clsResultAnalysisEDPs class that uses lognormally distributed EDP data and matrix correlated IM value.</summary>
    [Serializable()]
    public class clsResultAnalysisEDPNormal : clsResultAnalysisEDPs
    {
        /// <summary>
        /// Indexed by realization, then by EDP name. Each entry is a direction-by-value grid
        /// holding the sampled EDP together with its random number, median and dispersion.
        /// </summary>
        private List<Dictionary<string, clsResultRealizationEDPCollection>> AllNormalEDPValuesList;
        public clsResultAnalysisEDPNormal(clsProject TheMasterProject, int TheAnalysisNum, SSRandom RandObject)
            : base(TheMasterProject, TheAnalysisNum, RandObject)
        {
            // CalculateNormallyDistributedData reads AnalysisNum and RandomObject, so both are set
            // here before it runs.
            AnalysisNum = TheAnalysisNum;
            RandomObject = RandObject;
            CalculateNormallyDistributedData(TheMasterProject);
        }
        public clsResultAnalysisEDPNormal(XElement EDPNode, clsProject OriginalProject)
            : base(EDPNode, OriginalProject)
        {
            InputXML(EDPNode);
        }

        /// <summary>
        /// This is a pure lookup into data built at construction or load. An unknown EDPGroupName
        /// raises KeyNotFoundException, and an out-of-range Realization raises
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override double GetEDPValue(int DirNum, int ValueNum, string EDPGroupName, int Realization)
        {
            return AllNormalEDPValuesList[Realization][EDPGroupName][DirNum, ValueNum];
        }

        /// <summary>
        /// Returns the stored dictionary itself, not a copy, so a caller that changes it changes
        /// this realization.
        /// </summary>
        public override Dictionary<string, clsResultRealizationEDPCollection> GetRealizationEDPs(int RealizationNum, clsProject MasterProject)
        {
            return AllNormalEDPValuesList[RealizationNum];
        }

        private void CalculateNormallyDistributedData(clsProject MasterProject)
        {
            AllNormalEDPValuesList = new List<Dictionary<string, clsResultRealizationEDPCollection>>();
            //'For each realization in this analysis
            for (int TempReal = 0; TempReal < MasterProject.AllRuns.NumRealizations; TempReal++)
            {
                // Each call draws fresh random numbers, so realizations differ. With
                // AllPoint5Random every draw is 0.5, so all realizations come out identical.
                Dictionary<string, clsResultRealizationEDPCollection> TempResult = CalculateNormalRealizationEDPs(MasterProject);

                //'Add all the EDP Arrays to the normally distributed results
                AllNormalEDPValuesList.Add(TempResult);
            }

            // Export runs only after every realization is stored, because ExportAllEDPData reads
            // the whole list. It writes into a subfolder of the export folder named after the
            // project file.
            if(clsUserOptions.ExportInternalData)
            {
                ExportAllEDPData(Globals.ExportDir() + MasterProject.FileName + "\\");
            }
            
        }

        private Dictionary<string, clsResultRealizationEDPCollection> CalculateNormalRealizationEDPs(clsProject MasterProject)
        {
            //'Setup the index variables that are operable for the whole procedure
            int i = 0;
            int j = 0;
            clsEDPType ThisEDPType = default(clsEDPType);
            double TempRand;
            double TempMedian;
            double TempDispersion;

            //'Create the currect normal realization of EDPs so it can be added later
            clsResultRealizationEDPCollection TempEDPValueN = null;
            Dictionary<string, clsResultRealizationEDPCollection> Result = new Dictionary<string, clsResultRealizationEDPCollection>();

            //'EDPTypes
            foreach (string TempEDPType in AllEDPTypesAndNames.Keys)
            {
                ThisEDPType = AllEDPTypesAndNames[TempEDPType];

                //'Fill array with the appropriate size
                if (ThisEDPType.Dimension == clsEDPType.DimensionType.NumLevels)
                {
                    // The row count 3 covers direction indices 0, 1 and 2. With 4 floor entries,
                    // NumLevels gives 3 values, NumLevelsPlusOne gives 4 and SingleValue gives 1.
                    // Any other dimension aborts the whole realization.
                    TempEDPValueN = new clsResultRealizationEDPCollection(ThisEDPType, 3, MasterProject.Building.Floors.Count() - 1);
                }
                else if (ThisEDPType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
                {
                    TempEDPValueN = new clsResultRealizationEDPCollection(ThisEDPType, 3, MasterProject.Building.Floors.Count());
                }
                else if (ThisEDPType.Dimension == clsEDPType.DimensionType.SingleValue)
                {
                    TempEDPValueN = new clsResultRealizationEDPCollection(ThisEDPType, 3, 1);
                }
                else
                {
                    throw new NotImplementedException("Invalid EDPType");
                }
                TempEDPValueN.EDPType = ThisEDPType;
                //'For each direction
                for (i = 0; i <= TempEDPValueN.NumDirections - 1; i++)
                {
                    //'for each floor/story
                    for (j = 0; j <= TempEDPValueN.NumValues - 1; j++)
                    {
                        //'assign the same random number to both the original, bad and to the new, good data
                        TempRand = RandomObject.NextDouble();
                        // The uniform draw is kept next to the sample so the exports can show
                        // which random number produced each value.
                        TempEDPValueN.SetRand(i, j, TempRand);
                        // Arguments go as value then direction (j, i) to match GetNormalEDP's
                        // ValueNum, DirNum order. The median and dispersion come back through out
                        // parameters and are stored beside the sample.
                        TempEDPValueN[i, j] = (double)GetNormalEDP(MasterProject, this.AnalysisNum, j, i, TempEDPType, TempRand, out TempMedian, out TempDispersion);
                        TempEDPValueN.SetBeta(i, j, TempDispersion);
                        TempEDPValueN.SetMedian(i, j, TempMedian);

                    }
                }
                Result.Add(TempEDPType, TempEDPValueN);

            }

            // Building residual drift is added only when the building enables it. It is a single
            // value stored in direction index 2, the slot the exports label Non-Dir, and it is
            // sampled from the run's ResidualDriftEDPs. Rows 0 and 1 of this entry are not written
            // here.
            if (MasterProject.Building.UseResidualDrift)
            {
                //'do building level Drift
                string TempEDPType = "Building Residual Drift";
                ThisEDPType = clsEDPType.GetEDPTypeByName("Building Residual Drift");
                TempEDPValueN = new clsResultRealizationEDPCollection(ThisEDPType, 3, 1);
                TempEDPValueN.EDPType = ThisEDPType;
                //'for each floor/story
                for (j = 0; j <= TempEDPValueN.NumValues - 1; j++)
                {
                    //'assign the same random number to both the original, bad and to the new, good data
                    TempRand = RandomObject.NextDouble();
                    TempEDPValueN.SetRand(2, j, TempRand);
                    // Value index 0 is always read from ResidualDriftEDPs; j only takes 0 here
                    // because NumValues is 1.
                    TempEDPValueN[2, j] = (double)this.GetNormalEDP2(MasterProject.AllRuns.AllRuns[this.AnalysisNum].ResidualDriftEDPs, 0, TempRand, out TempMedian, out TempDispersion);
                    TempEDPValueN.SetBeta(2, j, TempDispersion);
                    TempEDPValueN.SetMedian(2, j, TempMedian);
                }
                // This key must not already come from AllEDPTypesAndNames, since Dictionary.Add
                // throws ArgumentException on a duplicate.
                Result.Add(TempEDPType, TempEDPValueN);

            }

            return Result;
        }

        /// <summary>
        /// Resolves the array for the given analysis, direction and EDP group, then leaves the
        /// fitting and sampling to GetNormalEDP2.
        /// </summary>
        private double GetNormalEDP(clsProject MasterProject, int TheAnalysisNum, int ValueNum, int DirNum, string EDPGroupName, double RandomNumber, out double Median, out double Dispersion)
        {
            return GetNormalEDP2(MasterProject.AllRuns.AllRuns[TheAnalysisNum].GetDirection(DirNum).GetArrayByEDPGroupName(EDPGroupName), ValueNum, RandomNumber, out Median, out Dispersion);
        }

        /// <summary>
        /// Fits a lognormal to one value position across all NumEQs entries and inverts it at
        /// RandomNumber. The arithmetic mean and standard deviation become a lognormal dispersion
        /// through the coefficient of variation. The mean becomes a median with that dispersion,
        /// and the sample comes from the inverse lognormal.
        /// </summary>
        private double GetNormalEDP2(clsEDPArray TempEDPClsArray, int FloorNum, double RandomNumber, out double Median, out double Dispersion)
        {
            double Result = 0;
            int i = 0;
            double[] TempVector = null;
            TempVector = new double[TempEDPClsArray.NumEQs];
            SSLocalization.Unit TempUnits = null;

            //'Ok, this is a bit odd-ball, but the EDP prediction code normalizes all building-level values to a height of 1.0.  Here, we normalize each EDP type back to its default units for simplicity
            //'This should have no effect on the ultimate results
            TempUnits = TempEDPClsArray.EDPType.DefaultUnits;

            //'Create new floor vector
            for (i = 0; i <= TempEDPClsArray.NumEQs - 1; i++)
            {
                // Every value is read in the EDP type's default units, so the fitted median and
                // dispersion are in those units too.
                TempVector[i] = TempEDPClsArray.GetValue(i, FloorNum, TempUnits);
            }

            //'Get average
            Result = SSMath.ArrayMean(TempVector);
            //'Calculate the lognormal dispersion from the coefficient of variation
            Dispersion = SSMath.ArrayStandardDeviation(TempVector);
            // Example: a mean of 0.02 and a standard deviation of 0.01 give a coefficient of
            // variation of 0.5, so the dispersion is sqrt(ln 1.25) ≈ 0.472. The conversion runs
            // only for a positive mean, which keeps the division defined; otherwise the plain
            // standard deviation is passed on.
            if (Result > 0)
                Dispersion = Math.Sqrt(Math.Log(1 + Math.Pow(Dispersion / Result, 2)));

            Median = Globals.ConvertMeanToMedian(Result, Dispersion);

            return Globals.LognormalINVRandom(Median, Dispersion, RandomNumber);

           
        }

        /// <summary>
        /// Writes CSV files for this analysis. Each direction gets one matrix of sampled values and
        /// one of their random numbers, with EDP name plus value number as rows and realizations as
        /// columns. Each EDP type also gets a median matrix and a dispersion matrix. Those two come
        /// from the first realization, which holds the same values as the rest because they do not
        /// depend on the draw.
        /// </summary>
        public void ExportAllEDPData(string ExportDirectory)
        {
            // The option is checked here as well because the method is public and can be called
            // outside CalculateNormallyDistributedData.
            if (!clsUserOptions.ExportInternalData)
                return;
            
            if (!System.IO.Directory.Exists(ExportDirectory))
            {
                System.IO.Directory.CreateDirectory(ExportDirectory);
            }
            int i = 0;
            string[] DirectionNames = null;
            string[] ColNames = null;
            // These labels head the median and dispersion files: indices 0 and 1 become Dir 1 and
            // Dir 2, and index 2 is Non-Dir.
            DirectionNames = new string[3];
            for (i = 0; i <= 1; i++)
            {
                DirectionNames[i] = "Dir " + (i + 1).ToString();
            }
            DirectionNames[2] = "Non-Dir";
            ColNames = new string[AllNormalEDPValuesList.Count()];
            for (i = 0; i < AllNormalEDPValuesList.Count(); i++)
            {
                ColNames[i] = "Real " + (i + 1).ToString();
            }
            string[] RowNames = null;
            double[,] TempStrDoubleArrayE = null;
            double[,] TempStrDoubleArrayP = null;
            string TempEDPStringOrig = "";
            string TempEDPStringFinal = "";
            int j = 0;
            int k = 0;
            int dir = 0;

            clsResultRealizationEDPCollection TempEDPValueO = null;
            // dir runs up to Globals.MaxDir inclusive and indexes each collection's direction
            // rows, so MaxDir must stay below the 3 rows every collection has.
            for (dir = 0; dir <= Globals.MaxDir; dir++)
            {
                // The header row is an empty corner cell followed by Real 1, Real 2, and so on,
                // one per realization.
                TempEDPStringOrig = "," + string.Join(",", ColNames) + "\r\n";
                TempEDPStringFinal = TempEDPStringOrig;

                foreach (string TempEDPName in this.AllEDPTypesAndNames.Keys)
                {
                    // The row count is taken from realization 0, which works because every
                    // realization is sized from the same project data.
                    RowNames = new string[this.AllNormalEDPValuesList[0][TempEDPName].NumValues];
                    for (j = 0; j <= RowNames.GetUpperBound(0); j++)
                    {
                        RowNames[j] = TempEDPName + " " + (j + 1);
                    }
                    // Both grids are values by realizations, so each realization becomes a column.
                    TempStrDoubleArrayE = new double[this.AllNormalEDPValuesList[0][TempEDPName].NumValues, this.AllNormalEDPValuesList.Count()];
                    TempStrDoubleArrayP = new double[this.AllNormalEDPValuesList[0][TempEDPName].NumValues, this.AllNormalEDPValuesList.Count()];
                    for (k = 0; k < this.AllNormalEDPValuesList.Count(); k++)
                    {
                        TempEDPValueO = this.AllNormalEDPValuesList[k][TempEDPName];

                        for (j = 0; j < TempEDPValueO.NumValues; j++)
                        {
                            TempStrDoubleArrayE[j, k] = TempEDPValueO[dir, j];
                            TempStrDoubleArrayP[j, k] = TempEDPValueO.GetRand(dir, j);

                        }
                    }
                    // TempEDPStringOrig collects the sampled EDP values, written as FinalMatrix,
                    // and TempEDPStringFinal collects their random numbers, written as RandMatrix.
                    TempEDPStringOrig += SSArrayConversion.Array2DToString(TempStrDoubleArrayE, RowNames);
                    TempEDPStringFinal += SSArrayConversion.Array2DToString(TempStrDoubleArrayP, RowNames);
                }
                // File names use one-based numbers: analysis 0 and dir 0 give
                // EDPNormal_FinalMatrix_Int1_Dir1.csv.
                Globals.WriteStringToFile(ExportDirectory + "EDPNormal_FinalMatrix_Int" + (this.AnalysisNum + 1).ToString() + "_Dir" + (dir + 1).ToString() + ".csv", TempEDPStringOrig);
                Globals.WriteStringToFile(ExportDirectory + "EDPNormal_RandMatrix_Int" + (this.AnalysisNum + 1).ToString() + "_Dir" + (dir + 1).ToString() + ".csv", TempEDPStringFinal);
                string MedianCsv;
                string StdDevCsv;
                // This loop walks the keys of the first realization, so Building Residual Drift
                // also gets median and dispersion files when present. These names and contents do
                // not depend on dir, so every pass of the direction loop writes the same files.
                foreach (string TempEDPType in this.AllNormalEDPValuesList[0].Keys)
                {
                    RowNames = new string[this.AllNormalEDPValuesList[0][TempEDPType].NumValues];
                    for (j = 0; j <= RowNames.GetUpperBound(0); j++)
                    {
                        RowNames[j] = "Floor " + (j + 1).ToString();
                    }
                    // The median and beta grids are written with direction labels and Floor n
                    // labels.
                    MedianCsv = SSArrayConversion.Array2DToString(AllNormalEDPValuesList[0][TempEDPType].InternalMedianArray.InternalArray, DirectionNames, RowNames);
                    StdDevCsv = SSArrayConversion.Array2DToString(AllNormalEDPValuesList[0][TempEDPType].InternalBetaArray.InternalArray, DirectionNames, RowNames);

                    Globals.WriteStringToFile(ExportDirectory + "EDPNormal_MedianMatrix_Int" + (this.AnalysisNum + 1).ToString() + "_" + TempEDPType + ".csv", MedianCsv);
                    Globals.WriteStringToFile(ExportDirectory + "EDPNormal_StdDevMatrix_Int" + (this.AnalysisNum + 1).ToString() + "_" + TempEDPType + ".csv", StdDevCsv);
                }
            }

        }

        /// <summary>
        /// Rebuilds the realization list from saved XML. Each Real element is one realization, and
        /// each EDPInfo child is one EDP collection. That collection is keyed by its EDPName, read
        /// with the collection's type name given to SSXML.ReadXML as fallback. A repeated name
        /// within one Real makes Dictionary.Add throw.
        /// </summary>
        public override void InputXML(XElement ThisNode)
        {
            base.InputXML(ThisNode);
            // The list is replaced, not appended, so loading discards any realizations already
            // held.
            AllNormalEDPValuesList = new List<Dictionary<string, clsResultRealizationEDPCollection>>();
            Dictionary<string, clsResultRealizationEDPCollection> TempDic;
            clsResultRealizationEDPCollection TempClass;
            foreach (XElement Real in ThisNode.Elements("Real"))
            {
                TempDic = new Dictionary<string, clsResultRealizationEDPCollection>();
                foreach (XElement EDP in Real.Elements("EDPInfo"))
                {
                    TempClass = new clsResultRealizationEDPCollection(EDP);
                    TempDic.Add((string)SSXML.ReadXML(EDP, "EDPName", TempClass.EDPType.TypeName, typeof(string)), TempClass);
                }
                AllNormalEDPValuesList.Add(TempDic);
            }
        }
        /// <summary>
        /// Mirrors InputXML by writing one Real element per realization in list order. Each EDPInfo
        /// gets an EDPName child holding its dictionary key, so keys that differ from the type name
        /// survive a reload.
        /// </summary>
        public override XElement OutputXML()
        {
            XElement ThisElement = base.OutputXML();
            XElement TempReal, TempEDPInfo;
            foreach (Dictionary<string, clsResultRealizationEDPCollection> AllEDP in this.AllNormalEDPValuesList)
            {
                TempReal = new XElement("Real");
                foreach (string s in AllEDP.Keys)
                {

                    TempEDPInfo = AllEDP[s].OutputXML();
                    TempEDPInfo.Add(new XElement("EDPName", s));
                    TempReal.Add(TempEDPInfo);
                }
                ThisElement.Add(TempReal);
            }
            return ThisElement;
        }
    }
}

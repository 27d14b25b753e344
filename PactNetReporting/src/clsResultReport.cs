/*
 * Builds the body of a Word report from a loaded result set by replacing merge fields whose name
 * contains "Special:" with generated paragraphs, tables and chart images. UpdateAllBodyFields or
 * UpdateFields finds the fields and hands each special one to FillSpecialField. For the "Results"
 * type, FillSpecialField walks every analysis run and appends its sections in a fixed order.
 * Time-based results are added at the end when the set is time based. Charts are drawn by the
 * results form onto off-screen chart controls, exported as JPEG and embedded into FullWordFile, so
 * both the form and the open document must be set before any call. Progress goes out as a 0-to-1
 * fraction through the optional ProgressReport event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Nevron.Chart.WinForm;
using A = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using Nevron.Chart;
using PactNet.Results;
using PactNet.ResultManager;
using PactNet.BuildingProject;
using DalvoVel;
using PactNet.Fragilities;
using PactNet.Shared;

namespace PactNet.Reporting
{
    public partial class clsResultReport
    {

        #region Public Properties

        
        public List<Exception> ConversionErrors = new List<Exception>();
        public WordprocessingDocument FullWordFile;
        public frmResults1 ResultForm;
        public frmResultsTimeBased TimeBasedResultForm;
        /// <summary>
        /// Pixel size of each exported chart. 1000 x 700 has the same ratio as the 5.0 x 3.5 inch
        /// frame the image is placed in, so charts keep their proportions; change both pairs
        /// together.
        /// </summary>
        public int ImagePixelWidth = 1000;
        public int ImagePixelHeight = 700;
        /// <summary>
        /// Printed size in inches given to InsertImageParagraph for every chart image.
        /// </summary>
        public double ImageInchWidth = 5.0;
        public double ImageInchHeight = 3.5;
        /// <summary>
        /// Raised with a description and a fraction from 0 to 1; it may have no subscribers.
        /// </summary>
        public event ProgressReportEventHandler ProgressReport;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves TimeBasedResultForm unset and subscribes no progress handler, so progress updates
        /// are skipped.
        /// </summary>
        public clsResultReport(frmResults1 TheResultForm, WordprocessingDocument DocumentToChange)
        {
            ResultForm = TheResultForm;
            FullWordFile = DocumentToChange;
        }

        /// <summary>
        /// Also subscribes the given handler to ProgressReport, so it receives every update sent
        /// from FillSpecialField.
        /// </summary>
        public clsResultReport(frmResults1 TheResultForm, frmResultsTimeBased TheTimeBasedResultForm, WordprocessingDocument DocumentToChange, ProgressReportEventHandler CallbackEvent)
        {
            ResultForm = TheResultForm;
            TimeBasedResultForm = TheTimeBasedResultForm;
            FullWordFile = DocumentToChange;
            this.ProgressReport += CallbackEvent;
        }
        #endregion

        #region Public Subroutines
        /// <summary>
        /// Raises ProgressReport only when a handler is attached, so the constructor without a
        /// callback works too.
        /// </summary>
        private void UpdateProgressReport(string Description, double progress)
        {
            if (ProgressReport != null)
            {
                ProgressReport(Description, progress);
            }
        }

        /// <summary>
        /// Only the main body is scanned; fields in headers, footers or other parts are not
        /// touched.
        /// </summary>
        public void UpdateAllBodyFields()
        {
            OpenXmlElement BodyElement = FullWordFile.MainDocumentPart.Document.Body;
            this.UpdateFields(BodyElement);
        }

        /// <summary>
        /// The field list is collected up front, so replacing a field inside the loop does not
        /// change which fields are visited. Fields whose information cannot be extracted, or whose
        /// name lacks "Special:", stay in place unchanged.
        /// </summary>
        public void UpdateFields(OpenXmlElement RootElement)
        {
            List<SimpleField> FieldList;
            FieldList = OpenXMLUtils.GetAllMergeFieldElements(RootElement);

            string FieldText;
            string DatabaseText = null;
            string FieldName = null;

            for (int i = 0; i < FieldList.Count; i++)
            {
                FieldText = FieldList[i].Instruction.Value;

                if (OpenXMLUtils.ExtractInfoFromSimpleField(FieldList[i], out DatabaseText, out FieldName, out FieldText))
                {
                    if (FieldName.Contains("Special:"))
                    {
                        this.FillSpecialField(RootElement, FieldList[i], FieldName);
                    }
                }
            }
        }

        internal void FillSpecialField(OpenXmlElement RootElement, SimpleField FieldObject, string FieldName)
        {

            // Whatever follows the "Special:" prefix picks the content. Only "Results" is handled;
            // any other value leaves the field as it was.
            string SpecialType = FieldName.Replace("Special:", "");

            List<OpenXmlElement> ListOfAdditions = new List<OpenXmlElement>();

            // Six progress steps per run. Example: with 2 runs TotalCount is 12, the
            // post-increments report 0/12 through 11/12, and the time-based step then reports
            // 12/12 before "Done".
            double TotalCount = ResultForm.CurrentResults.NumRuns * 6;
            double CurrentCount = 0;

            if (SpecialType == "Results")
            {
                double SaValue;

                foreach (clsResultAnalysis OneAnalysis in ResultForm.CurrentResults.AnalysisRuns)
                {
                    UpdateProgressReport("Intensity " + (OneAnalysis.RunNum + 1), (CurrentCount++) / TotalCount);
                    ListOfAdditions.Add(
                        OpenXMLUtils.GenerateParagraph(
                            20,
                            "Intensity " + (OneAnalysis.RunNum + 1) + " - " + OneAnalysis.RunName,
                            null,
                            new OpenXmlElement[] { new Bold() }));
                    ListOfAdditions.Add(OpenXMLUtils.GenerateBlankLine(20));

                    // RunNum is used directly as the index into the project's run list, so it must
                    // be that run's 0-based position there.
                    SaValue = ResultForm.CurrentResults.MasterProject.AllRuns.AllRuns[OneAnalysis.RunNum].SA;
                    ListOfAdditions.Add(OpenXMLUtils.GenerateParagraph(20, "Sa = " + SaValue));

                    // The order of these calls is the order of the sections in the finished
                    // report.
                    ListOfAdditions.AddRange(this.GenerateRedTagLine(OneAnalysis));
                    ListOfAdditions.AddRange(this.GenerateCollapseLine(OneAnalysis));
                    ListOfAdditions.AddRange(this.GenerateResidualDriftLine(OneAnalysis));

                    UpdateProgressReport("Intensity " + (OneAnalysis.RunNum + 1) + " Cost", (CurrentCount++) / TotalCount);
                    ListOfAdditions.Add(OpenXMLUtils.GenerateBlankLine(20));
                    ListOfAdditions.AddRange(GenerateCostSections(OneAnalysis));

                    UpdateProgressReport("Intensity " + (OneAnalysis.RunNum + 1) + " Serial Downtime", (CurrentCount++) / TotalCount);
                    // Called twice: true for the step labelled serial downtime, false for
                    // parallel.
                    ListOfAdditions.AddRange(GenerateDowntimeSections(OneAnalysis, true));

                    UpdateProgressReport("Intensity " + (OneAnalysis.RunNum + 1) + " Parallel Downtime", (CurrentCount++) / TotalCount);
                    ListOfAdditions.AddRange(GenerateDowntimeSections(OneAnalysis, false));
                    ListOfAdditions.AddRange(GenerateLongLeadsection(OneAnalysis));

                    UpdateProgressReport("Intensity " + (OneAnalysis.RunNum + 1) + " Injuries", (CurrentCount++) / TotalCount);
                    // Injuries pass false and casualties pass true, matching the progress labels
                    // before each call.
                    ListOfAdditions.AddRange(GenerateCasualtySections(OneAnalysis, false));

                    UpdateProgressReport("Intensity " + (OneAnalysis.RunNum + 1) + " Casualties", (CurrentCount++) / TotalCount);
                    ListOfAdditions.AddRange(GenerateCasualtySections(OneAnalysis, true));
                }

                // Time-based results are added once for the whole set, after all runs.
                if (ResultForm.CurrentResults.IsTimeBased)
                {
                    UpdateProgressReport("Time Based Results", (CurrentCount) / TotalCount);
                    ListOfAdditions.Add(
                        OpenXMLUtils.GenerateParagraph(
                            20,
                            "Time Based Results ",
                            null,
                            new OpenXmlElement[] { new Bold() }));
                    ListOfAdditions.Add(OpenXMLUtils.GenerateBlankLine(20));
                    ListOfAdditions.AddRange(GenerateTimeBased(ResultForm.CurrentResults));
                }
                

                // All generated elements replace the single merge field at once, after every run
                // has been built.
                OpenXMLUtils.ReplaceMergeFieldWithObjects(FieldObject, ListOfAdditions);
                UpdateProgressReport("Done", 1);
            }
        }


        /// <summary>
        /// A realization is counted once if it has at least one red-tagged item, however many it
        /// has. Example: 37 of 200 realizations gives 0.185, shown as "18.5%"; with no realizations
        /// 0/0 formats as NaN.
        /// </summary>
        internal List<OpenXmlElement> GenerateRedTagLine(clsResultAnalysis OneAnalysis)
        {
            List<OpenXmlElement> ListOfAdditions = new List<OpenXmlElement>();

            List<string> AllKeys = new List<string>();
            int NonzeroCount = 0;
            foreach (clsResultReal Real in OneAnalysis.Realizations)
            {
                AllKeys = Real.GetRedTaggedItems();

                if (AllKeys.Count > 0) NonzeroCount++;
            }

            int TotalRealizations = OneAnalysis.Realizations.Count;
            double PercentCollapsed = NonzeroCount / ((double)TotalRealizations);

            ListOfAdditions.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Percent of realizations with an unsafe placard", 2, PercentCollapsed.ToString("0.##%")));

            return ListOfAdditions;
        }


        /// <summary>
        /// Share of realizations flagged as collapsed, divided by NumRealizations. "0.##%" keeps at
        /// most two decimals, so 1 of 3 shows "33.33%".
        /// </summary>
        internal List<OpenXmlElement> GenerateCollapseLine(clsResultAnalysis OneAnalysis)
        {
            List<OpenXmlElement> ListOfAdditions = new List<OpenXmlElement>();

            int NonzeroCount = 0;
            foreach (clsResultReal Real in OneAnalysis.Realizations)
            {
                if (Real.IsCollapsed) NonzeroCount++;
            }

            double PercentCollapsed = NonzeroCount / ((double)OneAnalysis.NumRealizations);

            ListOfAdditions.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Percent of realizations with collapse", 3, PercentCollapsed.ToString("0.##%")));

            return ListOfAdditions;
        }


        /// <summary>
        /// Same count-and-divide pattern as the collapse line, applied to the residual drift
        /// failure flag.
        /// </summary>
        internal List<OpenXmlElement> GenerateResidualDriftLine(clsResultAnalysis OneAnalysis)
        {
            List<OpenXmlElement> ListOfAdditions = new List<OpenXmlElement>();


            int NonzeroCount = 0;
            foreach (clsResultReal Real in OneAnalysis.Realizations)
            {
                if (Real.ResidualDriftFail) NonzeroCount++;
            }

            double PercentRD = NonzeroCount / ((double)OneAnalysis.NumRealizations);

            ListOfAdditions.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Percent of realizations with unrepairable residual drift", 1, PercentRD.ToString("0.##%")));

            return ListOfAdditions;
        }

        /// <summary>
        /// Repair-cost block for one run: heading, four summary figures, two chart images, the
        /// per-fragility table, and a page break that ends the block.
        /// </summary>
        internal List<OpenXmlElement> GenerateCostSections(clsResultAnalysis OneAnalysis)
        {
            List<OpenXmlElement> ListOfAdditions = new List<OpenXmlElement>();

            ListOfAdditions.Add(
                OpenXMLUtils.GenerateParagraph(
                    20,
                    OneAnalysis.RunName + " - Repair Cost",
                    null,
                    new OpenXmlElement[] { new Bold() }));

            ListOfAdditions.Add(OpenXMLUtils.GenerateBlankLine(20));

            clsResultAnalysisView CostView = OneAnalysis.ReturnCostView(null, null, null);
            // The cost view becomes a histogram, then percentages, then a cumulative curve.
            // Reading that curve at 0.5 and 0.9 gives the amounts reported as median and 90th
            // percentile.
            clsResultAnalysisViewHistogram CostPercentCumulative = CostView.GetHistogram(400, false, 1).ReturnPercentages().ReturnCumulative();


            double MedianCost = CostPercentCumulative.GetCurveAmountValue(0.5);
            // Median as a fraction of the building's replacement cost, shown with "#0%": 250,000
            // over 1,000,000 gives 0.25, printed "25%".
            double ReplacementCost = 
                MedianCost / ((OneAnalysis.MasterProject.Building).ReplacementCost);

            double Pct90 = CostPercentCumulative.GetCurveAmountValue(0.9);
            // The mean is taken over the raw array rather than the histogram; Enumerable.Average
            // throws on an empty array.
            double MeanCost = System.Linq.Enumerable.Average(CostView.MainArray);

            ListOfAdditions.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Median Loss:", 3, MedianCost.ToString("$###,###,###,###,##0")));
            ListOfAdditions.Add(OpenXMLUtils.GenerateValuePairStrings(20, "% Replacement Cost", 2, ReplacementCost.ToString("#0%")));
            ListOfAdditions.Add(OpenXMLUtils.GenerateValuePairStrings(20, "90th Percentile:", 3, Pct90.ToString("$###,###,###,###,##0")));
            ListOfAdditions.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Mean Loss:", 3, MeanCost.ToString("$###,###,###,###,##0")));

            ListOfAdditions.Add(OpenXMLUtils.GenerateBlankLine(20));

            NChartControl MainCostChart = new NChartControl();
            // The results form draws onto a fresh control that is never shown; the chart is then
            // exported and disposed.
            ResultForm.DrawCostMain(MainCostChart, OneAnalysis.RunNum);

            System.IO.MemoryStream TempStream = new System.IO.MemoryStream();

            // Exported as a JPEG at the ImagePixelWidth x ImagePixelHeight size and 75 dpi. The
            // stream is rewound afterwards so the image insert reads it from the start.
            MainCostChart.ImageExporter.SaveToStream(TempStream, new Nevron.GraphicsCore.NSize(ImagePixelWidth, ImagePixelHeight), new Nevron.GraphicsCore.NResolution(75, 75), new Nevron.GraphicsCore.NJpegImageFormat());
            MainCostChart.Dispose();
            TempStream.Position = 0;

            Paragraph MainCostImage = OpenXMLUtils.InsertImageParagraph(FullWordFile, TempStream, "CostImage1", ImageInchWidth, ImageInchHeight);
            ListOfAdditions.Add(MainCostImage);

            NChartControl PGCostChart = new NChartControl();
            // Bars use values interpolated at the median cost, so they split the median loss by
            // group.
            ResultForm.DrawPGBarsNew(PGCostChart, PactNet.Shared.Globals.ResultViewTypes.Cost, OneAnalysis.RunNum, MedianCost);

            TempStream = new System.IO.MemoryStream();
            PGCostChart.ImageExporter.SaveToStream(TempStream, new Nevron.GraphicsCore.NSize(ImagePixelWidth, ImagePixelHeight), new Nevron.GraphicsCore.NResolution(75, 75), new Nevron.GraphicsCore.NJpegImageFormat());
            PGCostChart.Dispose();
            TempStream.Position = 0;

            Paragraph PGCostImage = OpenXMLUtils.InsertImageParagraph(FullWordFile, TempStream, "CostImage2", ImageInchWidth, ImageInchHeight);
            ListOfAdditions.Add(PGCostImage);

            // The same interpolation at the median cost feeds the table, so the table and the bar
            // chart agree.
            clsRealizationWithPGInfo InterpRealization = OneAnalysis.GetInterpolatedValues(PactNet.Shared.Globals.ResultViewTypes.Cost, MedianCost);
            ListOfAdditions.Add(OpenXMLUtils.GenerateBlankLine(20));
            ListOfAdditions.Add(OpenXMLUtils.GenerateParagraph(20, "Median Loss By Fragility"));
            ListOfAdditions.Add(OpenXMLUtils.GenerateBlankLine(20));

            ListOfAdditions.Add(this.CreateCostTable(InterpRealization));

            ListOfAdditions.Add(OpenXMLUtils.GeneratePageBreak());
            return ListOfAdditions;
        }


        /// <summary>
        /// Rows follow the key order of PGList. A key matching a known fragility shows its ID and
        /// curve name; any other key goes into the name column with an empty ID.
        /// </summary>
        internal Table CreateCostTable(clsRealizationWithPGInfo InterpolatedRealization)
        {
            Table MainTable = new Table();

            TableProperties MainProperties = GenerateCostTableProperties();
            TableGrid Grid = GenerateCostTableGrid();

            MainTable.Append(MainProperties);
            MainTable.Append(Grid);

            TableRow HeaderRow = GenerateCostTableHeaderRow();
            MainTable.Append(HeaderRow);

            string PGID;
            string PGName;
            double PGCost;
            double Percent_of_Total_Loss;
            clsFragilityCurve CurFrag;
            foreach(string Item in InterpolatedRealization.PGList.Keys)
            {
                CurFrag = this.ResultForm.CurrentResults.AllUniqueFragilities.GetCurveByID(Item);
                if (CurFrag != null)
                {
                    PGID = Item;
                    PGName = CurFrag.Name;
                }
                else
                {
                    PGID = "";
                    PGName = Item;
                }
                PGCost = InterpolatedRealization.PGList[Item];
                // Share of the interpolated total. When both values are zero, 0/0 gives NaN, which
                // is shown as 0.
                Percent_of_Total_Loss = PGCost /InterpolatedRealization.Total;
                if (double.IsNaN(Percent_of_Total_Loss)) Percent_of_Total_Loss = 0;
                // A one-cell blank row is placed just before a row named "Collapse", setting it
                // apart from the fragility rows.
                if (PGName=="Collapse")
                {
                    MainTable.Append(GenerateTableRow(new string[] { "" }));
  
                }

                MainTable.Append(this.GenerateCostTableRow(PGID, PGName, PGCost, Percent_of_Total_Loss));
            }

            return MainTable;
        }

        internal TableProperties GenerateCostTableProperties()
        {
            TableProperties tblProp1 = new TableProperties();
            // Width is in twentieths of a point: 9468 / 1440 is about 6.58 inches, the sum of the
            // four grid columns.
            TableWidth tblWidth1 = new TableWidth() { Width = "9468", Type = TableWidthUnitValues.Dxa };
            // The header row and first column take the table style's emphasis; vertical banding is
            // turned off.
            TableLook tblLook1 = new TableLook() { Val = "04A0", FirstRow = true, LastRow = false, FirstColumn = true, LastColumn = false, NoHorizontalBand = false, NoVerticalBand = true };

            tblProp1.Append(tblWidth1);
            tblProp1.Append(tblLook1);

            return tblProp1;
        }

        /// <summary>
        /// Four columns of 1350, 5508, 1620 and 990 twentieths of a point, which add up to the 9468
        /// table width. The casualty header row uses the same widths divided by 1440, in inches.
        /// </summary>
        internal TableGrid GenerateCostTableGrid()
        {
            TableGrid tblGrid1 = new TableGrid();
            GridColumn gridColumn1 = new GridColumn() { Width = "1350" };
            GridColumn gridColumn2 = new GridColumn() { Width = "5508" };
            GridColumn gridColumn3 = new GridColumn() { Width = "1620" };
            GridColumn gridColumn4 = new GridColumn() { Width = "990" };

            tblGrid1.Append(gridColumn1);
            tblGrid1.Append(gridColumn2);
            tblGrid1.Append(gridColumn3);
            tblGrid1.Append(gridColumn4);

            return tblGrid1;
        }

        #endregion
    }
}

/*
 * Builds the time-based summary section and provides the generic table helpers that other report
 * parts use. GenerateTimeBased writes three annualized probabilities and then five
 * annual-probability charts: cost, serial and parallel repair time, fatalities and injuries. Each
 * chart is drawn into a fresh off-screen chart control, exported as JPEG into a memory stream,
 * rewound and embedded through FullWordFile. ConvertInchesToDXA underlies GenerateTableProps,
 * GenerateTableGrid and GenerateTableRow, so a table given the same inch widths for its grid and
 * cells lines up, apart from truncation. GenerateTableRow gives any cell without caller-supplied
 * properties a default width, clear shading, left alignment and 10-point text.
 */
namespace PactNet.Reporting
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using OpenXMLUtils = global::DalvoVel.OpenXMLUtils;

    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;

    using PactNet.Results;
    using PactNet.Fragilities;
    using PactNet.Shared;

    public partial class clsResultReport
    {
        //------------------------------------------------------------------------
        //         UI / Data Form Associations                
        //------------------------------------------------------------------------       
        public delegate void ProgressReportEventHandler(string Description, double progress);

        /// <summary>
        /// The elements are returned in page order; unlike the per-analysis sections, this method
        /// adds no heading and no page break.
        /// </summary>
        internal List<OpenXmlElement> GenerateTimeBased(clsResultSet CurrentResultset)
        {
            List<OpenXmlElement> ResultOXMLElements = new List<OpenXmlElement>();

            //Generate the probability numbers
            ResultOXMLElements.Add(OpenXMLUtils.GenerateValuePairStrings(
                20, "Annualized probability of collapse:",
                4, CurrentResultset.GetIntegratedCollapse().ToString()
                ));
            // The probabilities use default double formatting, so very small values can print in
            // exponent form, such as 1E-05 for 0.00001.
            ResultOXMLElements.Add(OpenXMLUtils.GenerateValuePairStrings(
                20, "Annualized probability of unsafe placard:",
                4, CurrentResultset.GetIntegratedRedTag().ToString()
                ));
            ResultOXMLElements.Add(OpenXMLUtils.GenerateValuePairStrings(
                20, "Annualized probability of complete loss due to residual drift:",
                1, CurrentResultset.GetIntegratedResidualDrift().ToString()
                ));        
            //One line
            ResultOXMLElements.Add(OpenXMLUtils.GenerateBlankLine(20));
            
            //---------------------------------------------------
            //Generate the Integrated - Cost histogram 
            clsResultSetView CostIntegratedResultView = CurrentResultset.GetIntegratedCostResults(null, null, null);
            // The bin count comes from clsUserOptions.DefaultHistogramBins, unlike the fixed count
            // used by the per-analysis sections.
            clsResultSetViewCurve CostIntegratedResultViewCurve = 
                CostIntegratedResultView.GetHistogram(clsUserOptions.DefaultHistogramBins);
            // One control variable serves all five charts; each later block disposes the previous
            // control and creates a new one before drawing.
            Nevron.Chart.WinForm.NChartControl CostChartControl = new Nevron.Chart.WinForm.NChartControl();
            
            // The second label embeds the curve's increment, e.g. an increment of 1000 gives "$C
            // (U.S. 1000 Dollars)".
            TimeBasedResultForm.DrawIntegratedChartArea(CostChartControl, CostIntegratedResultViewCurve, 
                "Repair Cost", "$C (U.S. " + CostIntegratedResultViewCurve.CurveIncrement.ToString() + " Dollars)", 
                "Annual P (total repair cost >= $C)", true);  
            System.IO.MemoryStream CostMemoryStream = new System.IO.MemoryStream();
            // Save the image to the stream.
            CostChartControl.ImageExporter.SaveToStream(
                CostMemoryStream,
                new Nevron.GraphicsCore.NSize(ImagePixelWidth, ImagePixelHeight), 
                new Nevron.GraphicsCore.NResolution(75, 75),
                new Nevron.GraphicsCore.NJpegImageFormat());
            // Export leaves the position at the end of the data; rewinding lets
            // InsertImageParagraph read the JPEG from its first byte.
            CostMemoryStream.Position = 0;

            // Each chart is embedded under its own name, TimeBasedImage1 to TimeBasedImage5.
            Paragraph CostParagraph = OpenXMLUtils.InsertImageParagraph(FullWordFile, CostMemoryStream, "TimeBasedImage1", ImageInchWidth, ImageInchHeight);
            ResultOXMLElements.Add(CostParagraph);
            //One line
            ResultOXMLElements.Add(OpenXMLUtils.GenerateBlankLine(20));
            
            //---------------------------------------------------
            //Generate the Integrated - Serial Time histogram 
            clsResultSetView TimeSerialIntegratedResultView = CurrentResultset.GetIntegratedTimeResults(null, null, null, true);
            // The serial (true) and parallel (false) time results come from the same call and
            // differ only in the last argument.
            clsResultSetViewCurve TimeSerialIntegratedResultViewCurve =
                TimeSerialIntegratedResultView.GetHistogram(clsUserOptions.DefaultHistogramBins);
            // The cost image has already been exported and embedded, so its control can be
            // released before the serial chart is drawn.
            CostChartControl.Dispose();
            CostChartControl = new Nevron.Chart.WinForm.NChartControl();
            string TimeUnitString = "Repair Time (Total Days) -- Using Serial";
            
            TimeBasedResultForm.DrawIntegratedChartArea(CostChartControl, TimeSerialIntegratedResultViewCurve,
                "Serial Repair Time", TimeUnitString,
                "Annual P (total repair time >= Time)", true);
            CostMemoryStream = new System.IO.MemoryStream();
            // Save the image to the stream.
            CostChartControl.ImageExporter.SaveToStream(
                CostMemoryStream,
                 new Nevron.GraphicsCore.NSize(ImagePixelWidth, ImagePixelHeight),
                 new Nevron.GraphicsCore.NResolution(75, 75),
                 new Nevron.GraphicsCore.NJpegImageFormat());
            CostMemoryStream.Position = 0;

            Paragraph TimeSerialParagraph = OpenXMLUtils.InsertImageParagraph(FullWordFile, CostMemoryStream, "TimeBasedImage2", ImageInchWidth, ImageInchHeight);
            ResultOXMLElements.Add(TimeSerialParagraph);
            //One line
            ResultOXMLElements.Add(OpenXMLUtils.GenerateBlankLine(20));


            //---------------------------------------------------
            //Generate the Integrated - Parallel Time histogram 
            clsResultSetView TimeParallelIntegratedResultView = CurrentResultset.GetIntegratedTimeResults(null, null, null, false);
            clsResultSetViewCurve TimeParallelIntegratedResultViewCurve =
                TimeParallelIntegratedResultView.GetHistogram(clsUserOptions.DefaultHistogramBins);
            CostChartControl.Dispose();
            CostChartControl = new Nevron.Chart.WinForm.NChartControl();
            TimeUnitString = "Repair Time (Total Days) -- Using Parallel";
            
            TimeBasedResultForm.DrawIntegratedChartArea(CostChartControl, TimeParallelIntegratedResultViewCurve,
                "Parallel Repair Time", TimeUnitString,
                "Annual P (total repair time >= Time)", true);
            CostMemoryStream = new System.IO.MemoryStream();
            // Save the image to the stream.
            CostChartControl.ImageExporter.SaveToStream(
                CostMemoryStream,
                new Nevron.GraphicsCore.NSize(ImagePixelWidth, ImagePixelHeight),
                new Nevron.GraphicsCore.NResolution(75, 75),
                new Nevron.GraphicsCore.NJpegImageFormat());
            CostMemoryStream.Position = 0;

            Paragraph TimeParallelParagraph = OpenXMLUtils.InsertImageParagraph(
                FullWordFile, CostMemoryStream, "TimeBasedImage3", ImageInchWidth, ImageInchHeight);
            ResultOXMLElements.Add(TimeParallelParagraph);
            //One line
            ResultOXMLElements.Add(OpenXMLUtils.GenerateBlankLine(20));

            //---------------------------------------------------
            //Generate the Integrated - Death count histogram 
            clsResultSetView IntegratedDeathResultView = CurrentResultset.GetIntegratedDeathResults(null, null, null);
            CostChartControl.Dispose();
            CostChartControl = new Nevron.Chart.WinForm.NChartControl();
            clsResultSetViewCurve IntegratedDeathResultViewCurve =
                IntegratedDeathResultView.GetHistogram(clsUserOptions.DefaultHistogramBins);

            // Count charts pass fixed axis text with no increment, unlike the cost chart.
            TimeBasedResultForm.DrawIntegratedChartArea(CostChartControl, IntegratedDeathResultViewCurve,
                "Fatalities", "Number of Fatalities",
                "Annual P (Total >= Fatalities)", true);  
   
            CostMemoryStream = new System.IO.MemoryStream();
            // Save the image to the stream.
            CostChartControl.ImageExporter.SaveToStream(
                CostMemoryStream,
                new Nevron.GraphicsCore.NSize(ImagePixelWidth, ImagePixelHeight),
                new Nevron.GraphicsCore.NResolution(75, 75),
                new Nevron.GraphicsCore.NJpegImageFormat());
            CostMemoryStream.Position = 0;

            Paragraph DeathParagraph = OpenXMLUtils.InsertImageParagraph(FullWordFile, CostMemoryStream, "TimeBasedImage4", ImageInchWidth, ImageInchHeight);
            ResultOXMLElements.Add(DeathParagraph);
            //One line
            ResultOXMLElements.Add(OpenXMLUtils.GenerateBlankLine(20));

            //---------------------------------------------------
            //Generate the Integrated - Injury count histogram 
            CostChartControl.Dispose();
            CostChartControl = new Nevron.Chart.WinForm.NChartControl();
            clsResultSetView IntegratedInjuryResultView = CurrentResultset.GetIntegratedInjuryResults(null, null, null);
            clsResultSetViewCurve IntegratedInjuryResultViewCurve =
                IntegratedInjuryResultView.GetHistogram(clsUserOptions.DefaultHistogramBins);

            TimeBasedResultForm.DrawIntegratedChartArea(CostChartControl, IntegratedInjuryResultViewCurve,
                "Injuries", "Number of Injuries",
                "Annual P (Total >= Injuries)", true);  
            CostMemoryStream = new System.IO.MemoryStream();
            // Save the image to the stream.
            CostChartControl.ImageExporter.SaveToStream(
                CostMemoryStream,
                new Nevron.GraphicsCore.NSize(ImagePixelWidth, ImagePixelHeight),
                new Nevron.GraphicsCore.NResolution(75, 75),
                new Nevron.GraphicsCore.NJpegImageFormat());
            CostMemoryStream.Position = 0;

            Paragraph InjuryParagraph = OpenXMLUtils.InsertImageParagraph(FullWordFile, CostMemoryStream, "TimeBasedImage5", ImageInchWidth, ImageInchHeight);
            ResultOXMLElements.Add(InjuryParagraph);
            // The last control has no following block to dispose of it, so it is released here.
            CostChartControl.Dispose();


            return ResultOXMLElements;
        }

        /// <summary>
        /// The result is truncated toward zero rather than rounded, e.g. 2.6 inches gives 3744 dxa
        /// and 1.54 inches gives 2217 rather than 2217.6.
        /// </summary>
        public int ConvertInchesToDXA(double Inches)
        {
            //One Inch is 72 points, One point is 20 dxa

            int TotalDXA = (int)(Inches * 72d * 20d);
            return TotalDXA;
        }

        /// <summary>
        /// Only the width and look are set; callers pass the sum of their column widths so that the
        /// grid and the table agree.
        /// </summary>
        public TableProperties GenerateTableProps(double TableWidthInches)
        {
            //field width width is specified in DXA. 1 inch = 72 points = 1440 DXA
            int tableWidthDXA = ConvertInchesToDXA(TableWidthInches);
            TableProperties TableProps = new TableProperties();
            TableWidth TargetTableWidth = new TableWidth()
            {
                Width = tableWidthDXA.ToString(),
                Type = TableWidthUnitValues.Dxa
            };
            TableLook TargetTableLook = new TableLook() { Val = "04A0" };
            TableProps.Append(TargetTableWidth);
            TableProps.Append(TargetTableLook);
            return TableProps;
        }

        /// <summary>
        /// Adds one grid column per entry, in array order; an empty array yields a grid with no
        /// columns.
        /// </summary>
        public TableGrid GenerateTableGrid(double[] ColumnWidthsInches)
        {
            //field width width is specified in DXA. 1 inch = 72 points = 1440 DXA 
            TableGrid tblGrid = new TableGrid();
            foreach (var thisCell in ColumnWidthsInches)
            {
                double width = thisCell;
                int width_dxa = ConvertInchesToDXA(width);
                GridColumn tblGridCol = new GridColumn()
                {
                    Width = width_dxa.ToString()
                };
                tblGrid.Append(tblGridCol);
            }
            return tblGrid;
        }

        /// <summary>
        /// Builds one row with one cell per string; each optional array supplies per-cell objects
        /// by index, and any cell beyond an array's length, or every cell when the array is null,
        /// gets the defaults below.
        /// </summary>
        public TableRow GenerateTableRow(string[] TextValues,
            double[] CellWidthsInches = null,
            TableCellProperties[] CellProps = null,
            ParagraphProperties[] ParaProps = null,
            RunProperties[] RunProps = null)
        {
            //field width width is specified in DXA. 1 inch = 72 points = 1440 DXA

            TableRow RetTableRow = new TableRow();

            // Cells follow TextValues order, and its length alone sets the cell count whatever the
            // lengths of the optional arrays.
            for (int i = 0; i < TextValues.Length; i++)
            {
                TableCell ThisTableCell = new TableCell();

                //Generate the cell properties using the suplied properties 
                //or with the generic set
                TableCellProperties ThisCellProps;
                // Supplied cell properties are used as given, so CellWidthsInches is ignored for
                // that cell; because an OpenXML element can have only one parent, the caller needs
                // fresh objects for each row.
                if (CellProps != null && i < CellProps.Length)
                {
                    ThisCellProps = CellProps[i];

                }
                else
                {
                    ThisCellProps = new TableCellProperties();

                    ThisCellProps.TableCellWidth = new TableCellWidth();
                    if (CellWidthsInches != null && i < CellWidthsInches.Length)
                    {
                        // Explicit widths are converted from inches to dxa, the same way as the
                        // grid columns.
                        ThisCellProps.TableCellWidth.Type = TableWidthUnitValues.Dxa;
                        ThisCellProps.TableCellWidth.Width = ConvertInchesToDXA(CellWidthsInches[i]).ToString();
                    }
                    else
                    {
                        ThisCellProps.TableCellWidth.Type = TableWidthUnitValues.Pct;
                        // Without widths the row is split evenly in pct units, where 5000 means
                        // the full width; integer division gives 1666 each for three cells, and an
                        // empty TextValues never reaches this division.
                        ThisCellProps.TableCellWidth.Width = (5000 / TextValues.Length).ToString();
                    }
                    Shading cellShading = new Shading()
                    {
                        Val = ShadingPatternValues.Clear,
                        Color = "auto",
                        Fill = "auto"
                    };
                    ThisCellProps.Shading = cellShading;
                }

                //Generate the paragraph properties using the specified values or with the generic set
                ParagraphProperties thisParaProps;
                if (ParaProps != null && i < ParaProps.Length)
                {
                    thisParaProps = ParaProps[i];

                }
                else
                {
                    thisParaProps = new ParagraphProperties();
                    Justification just = new Justification() { Val = JustificationValues.Left };

                    // These sizes apply to the paragraph mark; the run's own properties below set
                    // the size of the visible text.
                    ParagraphMarkRunProperties para1_mark = new ParagraphMarkRunProperties();

                    FontSize para1Size = new FontSize();
                    // Sizes are in half-points: 20 is 10 pt for normal text and 16 is 8 pt for
                    // complex-script text, and the same pair is used for the run's defaults.
                    para1Size.Val = "20";

                    FontSizeComplexScript para1Size_cs = new FontSizeComplexScript();
                    para1Size_cs.Val = "16";

                    para1_mark.Append(para1Size);
                    para1_mark.Append(para1Size_cs);

                    thisParaProps.Append(just);
                    thisParaProps.Append(para1_mark);

                }

                Paragraph paragraph = new Paragraph();
                paragraph.Append(thisParaProps);

                RunProperties runProp;
                // Supplied run properties replace the defaults entirely rather than being merged
                // with them.
                if (RunProps != null && i < RunProps.Length)
                {
                    runProp = RunProps[i];

                }
                else
                {
                    runProp = new RunProperties();

                    FontSize runSize = new FontSize();
                    runSize.Val = "20";

                    FontSizeComplexScript ruSize_cs = new FontSizeComplexScript();
                    ruSize_cs.Val = "16";


                    runProp.Append(runSize);
                    runProp.Append(ruSize_cs);

                }

                // Inside a run, the properties must come before the text, hence the append order
                // below.
                Run para1Run = new Run();
                Text para1Text = new Text();
                para1Text.Text = TextValues[i];

                para1Run.Append(runProp);
                para1Run.Append(para1Text);

                paragraph.Append(para1Run);

                // Cell properties go in before the paragraph, the order Word expects inside a
                // table cell.
                ThisTableCell.Append(ThisCellProps);
                ThisTableCell.Append(paragraph);

                RetTableRow.Append(ThisTableCell);
            }

            return RetTableRow;
        }



    }
}

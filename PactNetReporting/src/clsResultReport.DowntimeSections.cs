/*
 * Builds the Word content for one analysis's serial or parallel repair-time section: a bold
 * heading, the median, 90th-percentile and mean figures, two chart images, and a per-fragility
 * table. GenerateDowntimeSections reads the median from the analysis's cumulative time histogram.
 * It passes that median to the performance-group chart and to GetBracketedTimeValue, whose buckets
 * CreateDowntimeTable turns into table rows. The table helpers supply properties and a five-column
 * grid whose widths add up to the declared table width. Charts are drawn into off-screen Nevron
 * controls, exported as JPEG into memory streams and embedded through FullWordFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalvoVel;
using DocumentFormat.OpenXml.Packaging;
using Nevron.Chart.WinForm;
using System.IO;
using Nevron.GraphicsCore;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using System.Xml.Linq;
using PactNet.Results;
using PactNet.ResultManager;
using PactNet.Fragilities;

namespace PactNet.Reporting
{
    public partial class clsResultReport
    {
        #region Downtime report

        /// <summary>
        /// Generates all content elements for a downtime analysis
        /// </summary>
        /// <param name="OneAnalysis">Analysis of interest</param>
        /// <param name="IsSerial">True for serial repair, false for parallel</param>
        internal List<OpenXmlElement> GenerateDowntimeSections(clsResultAnalysis OneAnalysis, Boolean IsSerial)
        {
            List<OpenXmlElement> ContentSections = new List<OpenXmlElement>();

            //1. Heading
            if (IsSerial)
            {
                // Only the heading text differs here; IsSerial also selects which repair times the
                // view, both charts and the bracketing below use.
                ContentSections.Add(OpenXMLUtils.GenerateParagraph(20,
                    OneAnalysis.RunName + " - Serial Repair Time", null,
                    new OpenXmlElement[] { new Bold() }));
            }
            else
            {
                ContentSections.Add(OpenXMLUtils.GenerateParagraph(20,
                    OneAnalysis.RunName + " - Parallel Repair Time", null,
                    new OpenXmlElement[] { new Bold() }));
            }
            ContentSections.Add(OpenXMLUtils.GenerateBlankLine(20, null));

            // 2. Numbers
            //get all repair times
            var View = OneAnalysis.ReturnTimeView(null, null, null, IsSerial);
            // The values are binned, turned into percentages and made cumulative, so reading the
            // curve at 0.5 and 0.9 gives the amounts reported as median and 90th percentile; the
            // casualty section uses the same settings.
            var Histogram = View.GetHistogram(400, false, 1.0).ReturnPercentages().ReturnCumulative();
            var MedianTime = Histogram.GetCurveAmountValue(0.5);
            // "#,###,##0.00" groups thousands and keeps two decimals, e.g. 1234.5 prints as
            // 1,234.50 and 0 prints as 0.00.
            ContentSections.Add(OpenXMLUtils.GenerateValuePairStrings(20,
                "Median Repair Time:", 2, MedianTime.ToString("#,###,##0.00"),null,null));
            var P90Time = Histogram.GetCurveAmountValue(0.9);
            ContentSections.Add(OpenXMLUtils.GenerateValuePairStrings(20,
                "90th Percentile:", 3, P90Time.ToString("#,###,##0.00"),null,null));
            // The mean is taken directly over the view's MainArray rather than read from the
            // binned curve.
            var MeanLoss = View.MainArray.Average();
            ContentSections.Add(OpenXMLUtils.GenerateValuePairStrings(20,
                "Mean Loss:", 3, MeanLoss.ToString("#,###,##0.00"),null,null));
            
            ContentSections.Add(OpenXMLUtils.GenerateBlankLine(20, null));


            // 3. OVERVIEW CHART
            var tempChart = new NChartControl();
            // The control exists only long enough to draw and export this one chart, then it is
            // disposed.
            ResultForm.DrawTimeMain(tempChart, OneAnalysis.RunNum, IsSerial);
            var PicResult = new MemoryStream();
            // JPEG at the report's pixel size and 75 dpi; writing leaves the stream positioned
            // after the image data.
            tempChart.ImageExporter.SaveToStream(PicResult, new NSize(ImagePixelWidth, ImagePixelHeight),
                new NResolution(75, 75), new NJpegImageFormat());
            tempChart.Dispose();
            // Rewinding lets InsertImageParagraph read the image from its first byte; without it
            // the embedded image would start at the end of the stream.
            PicResult.Position = 0;
            Paragraph ImageParagraph =
                OpenXMLUtils.InsertImageParagraph(FullWordFile, PicResult, "DowntimeImage1", ImageInchWidth, ImageInchHeight);
            ContentSections.Add(ImageParagraph);

            // 4. FIGURE OF PERFORMANCE GROUP
            var tempChart2 = new NChartControl();
            // The median computed above is passed in, so this chart and the fragility table
            // describe the same point on the curve.
            ResultForm.DrawTimePGsNew(tempChart2, OneAnalysis.RunNum, MedianTime, IsSerial);
            PicResult = new MemoryStream();
            tempChart2.ImageExporter.SaveToStream(PicResult, new NSize(ImagePixelWidth, ImagePixelHeight),
                new NResolution(75, 75), new NJpegImageFormat());
            tempChart2.Dispose();
            PicResult.Position = 0;
            Paragraph ImageParagraph2 =
                OpenXMLUtils.InsertImageParagraph(FullWordFile, PicResult, "DowntimeImage2", ImageInchWidth, ImageInchHeight);
            ContentSections.Add(ImageParagraph2);

            // 5. DOWNTIME TABLE
            string TotalPG;
            // Returns a list of buckets, each mapping a key (a fragility ID, "Collapse", "0" or
            // another label) to a value; CreateDowntimeTable turns these buckets into rows.
            var DowntimeFloorList = OneAnalysis.GetBracketedTimeValue(MedianTime, IsSerial, out TotalPG);
            ContentSections.Add(OpenXMLUtils.GenerateBlankLine(20, null));
            ContentSections.Add(OpenXMLUtils.GenerateParagraph(20, "Median Loss By Fragility",null,null));
            ContentSections.Add(OpenXMLUtils.GenerateBlankLine(20, null));

            ContentSections.Add(this.CreateDowntimeTable(DowntimeFloorList, IsSerial));
            // The page break closes the section so that whatever follows starts on a new page.
            ContentSections.Add(OpenXMLUtils.GeneratePageBreak());
            return ContentSections;
        }
        /// <summary>
        /// Generates a table that go in the downtime analysis output document
        /// </summary>
        internal Table CreateDowntimeTable(List<Dictionary<string, Double>> DowntimeFloorList, Boolean IsSerial)
        {
            // Word expects table properties and the grid before any row, so these are appended
            // first.
            Table DowntimeTable = new Table();
            // Append the TableProperties object to the empty table.
            TableProperties properties = GenerateDowntimeTableProperties();
            TableGrid tGridObj = GenerateDowntimeTableGrid();
            DowntimeTable.Append(properties);
            DowntimeTable.Append(tGridObj);

            TableRow HeaderRow = GenerateDowntimeTableHeaderRow();
            DowntimeTable.Append(HeaderRow);

            for (int i = 0; i < DowntimeFloorList.Count; i++)
            {
                var OneBucket=DowntimeFloorList[i];
                // The "0" key is removed in place, so the caller's dictionary loses it as well,
                // and it is left out of BucketSum.
                if (OneBucket.Keys.Contains("0"))
                {
                    OneBucket.Remove("0");
                }
                // BucketSum still includes "Collapse" when it sits beside other keys, e.g. {A: 3,
                // Collapse: 1} gives A a portion of 0.75 and no Collapse row.
                double BucketSum = OneBucket.Values.Sum();

                //if only collapse then display that
                if (OneBucket.Count == 1 && OneBucket.Keys.Contains("Collapse"))
                {
                    // A bucket whose only key is "Collapse" becomes a single row with blank number
                    // and ID and a portion of 1.0.
                    DowntimeTable.Append(GenerateDowntimeTableRow("", "", "Collapse", OneBucket["Collapse"], 1.0));
                }
                else
                {
                    foreach (string key in OneBucket.Keys)
                    {
                        // A key that matches a known fragility shows its ID and curve name; any
                        // other key becomes the name, with a blank ID.
                        clsFragilityCurve CurFC= ResultForm.CurrentResults.AllUniqueFragilities.GetCurveByID(key);
                        string Name;
                        string GuiID;
                        if (CurFC != null)
                        {
                            GuiID = key;
                            Name = CurFC.Name;
                        }
                        else
                        {
                            GuiID = "";
                            Name = key;
                        }
                        double Value = OneBucket[key];
                        // An all-zero bucket gives 0/0 = NaN, which is printed as 0 instead.
                        double Percent = Value / BucketSum;
                        if (Double.IsNaN(Percent))
                        {
                            Percent = 0.0;
                        }
                        // The number is the bucket's 1-based position, so every row from the same
                        // bucket carries the same number.
                        string NO = (i+1).ToString();
                        // Collapse gets a row only when it is a bucket's sole key, handled above.
                        if (key != "Collapse")
                        {
                            DowntimeTable.Append(GenerateDowntimeTableRow(NO, GuiID, Name, Value, Percent));
                        }
                    }
                }
            }
            return DowntimeTable;
        }
        /// <summary>
        /// Generates table properties for a downtime table
        /// </summary>
        internal TableProperties GenerateDowntimeTableProperties()
        {
            // Create a TableProperties object and specify its width, layout and look.
            TableProperties tblProp = new TableProperties();
            // 8806 dxa (about 6.1 inches) equals the sum of the grid columns in
            // GenerateDowntimeTableGrid; fixed layout keeps Word from resizing the columns to fit
            // their content.
            TableWidth Width = new TableWidth() { Width = "8806", Type = TableWidthUnitValues.Dxa };
            TableLayout Layout = new TableLayout() { Type = TableLayoutValues.Fixed };
            // This is the same look value used by the other table-property helpers in this class.
            TableLook Look = new TableLook() { Val = "04A0" };
            tblProp.Append(Width);
            tblProp.Append(Layout);
            tblProp.Append(Look);
            return tblProp;
        }
        /// <summary>
        /// Generates the table grid for a downtime table
        /// </summary>
        internal TableGrid GenerateDowntimeTableGrid()
        {
            // Create a TableGrid object.
            TableGrid tblGrid = new TableGrid();
            // Create the Grid columns.
            GridColumn NOCol = new GridColumn() { Width = "828" };
            // Widths sum to 828+1440+4230+1300+1008 = 8806 dxa, the table width; there is one
            // column for each of the five values passed to GenerateDowntimeTableRow (number, ID,
            // name, value, portion).
            GridColumn GuiIDcol = new GridColumn() { Width = "1440" };
            GridColumn NameCol = new GridColumn() { Width = "4230" };
            GridColumn MedianLossCol = new GridColumn() { Width = "1300" };
            GridColumn PortionCol = new GridColumn() { Width = "1008" };
            // The append order fixes the column order, so it must match the cell order of the
            // header and data rows.
            tblGrid.Append(NOCol);
            tblGrid.Append(GuiIDcol);
            tblGrid.Append(NameCol);
            tblGrid.Append(MedianLossCol);
            tblGrid.Append(PortionCol);
            return tblGrid;
        }
        #endregion


    }

}

/*
 * Produces the Word content for the long-lead and casualty parts of one analysis.
 * GenerateLongLeadsection wraps CreateLongLeadTable, which lists each long-lead key with its count
 * divided by the number of realizations, or a bold notice when there are none.
 * GenerateCasualtySections picks the death or injury view and reports its median, 90th percentile
 * and mean. When the median is nonzero, it adds a line chart, a performance-group bar chart and a
 * per-fragility table. CreateCasualtyTable builds that table from the realization interpolated at
 * the median, using a four-column grid that adds up to the width set in its properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;

using PactNet.Shared;
using PactNet.Results;
using PactNet.Fragilities;
using PactNet.ResultManager;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2010.Word;

using DalvoVel;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PactNet.Reporting {
    public partial class clsResultReport {
        /// <summary>
        /// The list holds a bold heading, a blank line, either the table or a no-items notice, and
        /// a page break, in that order.
        /// </summary>
        internal List<OpenXmlElement> GenerateLongLeadsection(clsResultAnalysis OneAnalysis) {
            List<OpenXmlElement> toRet = new List<OpenXmlElement> {
                OpenXMLUtils.GenerateParagraph(20, OneAnalysis.RunName + " - Long leads", null, new OpenXmlElement[]{new Bold()}), 
                OpenXMLUtils.GenerateBlankLine(20), 
                CreateLongLeadTable(OneAnalysis),
                OpenXMLUtils.GeneratePageBreak()
            };
            return toRet;
        }

        internal OpenXmlElement CreateLongLeadTable(clsResultAnalysis OneAnalysis) {
            // Rows follow the dictionary's sorted key order; each value is a count that is divided
            // by NumRealizations below.
            SortedDictionary<string, int> longleads = OneAnalysis.GetLongLeadItems();
            if (longleads.Count > 0) {
                // The widths in inches add up to 2.6, the width given to GenerateTableProps; after
                // truncation to dxa they give 2217 + 1526 = 3743 against a table width of 3744.
                double[] colWidths = new double[] {1.54, 1.06};
                Table T = new Table();
                TableProperties tableProperp = GenerateTableProps(2.6);
                TableGrid TG = GenerateTableGrid(colWidths);
                T.Append(tableProperp);
                T.Append(TG);

                // The header uses the same widths as the grid so that its cells line up with the
                // value rows.
                TableRow Header2 = GenerateTableRow(new string[] { "NISTR", "Percent of Realizations" }, colWidths, null, null, null);
                T.Append(Header2);

                // Declared as Double so that the int count divided by it is floating-point
                // division; integer division would give 0 for any count below the total.
                Double NumRuns = OneAnalysis.NumRealizations;

                foreach (string ONISTRKey in longleads.Keys) {
                    // "#0%" multiplies by 100 and rounds to a whole percent, e.g. 30 of 200
                    // realizations gives 0.15 and prints as 15%.
                    TableRow ValueRow1 = GenerateTableRow(new string[] {ONISTRKey, (longleads[ONISTRKey]/NumRuns).ToString("#0%")}, 
                        colWidths, null, null, null);
                    T.Append(ValueRow1);
                }

                return T;
            }
            else {
                // With no long-lead items a bold paragraph takes the table's place, which is why
                // the return type is OpenXmlElement rather than Table.
                return OpenXMLUtils.GenerateParagraph(20, "No Long Lead Items", null, new OpenXmlElement[]{new Bold()});
            }
        }

        /// <summary>
        /// GetDeaths selects deaths (true) or injuries (false) for the heading, the view and the
        /// line chart, and sets the ViewType used later for the bar chart and interpolation.
        /// </summary>
        internal List<OpenXmlElement> GenerateCasualtySections(clsResultAnalysis OneAnalysis, Boolean GetDeaths){
            List<OpenXmlElement> toRet = new List<OpenXmlElement>();
            clsResultAnalysisView InjDeathView;
            Globals.ResultViewTypes ViewType;
            if (GetDeaths) {
                toRet.Add(OpenXMLUtils.GenerateParagraph(20, OneAnalysis.RunName + " - Casualties", null, new OpenXmlElement[]{new Bold()}));
                InjDeathView = OneAnalysis.ReturnDeathView(null, null, null);
                ViewType = Globals.ResultViewTypes.Deaths;
            }
            else {
                toRet.Add(OpenXMLUtils.GenerateParagraph(20, OneAnalysis.RunName + " - Injuries", null, new OpenXmlElement[]{new Bold()}));
                InjDeathView = OneAnalysis.ReturnInjuryView(null, null, null);
                ViewType = Globals.ResultViewTypes.Injuries;
            }
            toRet.Add(OpenXMLUtils.GenerateBlankLine(20));
            // These are the same histogram settings as the downtime section; the cumulative curve
            // read at 0.5 and 0.9 gives the median and the 90th percentile.
            clsResultAnalysisViewHistogram InjDeathHist = InjDeathView.GetHistogram(400, false, 1).ReturnPercentages().ReturnCumulative();
            Double MedianLoss = InjDeathHist.GetCurveAmountValue(0.5);
            // "0.00" prints two decimals without grouping, e.g. 1234.5 prints as 1234.50.
            toRet.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Median Loss:", 3, MedianLoss.ToString("0.00")));
            Double PCT90Loss = InjDeathHist.GetCurveAmountValue(0.9);
            toRet.Add(OpenXMLUtils.GenerateValuePairStrings(20, "90th Percentile", 3, PCT90Loss.ToString("0.00")));
            Double MeanLoss = InjDeathView.MainArray.Average();
            toRet.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Mean Loss:", 3, MeanLoss.ToString("0.00")));
            toRet.Add(OpenXMLUtils.GenerateBlankLine(20));
            // A median of exactly zero skips both charts and the fragility table, leaving only the
            // heading, the three figures and the page break.
            if (MedianLoss != 0.0) {
                NChartControl LineChartImage = new NChartControl();
                if (GetDeaths) {
                    ResultForm.DrawDeathMain(LineChartImage, OneAnalysis.RunNum);
                }
                else {
                    ResultForm.DrawInjuryMain(LineChartImage, OneAnalysis.RunNum);
                }
                MemoryStream FeedbackStr = new MemoryStream();
                LineChartImage.ImageExporter.SaveToStream(FeedbackStr, new NSize(ImagePixelWidth, ImagePixelHeight), new NResolution(75.0f, 75.0f), new NJpegImageFormat());
                // Export leaves the stream at its end, so it is rewound before embedding; it is
                // disposed only after InsertImageParagraph has returned.
                FeedbackStr.Position = 0;
                Paragraph P11 = OpenXMLUtils.InsertImageParagraph(FullWordFile, FeedbackStr, "CasualtyImage1", ImageInchWidth, ImageInchHeight);
                toRet.Add(P11);
                FeedbackStr.Dispose();
                LineChartImage.Dispose();

                NChartControl BarChartImage = new NChartControl();
                // The median is passed in so the bar chart describes the same point as the table
                // built below.
                ResultForm.DrawPGBarsNew(BarChartImage, ViewType, OneAnalysis.RunNum, MedianLoss);
                FeedbackStr = new MemoryStream();
                BarChartImage.ImageExporter.SaveToStream(FeedbackStr, new NSize(ImagePixelWidth, ImagePixelHeight), new NResolution(75.0f, 75.0f), new NJpegImageFormat());
                FeedbackStr.Position = 0;
                Paragraph P12 = OpenXMLUtils.InsertImageParagraph(FullWordFile, FeedbackStr, "CasualtyImage2", ImageInchWidth, ImageInchHeight);
                toRet.Add(P12);
                FeedbackStr.Dispose();
                BarChartImage.Dispose();

                toRet.Add(OpenXMLUtils.GenerateBlankLine(20));
                // Interpolates a realization at the median loss for this view type; its PGList and
                // Total feed CreateCasualtyTable.
                clsRealizationWithPGInfo MedianResult = OneAnalysis.GetInterpolatedValues(ViewType, MedianLoss);
                toRet.Add(OpenXMLUtils.GenerateParagraph(20, "Median Loss By Fragility"));

                Table CasTable = CreateCasualtyTable(MedianResult);
                toRet.Add(CasTable);
            }
            toRet.Add(OpenXMLUtils.GeneratePageBreak());
            return toRet;
        }

        /// <summary>
        /// After the header, the table gets one row per PGList key, in the dictionary's enumeration
        /// order.
        /// </summary>
        internal Table CreateCasualtyTable(clsRealizationWithPGInfo InterpolatedRealization) {
            Table T = new Table();
            TableProperties tableProperp = GenerateCasualtyTableProperties();
            TableGrid TG = GenerateCasualtyTableGrid();
            T.Append(tableProperp);
            T.Append(TG);

            TableRow Header1 = GenerateCasualtyTableHeaderRow();
            T.Append(Header1);
            
            foreach (string FragKey in InterpolatedRealization.PGList.Keys) {
                clsFragilityCurve OneFrag = ResultForm.CurrentResults.AllUniqueFragilities.GetCurveByID(FragKey);
                String curveName, curveID;
                // A key found among the unique fragilities shows its ID and curve name; otherwise
                // the key itself is the name and the ID is blank.
                if (OneFrag != null) {
                    curveID = FragKey;
                    curveName = OneFrag.Name;
                }
                else {
                    curveID = "";
                    curveName = FragKey;
                }
                double curTotal = InterpolatedRealization.PGList[FragKey];
                // This is each entry's portion of the interpolated total; when both are zero, 0/0
                // gives NaN, which is printed as 0.
                double Percent = curTotal/InterpolatedRealization.Total;
                if (Double.IsNaN(Percent)) {Percent = 0.0;}
                T.Append(GenerateCasualtyTableRow(curveID, curveName, curTotal, Percent));
            }
            return T;
        }

        internal TableProperties GenerateCasualtyTableProperties() {
            TableProperties tableProp = new TableProperties();
            // 9468 dxa equals 1350+5508+1620+990, the grid columns below; no fixed layout is set
            // here, unlike the downtime table.
            TableWidth tableWidth = new TableWidth() { Width = "9468", Type = TableWidthUnitValues.Dxa };
            TableLook tableLook2 = new TableLook() { Val = "04A0" };
            tableProp.Append(tableWidth);
            tableProp.Append(tableLook2);
            return tableProp;
        }

        internal TableGrid GenerateCasualtyTableGrid() {
            TableGrid TG = new TableGrid();
            // There are four columns, one for each of the four values passed to
            // GenerateCasualtyTableRow: ID, name, value and portion.
            GridColumn gridColumn1 = new GridColumn() { Width = "1350" };
            GridColumn gridColumn2 = new GridColumn() { Width = "5508" };
            GridColumn gridColumn3 = new GridColumn() { Width = "1620" };
            GridColumn gridColumn4 = new GridColumn() { Width = "990" };
            TG.Append(gridColumn1);
            TG.Append(gridColumn2);
            TG.Append(gridColumn3);
            TG.Append(gridColumn4);
            return TG;
        }
    }
}

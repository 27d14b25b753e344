/*
 * Formats structural analysis demands and residual drift results as Word table content.
 * GetStructAnalDirTableRow turns one location of a demand array into a row with a location label,
 * the group name and one value per earthquake. It uses the same width array as the header row.
 * GetAllResidualDriftSections writes the building's residual drift median and dispersion, then
 * adds a caption and a table from GetResidualDriftSet for each analysis run. GetResidualDriftSet
 * spreads the page width evenly over the earthquake columns and lists entries from the highest
 * index down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PactNet.BuildingProject;
using PactNet.Fragilities;
using PactNet.Results;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Vml;

using DalvoVel;
using OMath = DocumentFormat.OpenXml.Math;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        /// <summary>
        /// FloorNum selects the location label and is also the second index passed to GetValue.
        /// AllColumnWidths needs at least EDPArray.NumEQs + 2 entries.
        /// </summary>
        internal TableRow GetStructAnalDirTableRow(clsEDPArray EDPArray, int FloorNum, int[] AllColumnWidths)
        {
            TableRow ReturnRow = new TableRow();

            // first column - location
            string LocationText;
            // The label depends on the dimension of the demand type. For per-level values the last
            // entry is written as the span to the roof: with NumEntries 4, FloorNum 3 gives "4-R"
            // and FloorNum 1 gives "2-3".
            if (EDPArray.EDPType.Dimension == clsEDPType.DimensionType.NumLevels)
            {
                if (FloorNum == EDPArray.NumEntries - 1)
                {
                    LocationText = (FloorNum + 1).ToString() + "-R";
                }
                else
                {
                    LocationText = (FloorNum + 1).ToString() + "-" + (FloorNum + 2).ToString();
                }
            }
            else if (EDPArray.EDPType.Dimension == clsEDPType.DimensionType.NumLevelsPlusOne)
            {
                // For values that include the roof, the last entry is "Roof" and the others are
                // "Floor n": with NumEntries 4, FloorNum 3 gives "Roof" and FloorNum 0 gives
                // "Floor 1".
                if (FloorNum == EDPArray.NumEntries - 1)
                {
                    LocationText = "Roof";
                }
                else
                {
                    LocationText = "Floor " + (FloorNum + 1).ToString();
                }
            }
            else if (EDPArray.EDPType.Dimension == clsEDPType.DimensionType.SingleValue)
            {
                // A single building-wide value has no floor label, so here FloorNum only matters
                // for the value lookup.
                LocationText = "Building";
            }
            else
            {
                // Any other dimension type stops building the row with an ArgumentException, so no
                // partial row is returned.
                throw new ArgumentException("EDPType Dimension type not recognized");
            }

            // Only the location cell gets KeepNext, matching the header row built by
            // GetStructAnalDirTableHeaderRow.
            TableCell Cell1 = new TableCell(
                new TableCellProperties(new TableCellWidth() { Width = AllColumnWidths[0].ToString(), Type = TableWidthUnitValues.Dxa },
                                        new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(new ParagraphProperties(new KeepNext(),
                                                      new Justification() { Val = JustificationValues.Left },
                                                      new ParagraphMarkRunProperties(new FontSize() { Val = "16" },
                                                                                     new FontSizeComplexScript() { Val = "16" })),
                              new Run(new RunProperties(new FontSize() { Val = "16" },
                                                        new FontSizeComplexScript() { Val = "16" }),
                                      new Text(LocationText))));
                        
            ReturnRow.Append(Cell1);

            // second column - description
            TableCell Cell2 = new TableCell(
                new TableCellProperties(new TableCellWidth() { Width = AllColumnWidths[1].ToString(), Type = TableWidthUnitValues.Dxa },
                                        new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(new ParagraphProperties(new Justification() { Val = JustificationValues.Left },
                                                      new ParagraphMarkRunProperties(new FontSize() { Val = "16" },
                                                                                     new FontSizeComplexScript() { Val = "16" })),
                              new Run(new RunProperties(new FontSize() { Val = "16" },
                                                        new FontSizeComplexScript() { Val = "16" }),
                                      new Text(EDPArray.EDPGroupName))));

            ReturnRow.Append(Cell2);

            // demand columns
            for (int EQNum = 0; EQNum < EDPArray.NumEQs; EQNum++)
            {
                // Width index EQNum + 2 skips the location and description columns. The value is
                // written with its default ToString, without rounding or units.
                TableCell Cell = new TableCell(
                    new TableCellProperties(new TableCellWidth() { Width = AllColumnWidths[EQNum + 2].ToString(), Type = TableWidthUnitValues.Dxa },
                                            new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                    new Paragraph(new ParagraphProperties(new Justification() { Val = JustificationValues.Left },
                                                          new ParagraphMarkRunProperties(new FontSize() { Val = "16" },
                                                                                         new FontSizeComplexScript() { Val = "16" })),

                                  new Run(new RunProperties(new FontSize() { Val = "16" },
                                                            new FontSizeComplexScript() { Val = "16" }),                                          
                                                            new Text(EDPArray.GetValue(EQNum, FloorNum).Value.ToString()))));
                ReturnRow.Append(Cell);
            }

            return ReturnRow;
        }

        /// <summary>
        /// Returns the median and dispersion lines and a blank line, then a caption, a table and a
        /// blank line for each run. N runs therefore give 3 + 3N elements.
        /// </summary>
        internal List<OpenXmlElement> GetAllResidualDriftSections()
        {
            List<OpenXmlElement> AllSections = new List<OpenXmlElement>();
            AllSections.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Residual Drift Median:", 1, CurrentProject.Building.ResidualDriftMedian.ToString()));
            AllSections.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Residual Drift Dispersion:", 1, CurrentProject.Building.ResidualDriftDisp.ToString()));
            AllSections.Add(OpenXMLUtils.GenerateBlankLine(20));

            clsRuns AllAnalyses = CurrentProject.AllRuns;
            string IntOrScen;
            // The caption word follows the project type: scenario projects read "Scenario 1",
            // "Scenario 2" and so on, and others read "Intensity 1" and so on.
            if (CurrentProject.IsScenario)
            {
                IntOrScen = "Scenario";
            }
            else
            {
                IntOrScen = "Intensity";
            }
            for (int RunOn = 0; RunOn < AllAnalyses.NumRuns; RunOn++)
            {
                AllSections.Add(OpenXMLUtils.GenerateParagraph(20, IntOrScen + " " + (RunOn + 1).ToString()));
                AllSections.Add(GetResidualDriftSet(AllAnalyses.AllRuns[RunOn]));
                AllSections.Add(OpenXMLUtils.GenerateBlankLine(20));
            }
            return AllSections;
        }

        /// <summary>
        /// Builds one table for a run, appending properties, grid and header row before the data
        /// rows, in that order.
        /// </summary>
        internal Table GetResidualDriftSet(clsRun OneAnalysis)
        {
            // total width across the page
            int WidthToFill = 9575;

            // evenly distribute columns
            int[] ColumnWidths = new int[OneAnalysis.NumEQs];
            for (int i = 0; i < OneAnalysis.NumEQs; i++)
            {
                // Integer division spreads the 9575 dxa evenly and drops the remainder: three
                // earthquakes get 3191 each, totalling 9573. With zero earthquakes the array is
                // empty, and the loop and its division never run.
                ColumnWidths[i] = WidthToFill / OneAnalysis.NumEQs;
            }

            Table Table1 = new Table();
            Table1.Append(GenerateResidualDriftTableProperties());
            Table1.Append(GetResidualDriftTableGrid(ColumnWidths));
            Table1.Append(GetResidualDriftTableHeaderRow(OneAnalysis.NumEQs, ColumnWidths));

            // list floors in reverse order
            clsEDPArray Drifts = OneAnalysis.ResidualDriftEDPs;
            // Counting down from NumEntries - 1 to 0 puts the highest entry in the first data row.
            for (int FloorOn = Drifts.NumEntries - 1; FloorOn >= 0; FloorOn--)
            {
                Table1.Append(GetResidualDriftTableRow(Drifts, FloorOn, ColumnWidths));
            }

            return Table1;
        }
    }
}

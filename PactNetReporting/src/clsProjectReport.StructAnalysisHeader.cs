/*
 * Creates the header row for the structural analysis results table. The row has a Level column, a
 * Param column and one column per earthquake, labelled EQ1 to EQn. Column widths come from the
 * caller's array in the same order, so the header lines up with rows that use the same array. All
 * captions are 8 pt, set for both regular and complex-script text.
 */
using System;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using NRChart = Nevron.Chart;
using NRChartEx = Nevron.Chart.WinForm;
using NRCommon = Nevron.Chart;

using System.Drawing;
using System.Windows.Forms;


using PactNet;
using PactNet.Reporting;



namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        #region Results

        /// <summary>
        /// AllColumnWidths must hold at least NumEQs + 2 widths in dxa: index 0 for Level, 1 for
        /// Param and i + 2 for earthquake i. With NumEQs = 3, indexes 0 to 4 are read, and a
        /// shorter array throws IndexOutOfRangeException. A NumEQs of 0 yields only the two fixed
        /// columns.
        /// </summary>
        internal TableRow GetStructAnalDirTableHeaderRow(int NumEQs, int[] AllColumnWidths)
        {
            TableRow NewRow = new TableRow();

            // Level Cell
            TableCell TempCell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = AllColumnWidths[0].ToString(), Type = TableWidthUnitValues.Dxa }, new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                                                    new Paragraph(new ParagraphProperties(new KeepNext(), new Justification() { Val = JustificationValues.Left },
                                                                                        new ParagraphMarkRunProperties(new FontSize() { Val = "16" }, new FontSizeComplexScript() { Val = "16" })),
                                                        new Run(new RunProperties(new FontSize() { Val = "16" }, new FontSizeComplexScript() { Val = "16" }),
                                                                new Text("Level"))));
            
            // Only the Level cell's paragraph has KeepNext, so Word keeps the header paragraph
            // with what follows.
            NewRow.Append(TempCell);

            // Param Cell
            TempCell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = AllColumnWidths[1].ToString(), Type = TableWidthUnitValues.Dxa }, new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                                                    new Paragraph(new ParagraphProperties(new Justification() { Val = JustificationValues.Left },
                                                                                        new ParagraphMarkRunProperties(new FontSize() { Val = "16" }, new FontSizeComplexScript() { Val = "16" })),
                                                        new Run(new RunProperties(new FontSize() { Val = "16" }, new FontSizeComplexScript() { Val = "16" }),
                                                                new Text("Param"))));

            NewRow.Append(TempCell);

            for (int i = 0; i < NumEQs; i++)
            {
                // Labels are one-based: loop index 0 is captioned "EQ1" and uses width index 2.
                TempCell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = AllColumnWidths[i + 2].ToString(), Type = TableWidthUnitValues.Dxa }, new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                                                        new Paragraph(new ParagraphProperties(new Justification() { Val = JustificationValues.Left },
                                                                                        new ParagraphMarkRunProperties(new FontSize() { Val = "16" }, new FontSizeComplexScript() { Val = "16" })),
                                                            new Run(new RunProperties(new FontSize() { Val = "16" }, new FontSizeComplexScript() { Val = "16" }),
                                                                    new Text("EQ" + (i + 1)))));

                NewRow.Append(TempCell);
            }

            return NewRow;
        }

        #endregion
    }
}

/*
 * Turns one performance group into an eight-cell Word table row. It shows the fragility ID, the
 * fragility curve name, a Y/N correlation flag, the population model name, a Std/Mod marker for
 * the EDP group, and the quantity and its uncertainty. Each cell is one nested constructor
 * expression holding 9-point left-justified text. The row is marked so Word keeps it whole on one
 * page. The column widths add up to 9468 dxa, the width of the floor/direction header cell, so
 * header and data rows align.
 */
using System;
using System.Linq;
using PactNet.BuildingProject;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        /// <summary>
        /// PerfGroup, its FragilityCurve and that curve's EDPType are all dereferenced, so a null
        /// in any of them throws NullReferenceException before a row is returned.
        /// </summary>
        internal TableRow GeneratePGTableRow(clsPerformanceGroup PerfGroup)
        {
            TableRow tr = new TableRow();
            {
                // CantSplit stops Word from breaking this row across a page boundary, so one
                // group's line never straddles two pages.
                TableRowProperties trp = new TableRowProperties(new CantSplit());
                tr.Append(trp);
            }

            // The SDK's child-element constructors place TableCellProperties before the paragraph,
            // the order a table cell's schema expects. Font size "18" is in half-points, giving 9
            // pt.
            TableCell tc1 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth() { Width = "1278", Type = TableWidthUnitValues.Dxa },
                    new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(
                    new ParagraphProperties(
                        new Justification() { Val = JustificationValues.Left },
                        new ParagraphMarkRunProperties(
                            new FontSize() { Val = "18" })),
                    new Run(
                        new RunProperties(
                            new FontSize() { Val = "18" }),
                        new Text(PerfGroup.FragilityID))));

            tr.Append(tc1);

            TableCell tc2 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth() { Width = "3510", Type = TableWidthUnitValues.Dxa },
                    new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(
                    new ParagraphProperties(
                        new Justification() { Val = JustificationValues.Left },
                        new ParagraphMarkRunProperties(
                            new FontSize() { Val = "18" })),
                    new Run(
                        new RunProperties(
                            new FontSize() { Val = "18" }),
                        new Text(PerfGroup.FragilityCurve.Name))));

            tr.Append(tc2);

            TableCell tc3 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth() { Width = "630", Type = TableWidthUnitValues.Dxa },
                    new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(
                    new ParagraphProperties(
                        new Justification() { Val = JustificationValues.Left },
                        new ParagraphMarkRunProperties(
                            new FontSize() { Val = "18" })),
                    new Run(
                        new RunProperties(
                            new FontSize() { Val = "18" }),
                        (PerfGroup.CorrelationBool ? new Text("Y") : new Text("N")))));

            tr.Append(tc3);

            TableCell tc4 = new TableCell(
                new TableCellProperties(
                        new TableCellWidth() { Width = "1350", Type = TableWidthUnitValues.Dxa },
                        new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(
                            new ParagraphProperties(
                            new Justification() { Val = JustificationValues.Left },
                            new ParagraphMarkRunProperties(
                                new FontSize() { Val = "18" })),
                            new Run(
                                new RunProperties(
                                    new FontSize() { Val = "18" }),
                                new Text(PerfGroup.PopulationModelName))));

            tr.Append(tc4);
            TableCell tc5 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth() { Width = "720", Type = TableWidthUnitValues.Dxa },
                    new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(
                            new ParagraphProperties(
                                new Justification() { Val = JustificationValues.Left },
                                new ParagraphMarkRunProperties(
                                    new FontSize() { Val = "18" })),
                            new Run(
                                new RunProperties(
                                    new FontSize() { Val = "18" }),
                                (PerfGroup.EDPGroupName == PerfGroup.FragilityCurve.EDPType.TypeName ? new Text("Std") : new Text("Mod")))));

            tr.Append(tc5);

            TableCell tc6 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth() { Width = "720", Type = TableWidthUnitValues.Dxa },
                    new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                new Paragraph(
                            new ParagraphProperties(
                                new Justification() { Val = JustificationValues.Left },
                                new ParagraphMarkRunProperties(
                                    new FontSize() { Val = "18" }, new FontSizeComplexScript() { Val = "18" })),
                            new Run(
                                new RunProperties(
                                    new FontSize() { Val = "18" }, new FontSizeComplexScript() { Val = "18" }))));

            tr.Append(tc6);

            TableCell tc7 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth() { Width = "630", Type = TableWidthUnitValues.Dxa }),
                new Paragraph(
                            new ParagraphProperties(
                                new Justification() { Val = JustificationValues.Left },
                                new ParagraphMarkRunProperties(
                                    new FontSize() { Val = "18" })),
                            new Run(
                                new RunProperties(
                                    new FontSize() { Val = "18" }),
                                new Text(PerfGroup.Quantity.ToString()))));

            tr.Append(tc7);

            TableCell tc8 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth() { Width = "630", Type = TableWidthUnitValues.Dxa }),
                new Paragraph(
                            new ParagraphProperties(
                                new Justification() { Val = JustificationValues.Left },
                                new ParagraphMarkRunProperties(
                                    new FontSize() { Val = "18" })),
                            new Run(
                                new RunProperties(
                                    new FontSize() { Val = "18" }),
                                new Text(PerfGroup.QuantityUncertainty.ToString()))));

            // Cells are appended in display order, which must match the eight columns that
            // GeneratePGTableFloorDirHeaderRow spans.
            tr.Append(tc8);

            return tr;

        } // end method
    }
}

/*
 * Builds the first header row of the collapse-consequence table, which GenerateCollapseConseqTable
 * appends ahead of the second header row and the per-mode rows. The row has three cells laid over
 * the five-column grid from GenerateCollapseConseqTableGrid: an empty label cell over column one,
 * "Fatality Rate" spanning columns two and three, and "Injury Rate" spanning columns four and
 * five. Each cell's stated width is the sum of the grid columns it covers, so if the grid changes
 * these widths and spans must change with it.
 */
namespace PactNet.Reporting
{
    using System;
    using System.Drawing;
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Bibliography;
    using DocumentFormat.OpenXml.ExtendedProperties;
    using DocumentFormat.OpenXml.Office.CoverPageProps;
    using DocumentFormat.OpenXml.Office2013.Theme;
    using DocumentFormat.OpenXml.Office2010.PowerPoint;
    using DocumentFormat.OpenXml.Presentation;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Spreadsheet;
    using DocumentFormat.OpenXml.Validation;
    using DocumentFormat.OpenXml.CustomProperties;
    using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
    using A = DocumentFormat.OpenXml.Drawing;
    using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
    using W = DocumentFormat.OpenXml.Wordprocessing;
    using Nevron.Chart.WinForm;
    using Nevron.Chart;

    public partial class clsProjectReport
    {
        #region Fragility & Consequence Tables1 - Private Methods

        /// <summary>
        /// Returns a new, unattached row on each call, so the caller owns it and must append it to
        /// a table whose grid has five columns.
        /// </summary>
        internal W.TableRow GenerateCollapseConseqTableRow1()
        {
            W.TableRow tableRow112 = new W.TableRow();

            W.TableCell tableCell136 = new W.TableCell();
            W.TableCellProperties tableCellProperties176 = new W.TableCellProperties();
            // 1915 dxa (twentieths of a point) matches the first grid column exactly, so this cell
            // covers one column with no span.
            W.TableCellWidth tableCellWidth90 = new W.TableCellWidth() { Width = "1915", Type = W.TableWidthUnitValues.Dxa };
            // A Clear pattern with an auto fill leaves the cell without a background colour; every
            // cell in this row and the mode rows uses the same shading.
            W.Shading shading92 = new W.Shading() { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tableCellProperties176.Append(tableCellWidth90);
            tableCellProperties176.Append(shading92);

            // The label cell gets a paragraph with no run because a table cell must hold at least
            // one paragraph, even when it shows no text.
            W.Paragraph paragraph136 = new W.Paragraph();
            W.ParagraphProperties paragraphProperties136 = new W.ParagraphProperties();
            W.Justification justification136 = new W.Justification() { Val = W.JustificationValues.Left };
            paragraphProperties136.Append(justification136);
            paragraph136.Append(paragraphProperties136);

            // Cell properties go in before the paragraph because the schema requires tcPr to be
            // the first child of a cell.
            tableCell136.Append(tableCellProperties176);
            tableCell136.Append(paragraph136);

            W.TableCell tableCell137 = new W.TableCell();
            W.TableCellProperties tableCellProperties177 = new W.TableCellProperties();
            // 3830 = 1915 + 1915, the widths of grid columns two and three, which the gridSpan of
            // 2 below merges into one cell.
            W.TableCellWidth tableCellWidth91 = new W.TableCellWidth() { Width = "3830", Type = W.TableWidthUnitValues.Dxa };
            W.GridSpan gridSpan91 = new W.GridSpan() { Val = 2 };
            W.Shading shading93 = new W.Shading() { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tableCellProperties177.Append(tableCellWidth91);
            tableCellProperties177.Append(gridSpan91);
            tableCellProperties177.Append(shading93);

            W.Paragraph paragraph137 = new W.Paragraph();
            W.ParagraphProperties paragraphProperties137 = new W.ParagraphProperties();
            W.Justification justification137 = new W.Justification() { Val = W.JustificationValues.Center };
            paragraphProperties137.Append(justification137);

            W.Run run137 = new W.Run();
            W.RunProperties runProperties137 = new W.RunProperties();
            // Font size is given in half-points, so "20" is 10 pt; the complex-script size is set
            // to the same value so the text is 10 pt in any script.
            W.FontSize fontSize137 = new W.FontSize() { Val = "20" };
            W.FontSizeComplexScript fontSizeComplexScript137 = new W.FontSizeComplexScript() { Val = "20" };
            runProperties137.Append(fontSize137);
            runProperties137.Append(fontSizeComplexScript137);
            run137.Append(runProperties137);
            W.Text text137 = new W.Text();
            text137.Text = "Fatality Rate";
            run137.Append(text137);

            paragraph137.Append(paragraphProperties137);
            paragraph137.Append(run137);

            tableCell137.Append(tableCellProperties177);
            tableCell137.Append(paragraph137);

            W.TableCell tableCell138 = new W.TableCell();
            W.TableCellProperties tableCellProperties178 = new W.TableCellProperties();
            // 3831 = 1915 + 1916, because the fifth grid column is one dxa wider than the others.
            W.TableCellWidth tableCellWidth92 = new W.TableCellWidth() { Width = "3831", Type = W.TableWidthUnitValues.Dxa };
            W.GridSpan gridSpan92 = new W.GridSpan() { Val = 2 };
            W.Shading shading94 = new W.Shading() { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tableCellProperties178.Append(tableCellWidth92);
            tableCellProperties178.Append(gridSpan92);
            tableCellProperties178.Append(shading94);

            W.Paragraph paragraph138 = new W.Paragraph();
            W.ParagraphProperties paragraphProperties138 = new W.ParagraphProperties();
            W.Justification justification138 = new W.Justification() { Val = W.JustificationValues.Center };
            paragraphProperties138.Append(justification138);

            W.Run run138 = new W.Run();
            W.RunProperties runProperties138 = new W.RunProperties();
            W.FontSize fontSize138 = new W.FontSize() { Val = "20" };
            W.FontSizeComplexScript fontSizeComplexScript138 = new W.FontSizeComplexScript() { Val = "20" };
            runProperties138.Append(fontSize138);
            runProperties138.Append(fontSizeComplexScript138);
            run138.Append(runProperties138);
            W.Text text138 = new W.Text();
            text138.Text = "Injury Rate";
            run138.Append(text138);

            paragraph138.Append(paragraphProperties138);
            paragraph138.Append(run138);

            tableCell138.Append(tableCellProperties178);
            tableCell138.Append(paragraph138);

            // Cells are appended left to right, and their widths add up to 1915 + 3830 + 3831 =
            // 9576, the full grid width.
            tableRow112.Append(tableCell136);
            tableRow112.Append(tableCell137);
            tableRow112.Append(tableCell138);

            return tableRow112;

        }
        #endregion

    }
}

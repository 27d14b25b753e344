/*
 * Builds the header row of a three-column Word table whose captions are Hour, Weekdays and
 * Weekends, using Open XML wordprocessing elements. Each cell is built the same way. Cell
 * properties carry a fixed width and clear shading, and are followed by one centred paragraph that
 * holds a single run with the caption. Nothing is shared between calls. Every call returns a new
 * TableRow with no parent, so it can be appended to a table without first being detached from
 * another element.
 */
using System;
using System.Linq;
using System.Drawing;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using WD = DocumentFormat.OpenXml.Wordprocessing;

namespace PactNet.Reporting
{
    /// <summary>
    /// Object which creates and handles the Word document automatically it is based on the CERBM calculation package.
    /// </summary>
    public partial class clsProjectReport
    {
        /// <summary>
        /// Returns a row with three cells in fixed order: Hour, Weekdays, Weekends. The widths are
        /// 1818, 1620 and 1530 dxa, where a dxa is a twentieth of a point. The row therefore spans
        /// 4968 dxa, which is 248.4 pt or about 3.45 inches.
        /// </summary>
        internal WD.TableRow GeneratePopModelTable2HeaderRow()
        {
            WD.TableRow tableRow = new WD.TableRow();

            WD.TableCell tableCell = new WD.TableCell();

            WD.TableCellProperties tableCellProperties1 = new WD.TableCellProperties();
            WD.TableCellWidth tableCellWidth1 = new WD.TableCellWidth() { Width = "1818", Type = WD.TableWidthUnitValues.Dxa };
            // Clear shading with auto colour and auto fill gives the cell no background colour of
            // its own.
            WD.Shading shading1 = new WD.Shading() { Val = WD.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties1.Append(tableCellWidth1);
            tableCellProperties1.Append(shading1);

            WD.Paragraph paragraph1 = new WD.Paragraph();

            WD.ParagraphProperties paragraphProperties1 = new WD.ParagraphProperties();
            WD.Justification justification1 = new WD.Justification() { Val = WD.JustificationValues.Center };

            // The font size is set on the paragraph mark as well as on the run, so the mark
            // matches the text instead of using the default size. Open XML font sizes are in
            // half-points, so "20" means 10 pt.
            WD.ParagraphMarkRunProperties paragraphMarkRunProperties1 = new WD.ParagraphMarkRunProperties();
            WD.FontSize fontSize1 = new WD.FontSize() { Val = "20" };

            paragraphMarkRunProperties1.Append(fontSize1);

            paragraphProperties1.Append(justification1);
            paragraphProperties1.Append(paragraphMarkRunProperties1);

            WD.Run run1 = new WD.Run();

            WD.RunProperties runProperties1 = new WD.RunProperties();
            WD.FontSize fontSize2 = new WD.FontSize() { Val = "20" };

            runProperties1.Append(fontSize2);
            WD.Text text1 = new WD.Text();
            text1.Text = "Hour";

            run1.Append(runProperties1);
            run1.Append(text1);

            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run1);

            // Cell properties must come before the paragraph inside a cell, and a cell needs at
            // least one paragraph to be valid Word markup.
            tableCell.Append(tableCellProperties1);
            tableCell.Append(paragraph1);

            WD.TableCell tableCell2 = new WD.TableCell();

            WD.TableCellProperties tableCellProperties2 = new WD.TableCellProperties();
            // The second column has the same structure as the first, with a narrower width and the
            // Weekdays caption.
            WD.TableCellWidth tableCellWidth2 = new WD.TableCellWidth() { Width = "1620", Type = WD.TableWidthUnitValues.Dxa };
            WD.Shading shading2 = new WD.Shading() { Val = WD.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties2.Append(tableCellWidth2);
            tableCellProperties2.Append(shading2);

            WD.Paragraph paragraph2 = new WD.Paragraph();

            WD.ParagraphProperties paragraphProperties2 = new WD.ParagraphProperties();
            WD.Justification justification2 = new WD.Justification() { Val = WD.JustificationValues.Center };

            WD.ParagraphMarkRunProperties paragraphMarkRunProperties2 = new WD.ParagraphMarkRunProperties();
            WD.FontSize fontSize3 = new WD.FontSize() { Val = "20" };

            paragraphMarkRunProperties2.Append(fontSize3);

            paragraphProperties2.Append(justification2);
            paragraphProperties2.Append(paragraphMarkRunProperties2);

            WD.Run run2 = new WD.Run();

            WD.RunProperties runProperties2 = new WD.RunProperties();
            WD.FontSize fontSize4 = new WD.FontSize() { Val = "20" };

            runProperties2.Append(fontSize4);
            WD.Text text2 = new WD.Text();
            text2.Text = "Weekdays";

            run2.Append(runProperties2);
            run2.Append(text2);

            paragraph2.Append(paragraphProperties2);
            paragraph2.Append(run2);

            tableCell2.Append(tableCellProperties2);
            tableCell2.Append(paragraph2);

            WD.TableCell tableCell3 = new WD.TableCell();

            WD.TableCellProperties tableCellProperties3 = new WD.TableCellProperties();
            // The third column, for Weekends, is the narrowest of the three.
            WD.TableCellWidth tableCellWidth3 = new WD.TableCellWidth() { Width = "1530", Type = WD.TableWidthUnitValues.Dxa };
            WD.Shading shading3 = new WD.Shading() { Val = WD.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties3.Append(tableCellWidth3);
            tableCellProperties3.Append(shading3);

            WD.Paragraph paragraph3 = new WD.Paragraph();

            WD.ParagraphProperties paragraphProperties3 = new WD.ParagraphProperties();
            WD.Justification justification3 = new WD.Justification() { Val = WD.JustificationValues.Center };

            WD.ParagraphMarkRunProperties paragraphMarkRunProperties3 = new WD.ParagraphMarkRunProperties();
            WD.FontSize fontSize5 = new WD.FontSize() { Val = "20" };

            paragraphMarkRunProperties3.Append(fontSize5);

            paragraphProperties3.Append(justification3);
            paragraphProperties3.Append(paragraphMarkRunProperties3);

            WD.Run run3 = new WD.Run();

            WD.RunProperties runProperties3 = new WD.RunProperties();
            WD.FontSize fontSize6 = new WD.FontSize() { Val = "20" };

            runProperties3.Append(fontSize6);
            WD.Text text3 = new WD.Text();
            text3.Text = "Weekends";

            run3.Append(runProperties3);
            run3.Append(text3);

            paragraph3.Append(paragraphProperties3);
            paragraph3.Append(run3);

            tableCell3.Append(tableCellProperties3);
            tableCell3.Append(paragraph3);

            // Cells are appended in display order. Reordering these calls reorders the columns,
            // and each width moves with its cell.
            tableRow.Append(tableCell);
            tableRow.Append(tableCell2);
            tableRow.Append(tableCell3);

            return tableRow;
        }
    }
}

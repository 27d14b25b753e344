/*
 * Builds one Word table header row with three bold, left-aligned cells labelled "Month",
 * "Weekdays" and "Weekends", using the Open XML SDK. Each cell gets a fixed width, no background
 * shading, and a single paragraph with one run. The row is returned detached, so the caller has to
 * append it to a table. Every call creates new elements, so each returned row is a separate tree
 * that can be placed in its own table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

#region OpenXML
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
#endregion OpenXML

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
            /// <summary>
            /// Each cell is built the same way: cell properties first, then a paragraph whose
            /// properties and run both set bold at size 20. Only the label text and the width
            /// differ between the three cells.
            /// </summary>
            internal TableRow GeneratePopModelTable1HeaderRow()
        {
            // Row 6
            TableRow tableRow6 = new TableRow();

            // Cell 14
            TableCell tableCell14 = new TableCell();

            // Cell 14
            TableCellProperties tableCellProperties14 = new TableCellProperties();
            // Dxa widths are in twentieths of a point, where 1440 equals one inch, so 1728 gives
            // this column 1.2 inches.
            TableCellWidth tableCellWidth29 = new TableCellWidth() { Width = "1728", Type = TableWidthUnitValues.Dxa };
            // A Clear pattern with Fill "auto" paints no background colour, so the cell stays
            // unshaded.
            Shading shading29 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            // Width is appended before shading because the WordprocessingML schema orders cell
            // property children, and Word may reject a file whose children are out of order.
            tableCellProperties14.Append(tableCellWidth29);
            tableCellProperties14.Append(shading29);

            Paragraph paragraph16 = new Paragraph();
            ParagraphProperties paragraphProperties16 = new ParagraphProperties();
            Justification justification9 = new Justification() { Val = JustificationValues.Left };
            // Paragraph mark run properties format only the paragraph mark, not the visible text,
            // so the same bold size is set again on the run below.
            ParagraphMarkRunProperties paragraphMarkRunProperties16 = new ParagraphMarkRunProperties();
            Bold bold13 = new Bold();
            // FontSize is measured in half-points, so "20" is 10 point text.
            FontSize fontSize13 = new FontSize() { Val = "20" };

            paragraphMarkRunProperties16.Append(bold13);
            paragraphMarkRunProperties16.Append(fontSize13);

            // Justification goes before the mark's run properties to follow the schema order of
            // paragraph property children.
            paragraphProperties16.Append(justification9);
            paragraphProperties16.Append(paragraphMarkRunProperties16);

            Run run26 = new Run();

            RunProperties runProperties24 = new RunProperties();
            Bold bold14 = new Bold();
            FontSize fontSize14 = new FontSize() { Val = "20" };

            runProperties24.Append(bold14);
            runProperties24.Append(fontSize14);
            Text text26 = new Text();
            text26.Text = "Month";

            // Run properties have to come before the text inside a run; otherwise the formatting
            // is not in a valid position.
            run26.Append(runProperties24);
            run26.Append(text26);

            paragraph16.Append(paragraphProperties16);
            paragraph16.Append(run26);

            // Cell properties must be the first child of a cell, and a cell needs at least one
            // paragraph to be valid.
            tableCell14.Append(tableCellProperties14);
            tableCell14.Append(paragraph16);

            // Cell 15
            TableCell tableCell15 = new TableCell();

            // Cell 15
            TableCellProperties tableCellProperties15 = new TableCellProperties();
            // At 1440 dxa this column is exactly one inch wide.
            TableCellWidth tableCellWidth30 = new TableCellWidth() { Width = "1440", Type = TableWidthUnitValues.Dxa };
            Shading shading30 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties15.Append(tableCellWidth30);
            tableCellProperties15.Append(shading30);

            Paragraph paragraph17 = new Paragraph();
            ParagraphProperties paragraphProperties17 = new ParagraphProperties();
            Justification justification10 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties17 = new ParagraphMarkRunProperties();
            Bold bold15 = new Bold();
            FontSize fontSize15 = new FontSize() { Val = "20" };

            paragraphMarkRunProperties17.Append(bold15);
            paragraphMarkRunProperties17.Append(fontSize15);

            paragraphProperties17.Append(justification10);
            paragraphProperties17.Append(paragraphMarkRunProperties17);

            Run run27 = new Run();

            RunProperties runProperties25 = new RunProperties();
            Bold bold16 = new Bold();
            FontSize fontSize16 = new FontSize() { Val = "20" };

            runProperties25.Append(bold16);
            runProperties25.Append(fontSize16);
            Text text27 = new Text();
            text27.Text = "Weekdays";

            run27.Append(runProperties25);
            run27.Append(text27);

            paragraph17.Append(paragraphProperties17);
            paragraph17.Append(run27);

            tableCell15.Append(tableCellProperties15);
            tableCell15.Append(paragraph17);

            // Cell 16
            TableCell tableCell16 = new TableCell();

            // Cell 16
            TableCellProperties tableCellProperties16 = new TableCellProperties();
            // 1530 dxa is 1.0625 inches, so the three columns add up to 4698 dxa, about 3.26
            // inches.
            TableCellWidth tableCellWidth31 = new TableCellWidth() { Width = "1530", Type = TableWidthUnitValues.Dxa };
            Shading shading31 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties16.Append(tableCellWidth31);
            tableCellProperties16.Append(shading31);

            Paragraph paragraph18 = new Paragraph();
            ParagraphProperties paragraphProperties18 = new ParagraphProperties();
            Justification justification11 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties18 = new ParagraphMarkRunProperties();
            Bold bold17 = new Bold();
            FontSize fontSize17 = new FontSize() { Val = "20" };

            paragraphMarkRunProperties18.Append(bold17);
            paragraphMarkRunProperties18.Append(fontSize17);

            paragraphProperties18.Append(justification11);
            paragraphProperties18.Append(paragraphMarkRunProperties18);

            Run run28 = new Run();

            RunProperties runProperties26 = new RunProperties();
            Bold bold18 = new Bold();
            FontSize fontSize18 = new FontSize() { Val = "20" };

            runProperties26.Append(bold18);
            runProperties26.Append(fontSize18);
            Text text28 = new Text();
            text28.Text = "Weekends";

            run28.Append(runProperties26);
            run28.Append(text28);

            paragraph18.Append(paragraphProperties18);
            paragraph18.Append(run28);

            tableCell16.Append(tableCellProperties16);
            tableCell16.Append(paragraph18);


            // Cells appear left to right in the order they are appended, so this order sets the
            // column order Month, Weekdays, Weekends.
            tableRow6.Append(tableCell14);
            tableRow6.Append(tableCell15);
            tableRow6.Append(tableCell16);
            // The row has no parent yet, so it can still be inserted into any table by the caller.
            return tableRow6;
        }

    }
}

/*
 * Builds the single header row of a four-column Word cost table with the Open XML SDK object
 * model. One method creates four cells, labelled NISTR, Description, Loss and Fraction of Total,
 * and appends them to a new row in left-to-right order. Each cell holds one centered paragraph
 * with one text run. Every cell repeats the same pattern of fixed width, automatic shading and
 * matching font sizes, and only the width and label change. The row is returned unattached, so the
 * caller decides which table receives it.
 */
using System;
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Color = System.Drawing.Color;
using Wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using System.Linq;
using System.Windows.Forms;

namespace PactNet.Reporting
{
    public partial class clsResultReport
    {
        /// <summary>
        /// Returns a new TableRow with four header cells. No property element is shared between
        /// cells, because an Open XML element can have only one parent and appending one that is
        /// already placed elsewhere throws.
        /// </summary>
        internal TableRow GenerateCostTableHeaderRow()
        {
            // This table is comprised of a single line; create that here.
            var row = new TableRow();

            // Table Header
            var tableCell5 = new TableCell();

            var tableCellProperties4 = new TableCellProperties();
            // Widths are in dxa, or twentieths of a point, so 1350 dxa is 67.5 pt, about 0.94
            // inch. The four widths add up to 1350 + 5508 + 1620 + 990 = 9468 dxa, about 6.58
            // inches, which is the total width the header asks for.
            var tableCellWidth4 = new TableCellWidth() { Width = "1350", Type = TableWidthUnitValues.Dxa };
            // A Clear pattern with auto colour and auto fill leaves the cell background unshaded,
            // so the header carries no colour band.
            var shading4 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            // The tcPr schema sequence places tcW before shd, and this append order keeps the cell
            // properties in that sequence.
            tableCellProperties4.Append(tableCellWidth4);
            tableCellProperties4.Append(shading4);

            var paragraph5 = new Paragraph();

            var paragraphProperties4 = new ParagraphProperties();
            var justification4 = new Justification() { Val = JustificationValues.Center };

            // The paragraph mark gets the same sizes as the run, so the end-of-paragraph mark, and
            // with it the line height in the cell, matches the label text.
            var paragraphMarkRunProperties4 = new ParagraphMarkRunProperties();
            // Sizes are in half-points. A value of 20 gives 10 pt for ordinary text, and 16 gives
            // 8 pt for complex-script text.
            var fontSize16 = new FontSize() { Val = "20" };
            var fontSizeComplexScript17 = new FontSizeComplexScript() { Val = "16" };

            paragraphMarkRunProperties4.Append(fontSize16);
            paragraphMarkRunProperties4.Append(fontSizeComplexScript17);

            // Justification goes before the mark run properties, as the pPr sequence requires.
            paragraphProperties4.Append(justification4);
            paragraphProperties4.Append(paragraphMarkRunProperties4);

            var run6 = new Run();

            var runProperties5 = new RunProperties();
            var fontSize17 = new FontSize() { Val = "20" };
            var fontSizeComplexScript18 = new FontSizeComplexScript() { Val = "16" };

            runProperties5.Append(fontSize17);
            runProperties5.Append(fontSizeComplexScript18);
            var text6 = new Text();
            text6.Text = "NISTR";

            // Run properties must come before the Text in a run. In the same way, paragraph
            // properties come before the run and cell properties before the paragraph in the
            // appends below.
            run6.Append(runProperties5);
            run6.Append(text6);

            paragraph5.Append(paragraphProperties4);
            paragraph5.Append(run6);

            tableCell5.Append(tableCellProperties4);
            tableCell5.Append(paragraph5);

            var tableCell6 = new TableCell();

            var tableCellProperties5 = new TableCellProperties();
            // The second cell is the widest at 5508 dxa, about 3.8 inches, which gives the
            // description column most of the row.
            var tableCellWidth5 = new TableCellWidth() { Width = "5508", Type = TableWidthUnitValues.Dxa };
            var shading5 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties5.Append(tableCellWidth5);
            tableCellProperties5.Append(shading5);

            var paragraph6 = new Paragraph();

            var paragraphProperties5 = new ParagraphProperties();
            var justification5 = new Justification() { Val = JustificationValues.Center };

            var paragraphMarkRunProperties5 = new ParagraphMarkRunProperties();
            var fontSize18 = new FontSize() { Val = "20" };
            var fontSizeComplexScript19 = new FontSizeComplexScript() { Val = "16" };

            paragraphMarkRunProperties5.Append(fontSize18);
            paragraphMarkRunProperties5.Append(fontSizeComplexScript19);

            paragraphProperties5.Append(justification5);
            paragraphProperties5.Append(paragraphMarkRunProperties5);

            var run7 = new Run();

            var runProperties6 = new RunProperties();
            var fontSize19 = new FontSize() { Val = "20" };
            var fontSizeComplexScript20 = new FontSizeComplexScript() { Val = "16" };

            runProperties6.Append(fontSize19);
            runProperties6.Append(fontSizeComplexScript20);
            var text7 = new Text();
            text7.Text = "Description";

            run7.Append(runProperties6);
            run7.Append(text7);

            paragraph6.Append(paragraphProperties5);
            paragraph6.Append(run7);

            tableCell6.Append(tableCellProperties5);
            tableCell6.Append(paragraph6);

            var tableCell7 = new TableCell();

            var tableCellProperties6 = new TableCellProperties();
            var tableCellWidth6 = new TableCellWidth() { Width = "1620", Type = TableWidthUnitValues.Dxa };
            var shading6 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties6.Append(tableCellWidth6);
            tableCellProperties6.Append(shading6);

            var paragraph7 = new Paragraph();

            var paragraphProperties6 = new ParagraphProperties();
            var justification6 = new Justification() { Val = JustificationValues.Center };

            var paragraphMarkRunProperties6 = new ParagraphMarkRunProperties();
            var fontSize20 = new FontSize() { Val = "20" };
            var fontSizeComplexScript21 = new FontSizeComplexScript() { Val = "16" };

            paragraphMarkRunProperties6.Append(fontSize20);
            paragraphMarkRunProperties6.Append(fontSizeComplexScript21);

            paragraphProperties6.Append(justification6);
            paragraphProperties6.Append(paragraphMarkRunProperties6);

            var run8 = new Run();

            var runProperties7 = new RunProperties();
            var fontSize21 = new FontSize() { Val = "20" };
            var fontSizeComplexScript22 = new FontSizeComplexScript() { Val = "16" };

            runProperties7.Append(fontSize21);
            runProperties7.Append(fontSizeComplexScript22);
            var text8 = new Text();
            text8.Text = "Loss";

            run8.Append(runProperties7);
            run8.Append(text8);

            paragraph7.Append(paragraphProperties6);
            paragraph7.Append(run8);

            tableCell7.Append(tableCellProperties6);
            tableCell7.Append(paragraph7);

            var tableCell8 = new TableCell();

            var tableCellProperties7 = new TableCellProperties();
            // The last cell is the narrowest at 990 dxa, about 0.69 inch. tcW is a preferred
            // width, so the layout engine may still adjust it to fit the content.
            var tableCellWidth7 = new TableCellWidth() { Width = "990", Type = TableWidthUnitValues.Dxa };
            var shading7 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties7.Append(tableCellWidth7);
            tableCellProperties7.Append(shading7);

            var paragraph8 = new Paragraph();

            var paragraphProperties7 = new ParagraphProperties();
            var justification7 = new Justification() { Val = JustificationValues.Center };

            var paragraphMarkRunProperties7 = new ParagraphMarkRunProperties();
            var fontSize22 = new FontSize() { Val = "20" };
            var fontSizeComplexScript23 = new FontSizeComplexScript() { Val = "16" };

            paragraphMarkRunProperties7.Append(fontSize22);
            paragraphMarkRunProperties7.Append(fontSizeComplexScript23);

            paragraphProperties7.Append(justification7);
            paragraphProperties7.Append(paragraphMarkRunProperties7);

            var run9 = new Run();

            var runProperties8 = new RunProperties();
            var fontSize23 = new FontSize() { Val = "20" };
            var fontSizeComplexScript24 = new FontSizeComplexScript() { Val = "16" };

            runProperties8.Append(fontSize23);
            runProperties8.Append(fontSizeComplexScript24);
            var text9 = new Text();
            text9.Text = "Fraction of Total";

            run9.Append(runProperties8);
            run9.Append(text9);

            paragraph8.Append(paragraphProperties7);
            paragraph8.Append(run9);

            tableCell8.Append(tableCellProperties7);
            tableCell8.Append(paragraph8);

            // This append order fixes the column order. Data rows meant to line up under these
            // headings need their cells in the same order and with the same widths.
            row.Append(tableCell5);
            row.Append(tableCell6);
            row.Append(tableCell7);
            row.Append(tableCell8);

            // The returned row has no parent yet and no TableRowProperties. It is therefore not
            // marked as a repeating header and has no set height.
            return row;
        }
    }
}

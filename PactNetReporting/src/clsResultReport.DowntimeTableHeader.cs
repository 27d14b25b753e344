/*
 * Builds the header row of the downtime table as an Open XML WordprocessingML TableRow with five
 * fixed-width, centred column titles: Floor / Story, NISTR, Description, Loss (Man Days) and
 * Fraction of Total. Each cell repeats one pattern: cell properties, then a paragraph with its
 * properties, then one or more runs with their own font sizes. The method only builds and returns
 * the row, so the caller must append it to a table.
 */
#region ================  Using Statements
using System;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
#endregion



namespace PactNet.Reporting
{
    public partial class clsResultReport
    {
        #region ================  Tables

        /// <summary>
        /// Returns a new, detached row on every call, so calling it twice gives two independent
        /// header rows.
        /// </summary>
        internal TableRow GenerateDowntimeTableHeaderRow()
        {
            // Cells are appended left to right, so the order of the blocks below sets the column
            // order.
            TableRow tr = new TableRow();

            // First one is a floor name
            TableCell tc1 = new TableCell();
            // Widths are in dxa, twentieths of a point (1440 per inch), so 828 is about 0.58 inch;
            // the five widths sum to 8806 dxa, roughly 6.1 inches.
            TableCellProperties tcp1 = new TableCellProperties(
            new TableCellWidth() { Width = "828", Type = TableWidthUnitValues.Dxa });

            // Cell properties are appended before the paragraph because the schema expects them as
            // the first child of a cell.
            tc1.Append(tcp1);
            Paragraph p1a = new Paragraph();
            // ParagraphMarkRunProperties sizes only the paragraph mark. FontSize is in
            // half-points, so "20" is 10 pt, and the complex-script size "16" is 8 pt.
            ParagraphProperties pp1a = new ParagraphProperties(
                new Justification() { Val = JustificationValues.Center },
                new ParagraphMarkRunProperties(
                new FontSize() { Val = "20" },
                new FontSizeComplexScript() { Val = "16" }));


            Run r1a = new Run();
            // Each run gets fresh property objects because an Open XML element can have only one
            // parent, and reusing one instance in a second run would throw.
            RunProperties rp1a = new RunProperties(
            new FontSize() { Val = "20" },
            new FontSizeComplexScript() { Val = "16" });

            Text text1a = new Text("Floor / Story");

            r1a.Append(rp1a);
            r1a.Append(text1a);

            // Paragraph properties must come before the runs, so this append precedes the run
            // append.
            p1a.Append(pp1a);

            p1a.Append(r1a);

            tc1.Append(p1a);
            tr.Append(tc1);

            // Second one gives the aggregate damage

            TableCell tc2 = new TableCell();
            // Unlike the first cell, this cell and the three after it carry a clear shading
            // pattern with automatic colour and fill.
            TableCellProperties tcp2 = new TableCellProperties(
            new TableCellWidth() { Width = "1440", Type = TableWidthUnitValues.Dxa },
            new Shading() { Val = ShadingPatternValues.Clear,Color = "auto",Fill = "auto"});

            tc2.Append(tcp2);
            Paragraph p2 = new Paragraph();
            ParagraphProperties pp2 = new ParagraphProperties(
                new Justification() { Val = JustificationValues.Center },
                new ParagraphMarkRunProperties(
                new FontSize() { Val = "20" },
                new FontSizeComplexScript() { Val = "16" }));

            Run r2 = new Run();
            RunProperties rp2 = new RunProperties(
            new FontSize() { Val = "20" },
            new FontSizeComplexScript() { Val = "16" });

            Text text = new Text("NISTR");

            r2.Append(rp2);
            r2.Append(text);

            p2.Append(pp2);

            p2.Append(r2);

            tc2.Append(p2);
            tr.Append(tc2);

            // Third one gives the nature of the damage

            TableCell tc3 = new TableCell();
            // At 4230 dxa this is the widest column, nearly half the row, leaving room for
            // free-text descriptions.
            TableCellProperties tcp3 = new TableCellProperties(
            new TableCellWidth() { Width = "4230", Type = TableWidthUnitValues.Dxa },
            new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" });

            tc3.Append(tcp3);
            Paragraph p3 = new Paragraph();
            ParagraphProperties pp3 = new ParagraphProperties(
                new Justification() { Val = JustificationValues.Center },
                new ParagraphMarkRunProperties(
                new FontSize() { Val = "20" },
                new FontSizeComplexScript() { Val = "16" }));

            Run r3 = new Run();
            RunProperties rp3 = new RunProperties(
            new FontSize() { Val = "20" },
            new FontSizeComplexScript() { Val = "16" });

            Text text3 = new Text("Description");

            r3.Append(rp3);
            r3.Append(text3);

            p3.Append(pp3);

            p3.Append(r3);

            tc3.Append(p3);
            tr.Append(tc3);


            // Fourth one gives the loss in man-days

            TableCell tc4 = new TableCell();
            // 1300 dxa is about 0.9 inch, which fits the header text split over three runs below.
            TableCellProperties tcp4 = new TableCellProperties(
            new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa },
            new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" });

            tc4.Append(tcp4);
            Paragraph p4 = new Paragraph();
            ParagraphProperties pp4 = new ParagraphProperties(
                new Justification() { Val = JustificationValues.Center },
                new ParagraphMarkRunProperties(
                new FontSize() { Val = "20" },
                new FontSizeComplexScript() { Val = "16" }));

            Run r4 = new Run();
            RunProperties rp4 = new RunProperties(
            new FontSize() { Val = "20" },
            new FontSizeComplexScript() { Val = "16" });

            Text text4a = new Text("Loss");

            r4.Append(rp4);
            r4.Append(text4a);

            // A space
            Run r4a = new Run();
            RunProperties rp4a = new RunProperties(
            new FontSize() { Val = "20" },
            new FontSizeComplexScript() { Val = "16" });

            // Preserve writes xml:space="preserve"; without it the lone space may be dropped and
            // the header shows "Loss(Man Days)".
            Text text4b = new Text(" ") {Space = SpaceProcessingModeValues.Preserve };
            r4a.Append(rp4a);
            r4a.Append(text4b);

            Run r4b = new Run();
            RunProperties rp4b = new RunProperties(
            new FontSize() { Val = "20" },
            new FontSizeComplexScript() { Val = "16" });

            Text text4c = new Text("(Man Days)");

            r4b.Append(rp4b);
            r4b.Append(text4c);

            p4.Append(pp4);

            // The three runs are appended in this order to read "Loss", " ", "(Man Days)", giving
            // "Loss (Man Days)".
            p4.Append(r4);
            p4.Append(r4a);
            p4.Append(r4b);

            tc4.Append(p4);
            tr.Append(tc4);


            // Fifth one gives the fraction of total

            TableCell tc5 = new TableCell();
            // The fifth column is 1008 dxa, exactly 0.7 inch.
            TableCellProperties tcp5 = new TableCellProperties(
            new TableCellWidth() { Width = "1008", Type = TableWidthUnitValues.Dxa },
            new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" });


            tc5.Append(tcp5);
            Paragraph p5 = new Paragraph();
            ParagraphProperties pp5 = new ParagraphProperties(
                new Justification() { Val = JustificationValues.Center },
                new ParagraphMarkRunProperties(
                new FontSize() { Val = "20" },
                new FontSizeComplexScript() { Val = "16" }));

            Run r5 = new Run();
            RunProperties rp5 = new RunProperties(
            new FontSize() { Val = "20" },
            new FontSizeComplexScript() { Val = "16" });

            Text text5 = new Text("Fraction of Total");

            r5.Append(rp5);
            r5.Append(text5);

            p5.Append(pp5);

            p5.Append(r5);

            tc5.Append(p5);
            tr.Append(tc5);


            // The row carries no row-level properties, so its height and repeat-as-header
            // behaviour follow Word's defaults.
            return tr;
        }
        #endregion
    }
}

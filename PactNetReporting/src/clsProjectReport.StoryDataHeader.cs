/*
 * Builds the bold header row for a story data table in a Word document, using the Open XML SDK.
 * The single method assembles seven cells from left to right: floor name, floor number, story
 * height, area, a two-line height factor, hazmat factor and occupancy factor. Each cell gets its
 * properties first, then one or more left-justified bold paragraphs. The finished row is returned
 * without a parent, so the caller must append it to a table.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        #region StoryDataTitleRow

        /// <summary>
        /// Returns a new, unattached TableRow on every call, so each table that needs a header must
        /// call this again rather than reuse one row instance.
        /// </summary>
        internal TableRow GenerateStoryDataHeaderRow()
        {

            // Cells are appended to the row only at the end, and the order of those appends fixes
            // the on-page column order.
            TableRow tr = new TableRow();


            #region 1st Column of the Header
            TableCell tcHeader = new TableCell();
            // Widths are in Dxa, twentieths of a point (1440 per inch). The seven widths sum to
            // 1737+1055+1276+1530+1080+1080+1807 = 9565, about 6.64 inches. Any row placed under
            // this header needs matching cell widths for the columns to line up.
            TableCellProperties tcpHeader = new TableCellProperties(
              new TableCellWidth() { Width = "1737", Type = TableWidthUnitValues.Dxa },

              new Shading()
              { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }

            );
            // Cell properties are appended before any paragraph because the WordprocessingML
            // schema expects tcPr to be the first child of a cell.
            tcHeader.Append(tcpHeader);


            // KeepNext is set only in this first cell, asking Word to keep the header paragraph on
            // the same page as what follows it.
            Paragraph pHeader = new Paragraph(
           new ParagraphProperties(
              new KeepNext(),
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            // Bold is applied twice. Here it bolds the visible text, while the
            // ParagraphMarkRunProperties above bold only the paragraph mark, so new text typed at
            // the end of the cell stays bold.
            Run rHeader = new Run(
              
              new RunProperties(
                new Bold()
              ),
              new Text("Floor Name")

            );

            pHeader.Append(rHeader);
            tcHeader.Append(pHeader);
            #endregion

            #region 2nd Column of the Header
            // Unlike the first, third and fourth cells, this cell carries no Shading element, so
            // it keeps whatever shading the table style supplies.
            TableCell tcHeader2 = new TableCell();
            TableCellProperties tcpHeader2 = new TableCellProperties(
              new TableCellWidth() { Width = "1055", Type = TableWidthUnitValues.Dxa }

            );
            tcHeader2.Append(tcpHeader2);


            Paragraph pHeader2 = new Paragraph(
           new ParagraphProperties(
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            Run rHeader2 = new Run(

              new RunProperties(
                new Bold()
              ),
              new Text("Floor #")

            );

            pHeader2.Append(rHeader2);
            tcHeader2.Append(pHeader2);
            #endregion

            #region 3rd Column of the Story Data Table
            TableCell tcHeader3 = new TableCell();
            // Shading with a Clear pattern and auto color and fill leaves the cell background
            // unfilled.
            TableCellProperties tcpHeader3 = new TableCellProperties(
              new TableCellWidth() { Width = "1276", Type = TableWidthUnitValues.Dxa },

              new Shading()
              { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }

            );
            tcHeader3.Append(tcpHeader3);

            Paragraph pHeader3 = new Paragraph(
            new ParagraphProperties(
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            Run rHeader3 = new Run(

              new RunProperties(
                new Bold()
              ),
              new Text("Story Height (ft)")

            );

            pHeader3.Append(rHeader3);
            tcHeader3.Append(pHeader3);
            #endregion

            #region 4th Column of the Story Data Table
            TableCell tcHeader4 = new TableCell();
            TableCellProperties tcpHeader4 = new TableCellProperties(
              new TableCellWidth() { Width = "1530", Type = TableWidthUnitValues.Dxa },

              new Shading()
              { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }

            );
            tcHeader4.Append(tcpHeader4);

            Paragraph pHeader4 = new Paragraph(
            new ParagraphProperties(
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            Run rHeader4 = new Run(

              new RunProperties(
                new Bold()
              ),
              new Text("Area (Sq ft)")

            );

            pHeader4.Append(rHeader4);
            tcHeader4.Append(pHeader4);
            #endregion

            #region 5th Column of the Story Data Table
            // This cell gets two paragraphs, built in this region and the next one, so its label
            // stacks as "Height" over "Factor" inside a narrow 1080-wide column.
            TableCell tcHeader5 = new TableCell();
            TableCellProperties tcpHeader5 = new TableCellProperties(
              new TableCellWidth() { Width = "1080", Type = TableWidthUnitValues.Dxa }

            );
            tcHeader5.Append(tcpHeader5);

            Paragraph pHeader5 = new Paragraph(
            new ParagraphProperties(
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            Run rHeader5 = new Run(

              new RunProperties(
                new Bold()
              ),
              new Text("Height")

            );

            pHeader5.Append(rHeader5);
            tcHeader5.Append(pHeader5);
            #endregion

            #region 2nd Line of the 5th Column of the Story Data Table
            // The second paragraph repeats the same justification and bold settings so both lines
            // of the label look identical.
            Paragraph pHeader6 = new Paragraph(
            new ParagraphProperties(
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            Run rHeader6 = new Run(

              new RunProperties(
                new Bold()
              ),
              new Text("Factor")

            );

            pHeader6.Append(rHeader6);
            // It is appended to tcHeader5, not to a new cell, which is why the row still has seven
            // cells even though the numbering reaches 8.
            tcHeader5.Append(pHeader6);
            #endregion

            #region 6th Column of the Story Data Table
            TableCell tcHeader7 = new TableCell();
            TableCellProperties tcpHeader7 = new TableCellProperties(
              new TableCellWidth() { Width = "1080", Type = TableWidthUnitValues.Dxa }

            );
            tcHeader7.Append(tcpHeader7);

            Paragraph pHeader7 = new Paragraph(
            new ParagraphProperties(
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            Run rHeader7 = new Run(

              new RunProperties(
                new Bold()
              ),
              new Text("Hazmat Factor")

            );

            pHeader7.Append(rHeader7);
            tcHeader7.Append(pHeader7);
            #endregion

            #region 7th Column of the Story Data Table
            TableCell tcHeader8 = new TableCell();
            // The last column is the widest after the first, so "Occupancy Factor" fits in one
            // line.
            TableCellProperties tcpHeader8 = new TableCellProperties(
              new TableCellWidth() { Width = "1807", Type = TableWidthUnitValues.Dxa }

            );
            tcHeader8.Append(tcpHeader8);

            Paragraph pHeader8= new Paragraph(
            new ParagraphProperties(
              new Justification() { Val = JustificationValues.Left },
              new ParagraphMarkRunProperties(
                 new Bold()
                 )
             )
           );

            Run rHeader8 = new Run(

              new RunProperties(
                new Bold()
              ),
              new Text("Occupancy Factor")

            );

            pHeader8.Append(rHeader8);
            tcHeader8.Append(pHeader8);
            #endregion

            // Every cell already holds at least one paragraph, which Word requires of a table
            // cell, before it is added to the row.
            tr.Append(tcHeader);
            tr.Append(tcHeader2);
            tr.Append(tcHeader3);
            tr.Append(tcHeader4);
            tr.Append(tcHeader5);
            // tcHeader7 follows tcHeader5 directly, because no cell named tcHeader6 exists.
            tr.Append(tcHeader7);
            tr.Append(tcHeader8);

            // The row has no table properties or row properties of its own, so its layout comes
            // from the table it is appended to.
            return tr;
        }
        #endregion
    }
}

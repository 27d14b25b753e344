/*
 * Builds one month row of the population table, plus the caption and hourly table that follow it.
 * GeneratePopModelTable1Row writes the month name and that month's weekday and weekend occupancy
 * as whole percentages in three cells. GeneratePopModelLine7 gives the bold caption.
 * GeneratePopModelTable2 stacks properties, a three-column grid, a header row and 24 rows, one per
 * hour index, from GeneratePopModelTable2Row. The table-two properties helper matches the monthly
 * table's; only the grid widths differ.
 */
using System;
using System.Drawing;
using PactNet;
using PactNet.Fragilities;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using System.Windows.Forms;
using Nevron.Chart.WinForm;
using Nevron.Chart;


namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        /// <summary>
        /// Month is a zero-based index, 0 for January through 11 for December. A value outside
        /// 0..11 makes the DateTime constructor throw ArgumentOutOfRangeException before the row is
        /// finished. All three cells use 10-point left-justified text with clear automatic shading.
        /// </summary>
        internal TableRow GeneratePopModelTable1Row(clsPopulationModel PopModel, int Month)
        {
            TableRow tableRow = new TableRow();

            TableCell tableCell = new TableCell();

            TableCellProperties tableCellProperties = new TableCellProperties();
            TableCellWidth tableCellWidth = new TableCellWidth() { Width = "1728", Type = TableWidthUnitValues.Dxa };
            Shading shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties.Append(tableCellWidth);
            tableCellProperties.Append(shading);

            Paragraph paragraph = new Paragraph();

            ParagraphProperties paragraphProperties = new ParagraphProperties();
            Justification justification = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
            FontSize fontSize = new FontSize() { Val = "20" };

            paragraphMarkRunProperties1.Append(fontSize);

            paragraphProperties.Append(justification);
            paragraphProperties.Append(paragraphMarkRunProperties1);

            Run run = new Run();

            RunProperties runProperties = new RunProperties();
            FontSize fontSize1 = new FontSize() { Val = "20" };

            runProperties.Append(fontSize1);
            Text text = new Text();
            // Year 2000 and day 1 only make the date valid. "MMMM" follows the current culture, so
            // the name is localised; for example, Month 2 gives "March" under English settings.
            text.Text = new DateTime(2000,Month+1,1).ToString("MMMM"); // build the month name from that number

            run.Append(runProperties);
            run.Append(text);

            paragraph.Append(paragraphProperties);
            paragraph.Append(run);

            tableCell.Append(tableCellProperties);
            tableCell.Append(paragraph);

            TableCell tableCell1 = new TableCell();

            TableCellProperties tableCellProperties1 = new TableCellProperties();
            TableCellWidth tableCellWidth1 = new TableCellWidth() { Width = "1440", Type = TableWidthUnitValues.Dxa };
            Shading shading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties1.Append(tableCellWidth1);
            tableCellProperties1.Append(shading1);

            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification1 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties2 = new ParagraphMarkRunProperties();
            FontSize fontSize2 = new FontSize() { Val = "20" };

            paragraphMarkRunProperties2.Append(fontSize2);

            paragraphProperties1.Append(justification1);
            paragraphProperties1.Append(paragraphMarkRunProperties2);

            Run run1 = new Run();

            RunProperties runProperties1 = new RunProperties();
            FontSize fontSize3 = new FontSize() { Val = "20" };

            runProperties1.Append(fontSize3);
            Text text1 = new Text();
            // The occupancy value is treated as a fraction of peak: 0.853 × 100 = 85.3, which "#0"
            // formats as "85%". 0 still prints "0%" because the last digit is required. Values
            // round rather than truncate, so 0.996 gives "100%".
            text1.Text = (PopModel.GetWeekdayOccupantsByMonth(Month) * 100).ToString("#0")+"%";

            run1.Append(runProperties1);
            run1.Append(text1);

            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run1);

            tableCell1.Append(tableCellProperties1);
            tableCell1.Append(paragraph1);

            TableCell tableCell2 = new TableCell();

            TableCellProperties tableCellProperties2 = new TableCellProperties();
            TableCellWidth tableCellWidth2 = new TableCellWidth() { Width = "1530", Type = TableWidthUnitValues.Dxa };
            Shading shading2 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tableCellProperties2.Append(tableCellWidth2);
            tableCellProperties2.Append(shading2);

            Paragraph paragraph2 = new Paragraph();

            ParagraphProperties paragraphProperties2 = new ParagraphProperties();
            Justification justification2 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties3 = new ParagraphMarkRunProperties();
            FontSize fontSize4 = new FontSize() { Val = "20" };

            paragraphMarkRunProperties3.Append(fontSize4);

            paragraphProperties2.Append(justification2);
            paragraphProperties2.Append(paragraphMarkRunProperties3);

            Run run2 = new Run();

            RunProperties runProperties2 = new RunProperties();
            FontSize fontSize5 = new FontSize() { Val = "20" };

            runProperties2.Append(fontSize5);
            Text text2 = new Text();
            // The weekend column uses the same percentage formatting as the weekday column, for
            // the same Month index.
            text2.Text = (PopModel.GetWeekendOccupantsByMonth(Month) * 100).ToString("#0") + "%";

            run2.Append(runProperties2);
            run2.Append(text2);

            paragraph2.Append(paragraphProperties2);
            paragraph2.Append(run2);

            tableCell2.Append(tableCellProperties2);
            tableCell2.Append(paragraph2);

            // Append order fixes the column order: month, weekday, weekend.
            tableRow.Append(tableCell);
            tableRow.Append(tableCell1);
            tableRow.Append(tableCell2);

            return tableRow;
        }

        internal Paragraph GeneratePopModelLine7()
        {
            // The Rsid attributes are revision identifiers Word keeps in its own markup. They do
            // not change how the paragraph is displayed.
            Paragraph paragraph19 = new Paragraph() { RsidParagraphMarkRevision = "001851DA", RsidParagraphAddition = "00184439", RsidParagraphProperties = "00184439", RsidRunAdditionDefault = "00184439" };

            ParagraphProperties paragraphProperties17 = new ParagraphProperties();
            Justification justification12 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties21 = new ParagraphMarkRunProperties();
            Bold bold9 = new Bold();
            FontSize fontSize11 = new FontSize() { Val = "20" };

            paragraphMarkRunProperties21.Append(bold9);
            paragraphMarkRunProperties21.Append(fontSize11);

            paragraphProperties17.Append(justification12);
            paragraphProperties17.Append(paragraphMarkRunProperties21);

            Run run18 = new Run();

            RunProperties runProperties18 = new RunProperties();
            Bold bold10 = new Bold();
            FontSize fontSize12 = new FontSize() { Val = "20" };

            runProperties18.Append(bold10);
            runProperties18.Append(fontSize12);
            Text text20 = new Text();
            text20.Text = "Percent Population by Time of Day";

            run18.Append(runProperties18);
            run18.Append(text20);

            paragraph19.Append(paragraphProperties17);
            paragraph19.Append(run18);

            return paragraph19;
        }
        /// <summary>Create pop model hourly table.</summary>
        internal Table GeneratePopModelTable2(clsPopulationModel PopModel)
        {
            Table table = new Table();

            TableProperties tableProperties = GeneratePopModelTable2Properties();
            table.Append(tableProperties);

            TableGrid tableGrid = GeneratePopModelTable2Grid();
            table.Append(tableGrid);

            TableRow tableRow = GeneratePopModelTable2HeaderRow();
            table.Append(tableRow);

            // 24 row per day
            for (int x = 0; x < 24; x++)
            {
                // x is the hour index, 0 to 23, handed to GeneratePopModelTable2Row. The tableRow
                // variable is reused, but each pass appends the new row it gets back.
                tableRow = GeneratePopModelTable2Row(PopModel, x);
                table.Append(tableRow);
            }

            return table;
        }
        /// <summary>
        /// Same settings as GeneratePopModelTable1Properties: an auto width of 0, so Word fits the
        /// table to its columns.
        /// </summary>
        internal TableProperties GeneratePopModelTable2Properties()
        {
            TableProperties tableProperties1 = new TableProperties();
            TableWidth tableWidth1 = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            TableLook tableLook1 = new TableLook() { Val = "04A0" };

            tableProperties1.Append(tableWidth1);
            tableProperties1.Append(tableLook1);

            return tableProperties1;
        }

        /// <summary>
        /// Widths of 1818, 1620 and 1530 dxa are about 1.26, 1.13 and 1.06 inches, 4968 dxa in
        /// total. They set the column layout for the hourly rows.
        /// </summary>
        internal TableGrid GeneratePopModelTable2Grid()
        {
            TableGrid tableGrid = new TableGrid();
            GridColumn gridColumn1 = new GridColumn() { Width = "1818" };
            GridColumn gridColumn2 = new GridColumn() { Width = "1620" };
            GridColumn gridColumn3 = new GridColumn() { Width = "1530" };
            tableGrid.Append(gridColumn1);
            tableGrid.Append(gridColumn2);
            tableGrid.Append(gridColumn3);

            return tableGrid;
        }
    }
}

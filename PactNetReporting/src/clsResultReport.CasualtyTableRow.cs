/*
 * Builds one four-cell row for the casualty results table: fragility ID, fragility name, loss
 * value and loss percent. Each cell has a fixed Dxa width, clear shading with automatic colors,
 * and a single paragraph holding one run. The two text cells are left-aligned at 9 pt, half-point
 * value 18. The two number cells are right-aligned at 10 pt, with complex-script size 8 pt. The
 * row is returned to the caller to append to a table.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using System.Drawing;
using System.Drawing.Imaging;

using Nevron.Chart.WinForm;
using Nevron.Chart;

namespace PactNet.Reporting
{
    public partial class clsResultReport
    {

        /// <summary>
        /// LossValue is printed with two decimals, so 3.456 becomes "3.46". LossPercent is a
        /// fraction that the "%" format multiplies by 100, so 0.1234 becomes "12.34%". The widths
        /// sum to 1350 + 5508 + 1620 + 990 = 9468 Dxa, about 6.6 inches.
        /// </summary>
        internal TableRow GenerateCasualtyTableRow(string FragID, string FragName, double LossValue,double LossPercent)
        {
            // The row gets no TableRowProperties, so it carries no CantSplit and Word may break it
            // across pages.
            TableRow newRow = new TableRow();

            // The paragraph mark run properties repeat the run's font size, so the paragraph mark
            // is sized the same as the text.
            TableCell tc1 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth()
                    {
                        Type = TableWidthUnitValues.Dxa,
                        Width = "1350"
                    },
                    new Shading()
                    {
                        Color = "auto",
                        Fill = "auto",
                        Val = ShadingPatternValues.Clear
                    }),
                new Paragraph(
                    new ParagraphProperties(
                        new Justification()
                        {
                            Val = JustificationValues.Left
                        },
                        new ParagraphMarkRunProperties(new FontSize() { Val = "18" })),
                    new Run(
                        new RunProperties(new FontSize() { Val = "18" }),
                        new Text(FragID))));


            // construct the second cell
            TableCell tc2 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth()
                    {
                        Type = TableWidthUnitValues.Dxa,
                        Width = "5508"
                    },
                    new Shading()
                    {
                        Color = "auto",
                        Fill = "auto",
                        Val = ShadingPatternValues.Clear
                    }),
                new Paragraph(
                    new ParagraphProperties(
                        new Justification()
                        {
                            Val = JustificationValues.Left
                        },
                        new ParagraphMarkRunProperties(new FontSize() { Val = "18" })),
                    new Run(
                        new RunProperties(new FontSize() { Val = "18" }),
                        new Text(FragName))));



            // construct the third cell
            TableCell tc3 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth()
                    {
                        Type = TableWidthUnitValues.Dxa,
                        Width = "1620"
                    },
                    new Shading()
                    {
                        Color = "auto",
                        Fill = "auto",
                        Val = ShadingPatternValues.Clear
                    }),
                new Paragraph(
                    new ParagraphProperties(
                        new Justification()
                        {
                            Val = JustificationValues.Right
                        },
                        new ParagraphMarkRunProperties(new FontSize() { Val = "20" }, new FontSizeComplexScript() { Val = "16" })),
                    new Run(
                        new RunProperties(new FontSize() { Val = "20" }, new FontSizeComplexScript() { Val = "16" }),
                        new Text((LossValue).ToString("#0.00"))))
                        );


            // construct the fourth cell
            TableCell tc4 = new TableCell(
                new TableCellProperties(
                    new TableCellWidth()
                    {
                        Type = TableWidthUnitValues.Dxa,
                        Width = "990"
                    },
                    new Shading()
                    {
                        Color = "auto",
                        Fill = "auto",
                        Val = ShadingPatternValues.Clear
                    }),
                new Paragraph(
                    new ParagraphProperties(
                        new Justification()
                        {
                            Val = JustificationValues.Right
                        },
                        new ParagraphMarkRunProperties(new FontSize() { Val = "20" }, new FontSizeComplexScript() { Val = "16" })),
                    new Run(
                        new RunProperties(new FontSize() { Val = "20" }, new FontSizeComplexScript() { Val = "16" }),
                        new Text((LossPercent).ToString("#0.00%")))));



            // Append order sets the column order: ID, name, value, percent.
            newRow.Append(tc1, tc2, tc3, tc4);

            return newRow;
        }


    }
}

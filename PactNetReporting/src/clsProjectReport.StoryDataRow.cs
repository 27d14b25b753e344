/*
 * Builds one Word table row for a single building floor, with seven cells: floor name, one-based
 * floor number, height (or a dash placeholder for a roof), area, and three factor values. Each
 * cell is built the same way: cell properties with a fixed width and, for some cells, shading; a
 * left-justified paragraph; a run holding the value's text; then properties and paragraph go into
 * the cell. The row gets its cells only at the end, and the order of those appends sets the column
 * order. The method reads only the floor argument and touches no other state of the class. The row
 * it returns belongs to no table until the caller appends it.
 */
namespace PactNet.Reporting
{
    /// <summary>
    /// A class that creates the project report
    /// </summary>
    public partial class clsProjectReport
    {
        /// <summary>
        /// Generates the floor story data
        /// </summary>
        internal DocumentFormat.OpenXml.Wordprocessing.TableRow GenerateStoryDataRow(PactNet.BuildingProject.clsBuildingFloor Floor)
        {
            // The row is created first but stays empty until the end, so reordering the blocks
            // that build the cells does not change the column order.
            DocumentFormat.OpenXml.Wordprocessing.TableRow tableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // Dxa widths are twentieths of a point, so 1737 dxa is about 86.9 points, roughly 1.21
            // inches. The seven cell widths add up to 1737 + 1055 + 1276 + 1530 + 1080 + 1080 +
            // 1807 = 9565 dxa, about 6.64 inches, and changing one changes only this row's cell.
            DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth3 = new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1737", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };
            // A Clear pattern with auto colour and auto fill gives no visible shading. Only the
            // name, height and area cells carry this element; the other four leave shading out.
            DocumentFormat.OpenXml.Wordprocessing.Shading shading1 = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tableCellProperties1.Append(tableCellWidth3);
            // Width is appended before shading because the WordprocessingML schema orders tcW
            // ahead of shd inside tcPr, and strict readers may reject children out of order.
            tableCellProperties1.Append(shading1);

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph1 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties1 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            // KeepNext asks Word to keep this paragraph on the same page as the one that follows
            // it. Only the floor name cell sets it; the other cells have justification alone.
            DocumentFormat.OpenXml.Wordprocessing.KeepNext keepNext1 = new DocumentFormat.OpenXml.Wordprocessing.KeepNext();
            DocumentFormat.OpenXml.Wordprocessing.Justification justification1 = new DocumentFormat.OpenXml.Wordprocessing.Justification() { Val = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left };

            // KeepNext comes before Justification to follow the schema order of paragraph property
            // children.
            paragraphProperties1.Append(keepNext1);
            paragraphProperties1.Append(justification1);

            DocumentFormat.OpenXml.Wordprocessing.Run run1 = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text1 = new DocumentFormat.OpenXml.Wordprocessing.Text();
            // This is the first use of Floor, so a null argument throws a NullReferenceException
            // here before any cell is finished.
            text1.Text = Floor.FloorName;

            run1.Append(text1);

            // Paragraph properties must be the paragraph's first child, so they are appended
            // before the run.
            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run1);

            // Cell properties must come first in the cell, and a cell needs at least one paragraph
            // to be valid, which this append supplies.
            tableCell1.Append(tableCellProperties1);
            tableCell1.Append(paragraph1);

            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell13 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties13 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // This cell has a width but no shading element, unlike the name cell.
            DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth17 = new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1055", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };

            tableCellProperties13.Append(tableCellWidth17);

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph13 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties13 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.Justification justification13 = new DocumentFormat.OpenXml.Wordprocessing.Justification() { Val = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left };

            paragraphProperties13.Append(justification13);

            DocumentFormat.OpenXml.Wordprocessing.Run run13 = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text13 = new DocumentFormat.OpenXml.Wordprocessing.Text();
            // FloorNum is shown one-based, so FloorNum 0 prints "1" and FloorNum 4 prints "5". The
            // parentheses matter: without them an int FloorNum would be joined to the string "1",
            // so 0 would print as "01".
            text13.Text = (Floor.FloorNum + 1).ToString();

            run13.Append(text13);

            paragraph13.Append(paragraphProperties13);
            paragraph13.Append(run13);

            tableCell13.Append(tableCellProperties13);
            tableCell13.Append(paragraph13);

            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell14 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties14 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // This is the widest of the three numeric value cells that carry shading.
            DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth18 = new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1276", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };
            DocumentFormat.OpenXml.Wordprocessing.Shading shading2 = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tableCellProperties14.Append(tableCellWidth18);
            tableCellProperties14.Append(shading2);

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph14 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties14 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.Justification justification14 = new DocumentFormat.OpenXml.Wordprocessing.Justification() { Val = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left };

            paragraphProperties14.Append(justification14);

            DocumentFormat.OpenXml.Wordprocessing.Run run14 = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text14 = new DocumentFormat.OpenXml.Wordprocessing.Text();
            // A roof floor shows "---" instead of a height. Its area and the three factors are
            // still printed below.
            if (Floor.IsRoof)
            {
                text14.Text = "---";
            }
            else
            {
                // ToString() with no arguments on a numeric value uses the current thread culture,
                // so 3.5 may appear as "3,5" on a machine with a comma decimal separator. The
                // value is printed as is, with no rounding and no unit.
                text14.Text = Floor.Height.ToString();
            }


            run14.Append(text14);

            paragraph14.Append(paragraphProperties14);
            paragraph14.Append(run14);

            tableCell14.Append(tableCellProperties14);
            tableCell14.Append(paragraph14);

            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell15 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties15 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // Shading here matches the name and height cells.
            DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth19 = new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1530", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };
            DocumentFormat.OpenXml.Wordprocessing.Shading shading3 = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tableCellProperties15.Append(tableCellWidth19);
            tableCellProperties15.Append(shading3);

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph15 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties15 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.Justification justification15 = new DocumentFormat.OpenXml.Wordprocessing.Justification() { Val = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left };

            paragraphProperties15.Append(justification15);

            DocumentFormat.OpenXml.Wordprocessing.Run run15 = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text15 = new DocumentFormat.OpenXml.Wordprocessing.Text();
            // Area is printed with default formatting, unrounded and with no unit, and it follows
            // the same culture rule as the height.
            text15.Text = Floor.Area.ToString();

            run15.Append(text15);

            paragraph15.Append(paragraphProperties15);
            paragraph15.Append(run15);

            tableCell15.Append(tableCellProperties15);
            tableCell15.Append(paragraph15);

            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell16 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties16 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // 1080 dxa is exactly 0.75 inch; both factor cells that follow use this width.
            DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth20 = new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1080", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };

            tableCellProperties16.Append(tableCellWidth20);

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph16 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties16 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.Justification justification16 = new DocumentFormat.OpenXml.Wordprocessing.Justification() { Val = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left };

            paragraphProperties16.Append(justification16);

            DocumentFormat.OpenXml.Wordprocessing.Run run16 = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text16 = new DocumentFormat.OpenXml.Wordprocessing.Text();
            // Default formatting applies, so a value such as 1.25 keeps every digit the type's
            // ToString produces.
            text16.Text = Floor.HeightFactor.ToString();

            run16.Append(text16);

            paragraph16.Append(paragraphProperties16);
            paragraph16.Append(run16);

            tableCell16.Append(tableCellProperties16);
            tableCell16.Append(paragraph16);

            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell17 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties17 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // This has the same width as the previous factor cell and also has no shading.
            DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth21 = new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1080", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };

            tableCellProperties17.Append(tableCellWidth21);

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph17 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties17 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.Justification justification17 = new DocumentFormat.OpenXml.Wordprocessing.Justification() { Val = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left };

            paragraphProperties17.Append(justification17);

            DocumentFormat.OpenXml.Wordprocessing.Run run17 = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text17 = new DocumentFormat.OpenXml.Wordprocessing.Text();
            // This factor is printed the same way as the others, with no fixed number of decimals.
            text17.Text = Floor.HazmatFactor.ToString();

            run17.Append(text17);

            paragraph17.Append(paragraphProperties17);
            paragraph17.Append(run17);

            tableCell17.Append(tableCellProperties17);
            tableCell17.Append(paragraph17);

            DocumentFormat.OpenXml.Wordprocessing.TableCell tableCell18 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties18 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // At 1807 dxa this is the widest cell in the row.
            DocumentFormat.OpenXml.Wordprocessing.TableCellWidth tableCellWidth22 = new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1807", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };

            tableCellProperties18.Append(tableCellWidth22);

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph18 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paragraphProperties18 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.Justification justification18 = new DocumentFormat.OpenXml.Wordprocessing.Justification() { Val = DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left };

            paragraphProperties18.Append(justification18);

            DocumentFormat.OpenXml.Wordprocessing.Run run18 = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text18 = new DocumentFormat.OpenXml.Wordprocessing.Text();
            // This is the last value in the row and uses the same default, culture-dependent
            // formatting as the other factors.
            text18.Text = Floor.OccupancyFactor.ToString();

            run18.Append(text18);

            paragraph18.Append(paragraphProperties18);
            paragraph18.Append(run18);

            tableCell18.Append(tableCellProperties18);
            tableCell18.Append(paragraph18);

            // These appends set the columns as name, number, height, area, then the three factors
            // in this order. Any column headings have to follow the same order to line up.
            tableRow1.Append(tableCell1);
            tableRow1.Append(tableCell13);
            tableRow1.Append(tableCell14);
            tableRow1.Append(tableCell15);
            tableRow1.Append(tableCell16);
            tableRow1.Append(tableCell17);
            tableRow1.Append(tableCell18);

            // The row is returned detached, so the caller must append it to a table, usually once
            // per floor, for it to appear in the document.
            return tableRow1;
        }
    }
}

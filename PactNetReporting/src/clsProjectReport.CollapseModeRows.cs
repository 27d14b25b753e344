/*
 * Assembles the collapse-consequence table and builds rows for a second layout that shows
 * per-floor collapse-mode values. GenerateCollapseConseqTable sets up properties, grid and two
 * header rows, then adds one mode label row per mode, each followed by one row per floor.
 * GenerateCollapeModeTableRow3 makes a single merged caption row, and GenerateCollapeModeTableRow
 * makes a floor row whose column widths come from the caller. Every cell gets the same clear
 * shading and 10 pt text, and all floor and mode numbers are zero-based on input and shown
 * one-based.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Drawing;
using System.Drawing.Imaging;
using Nevron.Chart.WinForm;
using DocumentFormat.OpenXml;
using PactNet.BuildingProject;


namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
//////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        internal TableRow GenerateCollapeModeTableRow3(int FullWidth, int NumColumns)
        {
            
                // Builds one cell spanning NumColumns grid columns; the caller must pass a
                // FullWidth equal to the sum of those columns, since nothing here checks it.
                TableRow tr2 = new TableRow();

                TableCell tc1 = new TableCell();
                TableCellProperties tcp1 = new TableCellProperties();
                TableCellWidth tcw1 = new TableCellWidth() { Width = FullWidth.ToString(), Type = TableWidthUnitValues.Dxa };
                // With NumColumns = 4 and a grid of four 1915 columns, FullWidth should be 7660 so
                // the stated width agrees with the span.
                GridSpan gridSpan1 = new GridSpan() { Val = NumColumns };
                Shading shading2 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

                tcp1.Append(tcw1);
                tcp1.Append(gridSpan1);
                tcp1.Append(shading2);

                Paragraph p1 = new Paragraph();
                ParagraphProperties pp12 = new ParagraphProperties();
                Justification j9 = new Justification() { Val = JustificationValues.Left };

                pp12.Append(j9);

                Run r1 = new Run();
                RunProperties rp1 = new RunProperties();
                FontSize fs1 = new FontSize() { Val = "20" };
                FontSizeComplexScript fscs1 = new FontSizeComplexScript() { Val = "20" };

                rp1.Append(fs1);
                rp1.Append(fscs1);
                Text t1 = new Text();
                t1.Text = "Fraction of floor subject to compression";

                r1.Append(rp1);
                r1.Append(t1);
                p1.Append(pp12);
                p1.Append(r1);

                tc1.Append(tcp1);
                tc1.Append(p1);

                tr2.Append(tc1);

            return tr2;
        }
//////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        internal TableRow GenerateCollapeModeTableRow(clsCollapseModes AllCollapse, int FloorNum, int[] AllColumnWidths)
        {
            // The label cell uses AllColumnWidths[0], so the array must hold at least one width or
            // this line throws.
            TableRow tr1 = new TableRow();

            TableCell tc3 = new TableCell();
            TableCellProperties tcp4 = new TableCellProperties();
            TableCellWidth tcw5 = new TableCellWidth() { Width = AllColumnWidths[0].ToString(), Type = TableWidthUnitValues.Dxa };
            Shading shading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            tcp4.Append(tcw5);
            tcp4.Append(shading1);

            Paragraph p7 = new Paragraph();
            ParagraphProperties pp11 = new ParagraphProperties();
            Justification j8 = new Justification() { Val = JustificationValues.Left };

            pp11.Append(j8);

            Run r7 = new Run();
            RunProperties rp7 = new RunProperties();
            FontSize fs8 = new FontSize() { Val = "20" };
            FontSizeComplexScript fscs5 = new FontSizeComplexScript() { Val = "20" };

            rp7.Append(fs8);
            rp7.Append(fscs5);
            Text t11 = new Text();
            // FloorNum is zero-based, so floor index 2 is labelled "Floor 3".
            t11.Text = "Floor " + (FloorNum + 1).ToString();

            r7.Append(rp7);
            r7.Append(t11);
            p7.Append(pp11);
            p7.Append(r7);

            tc3.Append(tcp4);
            tc3.Append(p7);

            tr1.Append(tc3);

            // Each width after the first adds one data cell, and cell i reads mode i - 1; four
            // widths give a label plus modes 0, 1 and 2, so AllCollapseModes must have at least
            // Length - 1 entries.
            for (int i = 1; i < AllColumnWidths.Length; i++)
            {
                TableCell tc4 = new TableCell();
                TableCellProperties tcp5 = new TableCellProperties();
                TableCellWidth tcw6 = new TableCellWidth() { Width = AllColumnWidths[i].ToString(), Type = TableWidthUnitValues.Dxa };
                Shading shading2 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

                tcp5.Append(tcw6);
                tcp5.Append(shading2);

                Paragraph p8 = new Paragraph();
                ParagraphProperties pp12 = new ParagraphProperties();
                Justification j9 = new Justification() { Val = JustificationValues.Left };

                pp12.Append(j9);

                Run r8 = new Run();
                RunProperties rp8 = new RunProperties();
                FontSize fs9 = new FontSize() { Val = "20" };
                FontSizeComplexScript fscs6 = new FontSizeComplexScript() { Val = "20" };

                rp8.Append(fs9);
                rp8.Append(fscs6);
                Text t12 = new Text();
                // The value is written with its plain ToString form, with no rounding or unit
                // added here.
                t12.Text = AllCollapse.AllCollapseModes[i - 1].GetFloorPercentage(FloorNum).ToString();

                r8.Append(rp8);
                r8.Append(t12);
                p8.Append(pp12);
                p8.Append(r8);

                tc4.Append(tcp5);
                tc4.Append(p8);

                tr1.Append(tc4);
            }

            return tr1;
        }
//////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        internal Table GenerateCollapseConseqTable(clsCollapseModes AllCollapse)
        {
            // Properties, then grid, then rows: the schema requires tblPr and tblGrid to come
            // before any row.
            Table t5 = new Table();

            t5.Append(GenerateCollapseConseqTableProps());
            t5.Append(GenerateCollapseConseqTableGrid());

            //Header Rows
            t5.Append(GenerateCollapseConseqTableRow1());
            // The two header rows come first so they sit above every mode block.
            t5.Append(GenerateCollapseConseqTableRow2());

            //Now generate one row for each floor of each mode
            for (int i = 0; i < AllCollapse.NumModes; i++)
            {
                //Add the mode number row
                t5.Append(GenerateCollapseConseqTableRowModeStart(i));

                // Floors run from the highest index down to 0; with NumFloors = 3 the rows are
                // added for 2, 1, 0. With NumModes of 0 the table holds only its two header rows.
                for (int j = AllCollapse.NumFloors - 1; j >= 0; j--)
                {
                    // The mode is looked up again for each floor row, using the same index i as
                    // the label row above it.
                    t5.Append(GenerateCollapseConseqTableRowModeFloor(AllCollapse.GetCollapseMode(i), j));
                }
            }

            return t5;
        }    
//////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        internal TableProperties GenerateCollapseConseqTableProps()
        {
            TableProperties tp4 = new TableProperties();
            // A width of 0 with type Auto leaves the table width unset, so the layout follows the
            // grid columns.
            TableWidth tw3 = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            TableLook tl2 = new TableLook() { Val = "04A0" };

            tp4.Append(tw3);
            tp4.Append(tl2);

            return tp4;
        }
//////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        internal TableGrid GenerateCollapseConseqTableGrid()
        {
            TableGrid tg2 = new TableGrid();
            // Four columns of 1915 plus one of 1916 total 9576 dxa; the header rows' cell widths
            // and spans are built from these values.
            GridColumn gc1 = new GridColumn() { Width = "1915" };
            GridColumn gc2 = new GridColumn() { Width = "1915" };
            GridColumn gc3 = new GridColumn() { Width = "1915" };
            GridColumn gc4 = new GridColumn() { Width = "1915" };
            GridColumn gc5 = new GridColumn() { Width = "1916" };

            tg2.Append(gc1);
            tg2.Append(gc2);
            tg2.Append(gc3);
            tg2.Append(gc4);
            tg2.Append(gc5);

            return tg2;
        }
    }
}

/*
 * Builds the parts of the residual-drift table for the Word report: table properties, a grid of
 * column widths, a header row of earthquake labels, and data rows read from an EDP array for one
 * floor. Every cell has the same shape: a width in twentieths of a point (Dxa), clear shading, a
 * left-justified paragraph, and a run at font size 20 half-points (10 pt). The same
 * AllColumnWidths array should feed the grid and both row builders so that cells line up with grid
 * columns. The header row takes its cell count from NumEQs rather than from the array length.
 */
using PactNet.BuildingProject;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        /// <summary>
        /// Builds the table-level settings: automatic width, single borders on every edge and on
        /// the inside lines, a fixed layout, and look flags for header styling.
        /// </summary>
        internal TableProperties GenerateResidualDriftTableProperties()
        {
            // Create an instance of the Table Properties class.
            TableProperties tprop = new TableProperties();

            // Create a TableWidth instance and set its values.
            TableWidth tableWidth = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };

            // Create a TableBorders instance.
            TableBorders tbBorders = new TableBorders();
            // Border Size is in eighths of a point, so 4 gives a half-point line. Space 0 adds no
            // padding between the border and the text.
            TopBorder topBorder = new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Color = "auto", Size = 4U, Space = 0U };
            LeftBorder leftBorder = new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Color = "auto", Size = 4U, Space = 0U };
            BottomBorder bottomBorder = new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Color = "auto", Size = 4U, Space = 0U };
            RightBorder rightBorder = new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Color = "auto", Size = 4U, Space = 0U };
            InsideHorizontalBorder insideHBorder = new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Color = "auto", Size = 4U, Space = 0U };
            InsideVerticalBorder insideVBorder = new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Color = "auto", Size = 4U, Space = 0U };
            tbBorders.Append(topBorder);
            tbBorders.Append(leftBorder);
            tbBorders.Append(bottomBorder);
            tbBorders.Append(rightBorder);
            tbBorders.Append(insideHBorder);
            tbBorders.Append(insideVBorder);

            // Create a TableLayout instance.
            TableLayout tl = new TableLayout() { Type = TableLayoutValues.Fixed };
            // Val is the hex bitmask form of the boolean flags set below: first-row and
            // first-column formatting on, vertical banding off.
            TableLook tLook = new TableLook()
            {
                Val = "04A0",
                FirstRow = true,
                LastRow = false,
                FirstColumn = true,
                LastColumn = false,
                NoHorizontalBand = false,
                NoVerticalBand = true
            };

            // Append the Table Width, border, layout and look instances to the Table Properties.
            tprop.Append(tableWidth);
            // Children are appended in the schema order for table properties (width, borders,
            // layout, look); Word can reject or misread elements that are out of order.
            tprop.Append(tbBorders);
            tprop.Append(tl);
            tprop.Append(tLook);
            return tprop;
        }

        /// <summary>
        /// Adds one GridColumn for each width, in array order, with widths written as integer
        /// strings in twentieths of a point. An empty array gives an empty grid.
        /// </summary>
        internal TableGrid GetResidualDriftTableGrid(int[] AllColumnWidths)
        {
            TableGrid tGrid = new TableGrid();

            for (int i = 0; i < AllColumnWidths.Length; i++)
            {
                GridColumn gridCol = new GridColumn() { Width = AllColumnWidths[i].ToString() };
                tGrid.Append(gridCol);
            }

            return tGrid;
        }

        /// <summary>
        /// Makes one cell for each earthquake, labelled EQ1 to EQn. Cell i takes its width from
        /// AllColumnWidths[i], so the array needs at least NumEQs entries or an
        /// IndexOutOfRangeException is thrown. If NumEQs is zero or negative, the row has no cells.
        /// </summary>
        internal TableRow GetResidualDriftTableHeaderRow(int NumEQs, int[] AllColumnWidths)
        {
            TableRow tr = new TableRow();

            for (int i = 0; i < NumEQs; i++)
            {
                TableCell tc = new TableCell();

                // Specify the width property of the table cell.
                TableCellProperties tcp = new TableCellProperties();
                // Dxa means twentieths of a point, so a width of 1440 is one inch.
                TableCellWidth tcw = new TableCellWidth() { Width = AllColumnWidths[i].ToString(), Type = TableWidthUnitValues.Dxa };
                Shading CellShading = new Shading()
                {
                    Val = ShadingPatternValues.Clear,
                    Color = "auto",
                    Fill = "auto"
                };
                tcp.Append(tcw);
                tcp.Append(CellShading);

                Paragraph p = new Paragraph();
                // Specify the alignment of the table cell content.
                ParagraphProperties pp = new ParagraphProperties();
                Justification jc = new Justification() { Val = JustificationValues.Left };
                // The paragraph-mark properties size the paragraph mark itself, separately from
                // the run properties below. Both are set to 20 half-points so the cell height
                // stays the same as the text.
                ParagraphMarkRunProperties prpMark = new ParagraphMarkRunProperties();
                FontSize fontSize = new FontSize() { Val = "20" };
                FontSizeComplexScript fontSize2 = new FontSizeComplexScript() { Val = "20" };
                prpMark.Append(fontSize);
                prpMark.Append(fontSize2);

                pp.Append(jc);
                pp.Append(prpMark);
                Run r = new Run();
                RunProperties rp = new RunProperties();
                FontSize rfontSize = new FontSize() { Val = "20" };
                FontSizeComplexScript rfontSize2 = new FontSizeComplexScript() { Val = "20" };
                rp.Append(rfontSize);
                rp.Append(rfontSize2);

                // For i = 0 the label is "EQ1".
                Text txt = new Text()
                {
                    Text = "EQ" + (i + 1).ToString()
                };

                // Run properties must come before the text inside a run for Word to apply them.
                r.Append(rp);
                r.Append(txt);
                p.Append(pp);
                p.Append(r);

                tc.Append(tcp);
                tc.Append(p);
                tr.Append(tc);
            }

            return tr;
        }

        /// <summary>
        /// Makes one cell for each entry in AllColumnWidths, so the width array, not EDPArray, sets
        /// the number of cells. Column i shows EDPArray.GetValue(i, FloorNum): the column index is
        /// the first argument and the floor the second. For example, with three widths and FloorNum
        /// 2, the cells read entries (0,2), (1,2) and (2,2).
        /// </summary>
        internal TableRow GetResidualDriftTableRow(clsEDPArray EDPArray, int FloorNum, int[] AllColumnWidths)
        {
            TableRow tr = new TableRow();

            for (int i = 0; i < AllColumnWidths.Length; i++)
            {
                TableCell tc = new TableCell();

                // Specify the width property of the table cell.
                TableCellProperties tcp = new TableCellProperties();
                TableCellWidth tcw = new TableCellWidth() { Width = AllColumnWidths[i].ToString(), Type = TableWidthUnitValues.Dxa };
                Shading CellShading = new Shading()
                {
                    Val = ShadingPatternValues.Clear,
                    Color = "auto",
                    Fill = "auto"
                };
                tcp.Append(tcw);
                tcp.Append(CellShading);

                Paragraph p = new Paragraph();
                // Specify the alignment of the table cell content.
                ParagraphProperties pp = new ParagraphProperties();
                Justification jc = new Justification() { Val = JustificationValues.Left };
                ParagraphMarkRunProperties prpMark = new ParagraphMarkRunProperties();
                FontSize fontSize = new FontSize() { Val = "20" };
                FontSizeComplexScript fontSize2 = new FontSizeComplexScript() { Val = "20" };
                prpMark.Append(fontSize);
                prpMark.Append(fontSize2);

                pp.Append(jc);
                pp.Append(prpMark);
                Run r = new Run();
                RunProperties rp = new RunProperties();
                FontSize rfontSize = new FontSize() { Val = "20" };
                FontSizeComplexScript rfontSize2 = new FontSizeComplexScript() { Val = "20" };
                rp.Append(rfontSize);
                rp.Append(rfontSize2);

                // The cell text is the Value of that entry converted with ToString; no rounding or
                // number format is applied here.
                Text txt = new Text()
                {
                    Text = EDPArray.GetValue(i, FloorNum).Value.ToString()
                };

                r.Append(rp);
                r.Append(txt);
                p.Append(pp);
                p.Append(r);

                // Cell properties must come before the paragraph. A table cell must also hold at
                // least one paragraph, so the paragraph is always appended, even when the text is
                // empty.
                tc.Append(tcp);
                tc.Append(p);
                tr.Append(tc);
            }

            return tr;
        }
    }
}

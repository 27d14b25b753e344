/*
 * Builds the collapse part of a Word project report as Open XML elements. GetAllCollapseSections
 * is the entry point: it returns either a single notice or the median, dispersion and mode count
 * followed by two headed tables. GenerateCollapseModeTable works out column widths once and passes
 * the same array to the grid, header and row builders, so every row has one cell per grid column.
 * The rows are a "Mode n" header, a conditional probability row, a third row, and then one row per
 * building floor.
 */
namespace PactNet.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;

    using Nevron.Chart;
    using Nevron.Chart.WinForm;

    using PactNet.BuildingProject;
    using PactNet.ResultManager;

    using OpenXMLUtils = DalvoVel.OpenXMLUtils;
    using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
    using Text = DocumentFormat.OpenXml.Wordprocessing.Text;

    /// <summary>
    /// Class to create a full Project Report
    /// </summary>
    public partial class clsProjectReport
    {
        #region Collapse

        /// <summary>
        /// The caller gets an ordered list of body-level elements to insert. When UseCollapse is
        /// false, the list holds only the notice paragraph and no table is built.
        /// </summary>
        internal List<OpenXmlElement> GetAllCollapseSections(clsCollapseModes AllCollapseModes)
        {
            List<OpenXmlElement> AllElements = new List<OpenXmlElement>();

            if (!AllCollapseModes.UseCollapse)
            {
                AllElements.Add(OpenXMLUtils.GenerateParagraph(20, "Not using Collapse"));
            }
            else
            {
                AllElements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Median Sa(T)", 3, AllCollapseModes.Median.ToString()));
                AllElements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Dispersion", 3, AllCollapseModes.Beta.ToString()));
                AllElements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Number of Collape Modes", 1, AllCollapseModes.NumModes.ToString()));
                AllElements.Add(OpenXMLUtils.GenerateBlankLine(20));
                // KeepNext sets Word's "keep with next" on the heading, so the heading stays on
                // the same page as the table that follows it. The consequences heading below works
                // the same way.
                AllElements.Add(OpenXMLUtils.GenerateParagraph(20, "Collapse Modes", new OpenXmlElement[] { new KeepNext() }));
                AllElements.Add(GenerateCollapseModeTable(AllCollapseModes));
                AllElements.Add(OpenXMLUtils.GenerateBlankLine(20));
                AllElements.Add(OpenXMLUtils.GenerateParagraph(20, "Collapse Consequences", new OpenXmlElement[] { new KeepNext() }));
                AllElements.Add(GenerateCollapseConseqTable(AllCollapseModes));
            }

            return AllElements;
        }

        /// <summary>
        /// Column 0 is the label column and each later column is one collapse mode, so the number
        /// of columns is NumModes + 1. Widths are in twentieths of a point (dxa), which matches the
        /// Dxa cell widths used by the row builders.
        /// </summary>
        internal Table GenerateCollapseModeTable(clsCollapseModes AllCollapse)
        {
            int TableWidth = 9575;

            // Example: with NumModes = 3, the array has 4 entries: 1915 and then (9575 - 1915) / 3
            // = 2553 for each mode column. Integer division drops the remainder of 1. With
            // NumModes = 0, only the label column exists.
            int[] AllColumnWidths = new int[AllCollapse.NumModes + 1];
            AllColumnWidths[0] = 1915;

            for (int i = 0; i < AllCollapse.NumModes; i++)
            {
                AllColumnWidths[i + 1] = (TableWidth - AllColumnWidths[0]) / AllCollapse.NumModes;
            }

            // Create an empty table.
            Table table = new Table();

            // The Open XML schema requires the table properties, then the grid, then the rows, so
            // these appends must keep this order.
            table.Append(this.GenerateCollapeModeTableProps());
            table.Append(this.GenerateCollapeModeTableGrid(AllColumnWidths));
            table.Append(this.GenerateCollapeModeTableHeaderRow(AllColumnWidths));
            table.Append(this.GenerateCollapeModeTableRow2(AllCollapse, AllColumnWidths));
            table.Append(GenerateCollapeModeTableRow3(TableWidth, AllColumnWidths.Length));

            // Floor rows go from the highest index down to 0, so the top floor is listed first
            // under the three fixed rows.
            for (int i = CurrentProject.Building.NumFloors - 1; i >= 0; i--)
            {
                var currFloor = CurrentProject.Building.GetFloor(i);
                table.Append(this.GenerateCollapeModeTableRow(AllCollapse, i, AllColumnWidths));
            }

            return table;
        }

        internal TableProperties GenerateCollapeModeTableProps()
        {
            var tableProp = new TableProperties();
            // A width of "0" with type Auto lets Word size the table from its grid and cell
            // widths.
            var tableWidth = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            var tableLook = new TableLook() { Val = "04A0" };

            tableProp.Append(tableWidth);
            tableProp.Append(tableLook);

            return tableProp;
        }

        /// <summary>
        /// One GridColumn per entry of AllColumnWidths, in the same order. The cell widths in each
        /// row must use this same array so the cells line up with the grid.
        /// </summary>
        internal TableGrid GenerateCollapeModeTableGrid(int[] AllColumnWidths)
        {
            TableGrid tableGrid = new TableGrid();

            for (int i = 0; i < AllColumnWidths.Length; i++)
            {
                GridColumn curCol = new GridColumn() { Width = AllColumnWidths[i].ToString() };
                tableGrid.Append(curCol);
            }

            return tableGrid;
        }

        internal TableRow GenerateCollapeModeTableHeaderRow(int[] AllColumnWidths)
        {
            TableRow row = new TableRow();

            // The top-left cell gets a paragraph with no run. A table cell must contain at least
            // one paragraph even when it shows no text.
            TableCell cell = new TableCell();

            TableCellProperties cellProperties = new TableCellProperties();
            TableCellWidth cellWidth = new TableCellWidth() { Width = AllColumnWidths[0].ToString(), Type = TableWidthUnitValues.Dxa };
            Shading shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            cellProperties.Append(cellWidth);
            cellProperties.Append(shading);

            // Paragraph 
            Paragraph cellParagraph = new Paragraph();
            ParagraphProperties paraProperties = new ParagraphProperties();
            Justification justification = new Justification() { Val = JustificationValues.Left };

            paraProperties.Append(justification);

            cellParagraph.Append(paraProperties);

            cell.Append(cellProperties);
            cell.Append(cellParagraph);

            row.Append(cell);

            // Other columns 
            for (int i = 1; i < AllColumnWidths.Length; i++)
            {
                // New property, paragraph and run objects are built for every cell. An Open XML
                // element can belong to only one parent, so appending an element that is already
                // attached elsewhere throws.
                cell = new TableCell();

                cellProperties = new TableCellProperties();
                cellWidth = new TableCellWidth() { Width = AllColumnWidths[i].ToString(), Type = TableWidthUnitValues.Dxa };
                shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

                cellProperties.Append(cellWidth);
                cellProperties.Append(shading);

                // Paragraph 
                cellParagraph = new Paragraph();
                paraProperties = new ParagraphProperties();
                justification = new Justification() { Val = JustificationValues.Left };
                paraProperties.Append(justification);

                // Run & Run Properties
                Run cellRun = new Run();
                RunProperties runProperties = new RunProperties();
                // FontSize is measured in half-points, so "20" gives 10 pt text. The
                // complex-script size is set to match.
                FontSize fontSize = new FontSize() { Val = "20" };
                FontSizeComplexScript fontSizeComplex = new FontSizeComplexScript() { Val = "20" };
                runProperties.Append(fontSize);
                runProperties.Append(fontSizeComplex);
                cellRun.Append(runProperties);
                cellRun.Append(new Text() { Text = "Mode " + i.ToString() });

                cellParagraph.Append(paraProperties);
                cellParagraph.Append(cellRun);

                cell.Append(cellProperties);
                cell.Append(cellParagraph);

                row.Append(cell);
            }

            return row;
        }

        /// <summary>
        /// The label cell reads "Conditional Prob", and each mode column shows that mode's
        /// Probability as formatted by ToString.
        /// </summary>
        internal TableRow GenerateCollapeModeTableRow2(clsCollapseModes AllCollapse, int[] AllColumnWidths)
        {
            TableRow row = new TableRow();

            TableCell cell = new TableCell();


            TableCellProperties cellProperties = new TableCellProperties();
            TableCellWidth cellWidth = new TableCellWidth() { Width = AllColumnWidths[0].ToString(), Type = TableWidthUnitValues.Dxa };
            Shading shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            cellProperties.Append(cellWidth);
            cellProperties.Append(shading);

            // Paragraph 
            Paragraph cellParagraph = new Paragraph();
            ParagraphProperties paraProperties = new ParagraphProperties();
            Justification justification = new Justification() { Val = JustificationValues.Left };

            paraProperties.Append(justification);

            // Run & Run Properties
            Run cellRun = new Run();

            FontSize fontSize = new FontSize() { Val = "20" };
            FontSizeComplexScript fontSizeComplex = new FontSizeComplexScript() { Val = "20" };
            RunProperties runProperties = new RunProperties();
            runProperties.Append(fontSize);
            runProperties.Append(fontSizeComplex);

            cellRun.Append(runProperties);
            cellRun.Append(new Text() { Text = "Conditional Prob" });

            cellParagraph.Append(paraProperties);
            cellParagraph.Append(cellRun);

            cell.Append(cellProperties);
            cell.Append(cellParagraph);

            row.Append(cell);

            for (int i = 1; i < AllColumnWidths.Length; i++)
            {

                cell = new TableCell();

                cellProperties = new TableCellProperties();
                cellWidth = new TableCellWidth() { Width = AllColumnWidths[i].ToString(), Type = TableWidthUnitValues.Dxa };
                shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

                cellProperties.Append(cellWidth);
                cellProperties.Append(shading);

                // Paragraph 
                cellParagraph = new Paragraph();
                paraProperties = new ParagraphProperties();
                justification = new Justification() { Val = JustificationValues.Left };

                paraProperties.Append(justification);

                // Run & Run Properties
                cellRun = new Run();

                fontSize = new FontSize() { Val = "20" };
                fontSizeComplex = new FontSizeComplexScript() { Val = "20" };
                runProperties = new RunProperties();
                runProperties.Append(fontSize);
                runProperties.Append(fontSizeComplex);

                cellRun.Append(runProperties);
                // Column i holds mode i - 1, because column 0 is the label. AllCollapseModes must
                // hold at least NumModes entries, or this indexing goes out of range.
                cellRun.Append(new Text() { Text = AllCollapse.AllCollapseModes[i - 1].Probability.ToString() });

                cellParagraph.Append(paraProperties);
                cellParagraph.Append(cellRun);

                cell.Append(cellProperties);
                cell.Append(cellParagraph);

                row.Append(cell);
            }

            return row;
        }
        #endregion
    }
}

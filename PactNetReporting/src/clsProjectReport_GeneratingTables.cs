/*
 * Builds the Word tables for the project report with the OpenXML SDK: floor population,
 * performance groups by floor and direction, hourly population rows, and the consequence tables of
 * one damage state. Each table starts from GenerateStoryDataTableProperties and a grid built by
 * GenerateReportTableGrid, with column widths in Dxa (twentieths of a point). Its rows come from
 * GenerateReportRow, which is given the same width array so each cell width matches its grid
 * column. Floor loops run from the top floor, NumFloors, down to floor 0. Consequence tables are
 * shifted right by a caller-given indent.
 */
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using PactNet.BuildingProject;
using PactNet.Fragilities;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        #region Floor population, performance group and hourly population tables

        /// <summary>
        /// Gives a bold header row and then one row per floor from NumFloors down to 0 inclusive,
        /// so NumFloors + 1 data rows; with NumFloors = 3 the rows are floors 3, 2, 1, 0.
        /// </summary>
        internal Table GenerateFloorPopulationTable()
        {
            Table table = new Table(GenerateStoryDataTableProperties(), GenerateReportTableGrid(1645, 1080, 6840));
            table.Append(GenerateReportRow(true, new[] { 1645, 1080, 6840 }, "Floor Name", "Floor #", "Population Models"));
            for (int floor = this.CurrentProject.Building.NumFloors; floor >= 0; floor -= 1)
            {
                table.Append(GenerateFloorPopulationRow(this.CurrentProject.Building.GetFloor(floor)));
            }
            return table;
        }

        /// <summary>
        /// Walks each floor from the top down and each direction from 0 to MaxDir inclusive. Only
        /// floor/direction pairs with at least one performance group get a header row, which is
        /// followed by one row per group.
        /// </summary>
        internal Table GeneratePGTable()
        {
            int[] Widths = { 1278, 3510, 630, 1350, 720, 720, 630, 630 };
            Table table = new Table(GenerateStoryDataTableProperties(), GenerateReportTableGrid(Widths));
            table.Append(GenerateReportRow(true, Widths, "NISTR No", "Name", "Cor.", "Population Model", "EDP", "", "Qty", "Qty Unc."));
            for (int floor = this.CurrentProject.Building.NumFloors; floor >= 0; floor -= 1)
            {
                clsBuildingFloor thisFloor = this.CurrentProject.Building.GetFloor(floor);
                for (int Direction = 0; Direction <= Shared.Globals.MaxDir; Direction++)
                {
                    var PGs = thisFloor.GetDirection(Direction).PerformanceGroups;
                    // Skipping empty directions keeps header rows from appearing with no group
                    // rows under them.
                    if (PGs.Count == 0) { continue; }
                    table.Append(GeneratePGTableFloorDirHeaderRow(thisFloor, Direction));
                    foreach (clsPerformanceGroup PerfGroup in PGs)
                    {
                        table.Append(GeneratePGTableRow(PerfGroup));
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// The hour label comes from formatting a DateTime on a fixed date with "h tt", so Hour 13
        /// gives "1 PM" and Hour 0 gives "12 AM". Hour must be 0 to 23 or the DateTime constructor
        /// throws. Occupant fractions are scaled by 100 and rounded by "#0", so 0.456 shows as
        /// "46%".
        /// </summary>
        internal TableRow GeneratePopModelTable2Row(clsPopulationModel PopModel, int Hour)
        {
            return GenerateReportRow(false, new[] { 1818, 1620, 1530 }, new System.DateTime(2000, 1, 1, Hour, 0, 0).ToString("h tt"),
                (PopModel.GetWeekdayOccupantsByHour(Hour) * 100).ToString("#0") + "%", (PopModel.GetWeekendOccupantsByHour(Hour) * 100).ToString("#0") + "%");
        }

        /// <summary>
        /// A plain second header row for a five-column table: a blank first cell, then Median and
        /// Dispersion twice.
        /// </summary>
        internal TableRow GenerateCollapseConseqTableRow2()
        {
            return GenerateReportRow(false, new[] { 1915, 1915, 1915, 1915, 1916 }, "", "Median", "Dispersion", "Median", "Dispersion");
        }

        #endregion

        #region Consequence tables of a damage state

        /// <summary>
        /// Adds a header row, then two rows for the cost and time consequences. Each is cast to
        /// clsFragStandardConsequence, and the cast throws InvalidCastException if the object is of
        /// another type.
        /// </summary>
        internal Table GenerateCostAndTimeTable(clsFragConsequenceGroup Conseq, int ExtraIndent)
        {
            int[] Widths = { 1440, 1350, 1350, 1350, 1350, 1350 };
            Table table = GenerateIndentedTable(ExtraIndent, Widths);
            table.Append(GenerateReportRow(true, Widths, "", "Lower Qty", "Max Amount", "Upper Qty", "Min Amount", "Dispersion"));
            foreach (var Item in new[] { new { Name = "Repair Cost", Curve = (clsFragStandardConsequence)Conseq.CostConsequence }, new { Name = "Repair Time", Curve = (clsFragStandardConsequence)Conseq.TimeConsequence } })
            {
                // Values use default ToString, so number formatting follows the current culture.
                table.Append(GenerateReportRow(false, Widths, Item.Name + " (" + Item.Curve.CurveType.ToString() + ")", Item.Curve.LowerQuantity.ToString(),
                    Item.Curve.MaxAmount.ToString(), Item.Curve.UpperQuantity.ToString(), Item.Curve.MinAmount.ToString(), Item.Curve.Uncertainty.ToString()));
            }
            return table;
        }

        /// <summary>
        /// Has no header row, only two label/value rows.
        /// </summary>
        internal Table GenerateRedTagTable(clsFragConsequenceGroup Conseq, int ExtraIndent)
        {
            int[] Widths = { 1440, 1350 };
            Table table = GenerateIndentedTable(ExtraIndent, Widths);
            table.Append(GenerateReportRow(false, Widths, "Median", Conseq.RedTagMedian.ToString()));
            table.Append(GenerateReportRow(false, Widths, "Dispersion", Conseq.RedTagBeta.ToString()));
            return table;
        }

        internal Table GenerateCollapseTable(clsFragConsequenceGroup Conseq, int ExtraIndent)
        {
            int[] Widths = { 1440, 1350, 1350 };
            Table table = GenerateIndentedTable(ExtraIndent, Widths);
            table.Append(GenerateReportRow(true, Widths, "", "Median", "Dispersion"));
            table.Append(GenerateReportRow(false, Widths, "Fatality Rate", Conseq.AffectedDeathRate.ToString(), Conseq.AffectedDeathRateBeta.ToString()));
            table.Append(GenerateReportRow(false, Widths, "Injury Rate", Conseq.AffectedInjuryRate.ToString(), Conseq.AffectedInjuryRateBeta.ToString()));
            return table;
        }

        #endregion

        #region Plain table parts

        /// <summary>
        /// Replaces the indentation in the story-data properties with ExtraIndent in Dxa, so 720
        /// moves the table half an inch (720 / 1440).
        /// </summary>
        internal Table GenerateIndentedTable(int ExtraIndent, int[] Widths)
        {
            TableProperties tableProp = GenerateStoryDataTableProperties();
            tableProp.TableIndentation = new TableIndentation() { Width = ExtraIndent, Type = TableWidthUnitValues.Dxa };
            return new Table(tableProp, GenerateReportTableGrid(Widths));
        }

        /// <summary>
        /// Gives one GridColumn per width, in argument order.
        /// </summary>
        internal TableGrid GenerateReportTableGrid(params int[] Widths)
        {
            return new TableGrid(Widths.Select(Width => new GridColumn() { Width = Width.ToString() }));
        }

        /// <summary>A row of plain 10 pt text cells, bold for a header row.</summary>
        internal TableRow GenerateReportRow(bool IsHeader, int[] Widths, params string[] CellTexts)
        {
            // CantSplit keeps each row on one page. The loop is driven by CellTexts, so Widths
            // needs at least as many entries or indexing throws IndexOutOfRangeException, and
            // extra widths are ignored. FontSize is in half-points, so "20" is 10 pt. In header
            // rows, KeepNext keeps the header with the row that follows.
            TableRow tr = new TableRow(new TableRowProperties(new CantSplit()));
            for (int i = 0; i < CellTexts.Length; i++)
            {
                ParagraphProperties pp = new ParagraphProperties(new Justification() { Val = JustificationValues.Left });
                RunProperties rp = new RunProperties(new FontSize() { Val = "20" });
                if (IsHeader)
                {
                    pp.KeepNext = new KeepNext();
                    rp.Bold = new Bold();
                }
                tr.Append(new TableCell(
                    new TableCellProperties(
                        new TableCellWidth() { Width = Widths[i].ToString(), Type = TableWidthUnitValues.Dxa },
                        new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" }),
                    new Paragraph(pp, new Run(rp, new Text(CellTexts[i])))));
            }
            return tr;
        }

        #endregion
    }
}

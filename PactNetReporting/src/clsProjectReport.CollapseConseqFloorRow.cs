/*
 * Builds one five-cell Word table row for a single floor under a given collapse mode, using the
 * Open XML SDK. The first cell labels the floor, and the other four hold that floor's death rate,
 * death-rate beta, injury rate and injury-rate beta, read from the collapse mode object. Every
 * cell has the same structure: cell properties, then a left-justified paragraph with a 10 pt run.
 * The row comes back detached, so the caller must append it to a table whose columns follow this
 * order.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        /// <summary>
        /// FloorNum is zero-based: it is passed unchanged to the collapse mode getters, but shown
        /// one higher in the label. Each cell builds its own fresh property, paragraph and run
        /// objects. An Open XML element can have only one parent, so reusing an instance across
        /// cells would throw when it is appended a second time.
        /// </summary>
        internal TableRow GenerateCollapseConseqTableRowModeFloor(BuildingProject.clsCollapseMode CollapseMode, int FloorNum)
        {
            TableRow tr1 = new TableRow();

            //Cell 1
            TableCell tc1 = new TableCell();
            TableCellProperties tcp1 = new TableCellProperties();
            // Widths are in dxa, twentieths of a point. Four cells of 1915 plus a last cell of
            // 1916 give a row total of 9576.
            TableCellWidth tcw1 = new TableCellWidth() { Width = "1915", Type = TableWidthUnitValues.Dxa };
            // A Clear pattern with auto colour and auto fill means the cell gets no background
            // shading.
            Shading sha1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            // The cell properties are appended to the cell before its paragraph (see the tc1
            // appends), because the schema requires tcPr to be the cell's first child.
            tcp1.Append(tcw1); tcp1.Append(sha1);
            //Cell 1 Paragraph
            Paragraph p1 = new Paragraph();
            ParagraphProperties pp1 = new ParagraphProperties();
            Justification jpp1 = new Justification() { Val = JustificationValues.Left };
            pp1.Append(jpp1);
            //Cell 1 Paragraph Run
            Run r1 = new Run();
            RunProperties rp1 = new RunProperties();
            // Font sizes are given in half-points, so "20" means 10 pt. The complex-script size is
            // set to match, so right-to-left or complex-script text renders at the same size.
            FontSize fss1 = new FontSize() { Val = "20" };
            FontSizeComplexScript fscs1 = new FontSizeComplexScript() { Val = "20" };
            rp1.Append(fss1); rp1.Append(fscs1);
            Text t1 = new Text();
            // For example, FloorNum 0 produces "Floor 1" and FloorNum 4 produces "Floor 5".
            t1.Text = "Floor " + (FloorNum + 1).ToString();
            r1.Append(rp1); r1.Append(t1);
            // Paragraph properties go in before the run, and run properties before the text,
            // because Word expects the properties element first in each parent.
            p1.Append(pp1); p1.Append(r1);
            tc1.Append(tcp1); tc1.Append(p1);

            //Cell 2
            TableCell tc2 = new TableCell();
            TableCellProperties tcp2 = new TableCellProperties();
            TableCellWidth tcw2 = new TableCellWidth() { Width = "1915", Type = TableWidthUnitValues.Dxa };
            Shading sha2 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tcp2.Append(tcw2); tcp2.Append(sha2);
            //Cell 2 Paragraph
            Paragraph p2 = new Paragraph();
            ParagraphProperties pp2 = new ParagraphProperties();
            Justification jpp2 = new Justification() { Val = JustificationValues.Left };
            pp2.Append(jpp2);
            //Cell 2 Paragraph Run
            Run r2 = new Run();
            RunProperties rp2 = new RunProperties();
            FontSize fss2 = new FontSize() { Val = "20" };
            FontSizeComplexScript fscs2 = new FontSizeComplexScript() { Val = "20" };
            rp2.Append(fss2); rp2.Append(fscs2);
            Text t2 = new Text();
            // The value is formatted with the default ToString, so the decimal separator and digit
            // count follow the current culture and the value's own type.
            t2.Text = CollapseMode.GetFloorDeathRates(FloorNum).ToString();
            r2.Append(rp2); r2.Append(t2);
            p2.Append(pp2); p2.Append(r2);
            tc2.Append(tcp2); tc2.Append(p2);

            //Cell 3
            TableCell tc3 = new TableCell();
            TableCellProperties tcp3 = new TableCellProperties();
            TableCellWidth tcw3 = new TableCellWidth() { Width = "1915", Type = TableWidthUnitValues.Dxa };
            Shading sha3 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tcp3.Append(tcw3); tcp3.Append(sha3);
            //Cell 3 Paragraph
            Paragraph p3 = new Paragraph();
            ParagraphProperties pp3 = new ParagraphProperties();
            Justification jpp3 = new Justification() { Val = JustificationValues.Left };
            pp3.Append(jpp3);
            //Cell 3 Paragraph Run
            Run r3 = new Run();
            RunProperties rp3 = new RunProperties();
            FontSize fss3 = new FontSize() { Val = "20" };
            FontSizeComplexScript fscs3 = new FontSizeComplexScript() { Val = "20" };
            rp3.Append(fss3); rp3.Append(fscs3);
            Text t3 = new Text();
            // This is the beta for the same floor's death rate in the previous cell, formatted the
            // same way.
            t3.Text = CollapseMode.GetFloorDeathRateBeta(FloorNum).ToString();
            r3.Append(rp3); r3.Append(t3);
            p3.Append(pp3); p3.Append(r3);
            tc3.Append(tcp3); tc3.Append(p3);

            //Cell 4
            TableCell tc4 = new TableCell();
            TableCellProperties tcp4 = new TableCellProperties();
            TableCellWidth tcw4 = new TableCellWidth() { Width = "1915", Type = TableWidthUnitValues.Dxa };
            Shading sha4 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tcp4.Append(tcw4); tcp4.Append(sha4);
            //Cell 4 Paragraph
            Paragraph p4 = new Paragraph();
            ParagraphProperties pp4 = new ParagraphProperties();
            Justification jpp4 = new Justification() { Val = JustificationValues.Left };
            pp4.Append(jpp4);
            //Cell 4 Paragraph Run
            Run r4 = new Run();
            RunProperties rp4 = new RunProperties();
            FontSize fss4 = new FontSize() { Val = "20" };
            FontSizeComplexScript fscs4 = new FontSizeComplexScript() { Val = "20" };
            rp4.Append(fss4); rp4.Append(fscs4);
            Text t4 = new Text();
            // This cell repeats the cell 2 pattern with the floor's injury rate.
            t4.Text = CollapseMode.GetFloorInjuryRates(FloorNum).ToString();
            r4.Append(rp4); r4.Append(t4);
            p4.Append(pp4); p4.Append(r4);
            tc4.Append(tcp4); tc4.Append(p4);

            //Cell 5
            TableCell tc5 = new TableCell();
            TableCellProperties tcp5 = new TableCellProperties();
            // The last column is one dxa wider than the others, which brings the row total to
            // 9576.
            TableCellWidth tcw5 = new TableCellWidth() { Width = "1916", Type = TableWidthUnitValues.Dxa };
            Shading sha5 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tcp5.Append(tcw5); tcp5.Append(sha5);
            //Cell 5 Paragraph
            Paragraph p5 = new Paragraph();
            ParagraphProperties pp5 = new ParagraphProperties();
            Justification jpp5 = new Justification() { Val = JustificationValues.Left };
            pp5.Append(jpp5);
            //Cell 5 Paragraph Run
            Run r5 = new Run();
            RunProperties rp5 = new RunProperties();
            FontSize fss5 = new FontSize() { Val = "20" };
            FontSizeComplexScript fscs5 = new FontSizeComplexScript() { Val = "20" };
            rp5.Append(fss5); rp5.Append(fscs5);
            Text t5 = new Text();
            // This is the injury-rate beta that pairs with cell 4.
            t5.Text = CollapseMode.GetFloorInjuryRateBeta(FloorNum).ToString();
            r5.Append(rp5); r5.Append(t5);
            p5.Append(pp5); p5.Append(r5);
            tc5.Append(tcp5); tc5.Append(p5);

            // Cells are appended in column order, so any header row built for this table must list
            // its columns in the same sequence.
            tr1.Append(tc1);
            tr1.Append(tc2);
            tr1.Append(tc3);
            tr1.Append(tc4);
            tr1.Append(tc5);
            return tr1;
        }
    }
}

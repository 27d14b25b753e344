/*
 * Builds the header row that opens each floor and direction block of the performance group table.
 * The row is a single bold 9-point cell spanning all eight columns, labelled like "Roof (5) -
 * Direction 2". It is returned unattached, for the caller to insert ahead of the matching data
 * rows.
 */
using PactNet.BuildingProject;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using PactNet.ResultManager;
using PactNet.Results;
using Nevron.Chart;
using NCF = Nevron.Chart.WinForm;
using PactNet.Fragilities;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Linq;


namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        internal TableRow GeneratePGTableFloorDirHeaderRow(clsBuildingFloor FloorObject, int Direction)
        {

            // make a table row headered with a floor number
            TableRow tr = new TableRow();
            TableCell tc = new TableCell();
            TableCellProperties tpc = new TableCellProperties();
            // 9468 dxa is the sum of the eight cell widths in GeneratePGTableRow
            // (1278+3510+630+1350+720+720+630+630). Together with GridSpan 8, this lines the
            // header up with the data rows below it.
            TableCellWidth tcw = new TableCellWidth() { Width = "9468", Type = TableWidthUnitValues.Dxa };
            GridSpan gs = new GridSpan() { Val = 8 };
            Shading shd = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tpc.Append(tcw);
            tpc.Append(gs);
            tpc.Append(shd);

            // create the paragraph
            Paragraph par = new Paragraph();
            ParagraphProperties pp = new ParagraphProperties();
            Justification jus = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties rpm = new ParagraphMarkRunProperties();
            Bold bld = new Bold();
            FontSize fs = new FontSize() { Val = "18" };
            rpm.Append(bld);
            rpm.Append(fs);
            pp.Append(jus);
            // KeepNext holds this header on the same page as the next paragraph, so a floor
            // heading is not stranded at the foot of a page.
            pp.KeepNext = new KeepNext();
            pp.Append(rpm);
            

            // create the run
            Run r = new Run();
            RunProperties rp = new RunProperties();
            Bold rb = new Bold();
            FontSize rf = new FontSize() { Val = "18" };
            rp.Append(rb);
            rp.Append(rf);
            Text t = new Text();
            // FloorNum is shown one-based: FloorName "Roof" with FloorNum 4 displays "Roof (5)".
            t.Text = FloorObject.FloorName + " (" + (FloorObject.FloorNum + 1).ToString() + ") - ";
            // Direction 2 means non-directional; any other value prints as Direction+1, so 0 gives
            // "Direction 1".
            if (Direction == 2) { t.Text += "Non-Directional"; }
            else { t.Text += "Direction " + (Direction + 1).ToString(); }
            r.Append(rp);
            r.Append(t);

            // finish up
            par.Append(pp);
            par.Append(r);
            tc.Append(tpc);
            tc.Append(par);
            tr.Append(tc);

            return tr;
        }
    }
}

/*
 * Builds the full-width row that starts each collapse mode's block in the consequence table.
 * GenerateCollapseConseqTable appends it once per mode, before that mode's floor rows.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        ////Writes the Mode information
        internal TableRow GenerateCollapseConseqTableRowModeStart(int ModeNum)
        {
            TableRow tr = new TableRow();
            TableCell tc = new TableCell();
            TableCellProperties tcpr = new TableCellProperties();
            // 9576 dxa with a span of 5 covers every column of the five-column grid, so the label
            // runs across the whole table.
            TableCellWidth tcw = new TableCellWidth() { Width = "9576", Type = TableWidthUnitValues.Dxa };
            GridSpan gs = new GridSpan() { Val = 5 };
            Shading sh = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            tcpr.Append(tcw);
            tcpr.Append(gs);
            tcpr.Append(sh);

            Paragraph p = new Paragraph();
            ParagraphProperties ppr = new ParagraphProperties();
            Justification j = new Justification() { Val = JustificationValues.Left };
            ppr.Append(j);

            Run run = new Run();
            RunProperties r = new RunProperties();
            FontSize fs = new FontSize() { Val = "20" };
            FontSizeComplexScript fsc = new FontSizeComplexScript() { Val = "20" };
            r.Append(fs);
            r.Append(fsc);
            // Bold is added after the size so the mode label stands out from the 10 pt floor rows
            // beneath it.
            r.Append(new Bold());

            run.Append(r);
            // ModeNum is zero-based and is shown one-based, so index 0 prints "Mode 1".
            Text txt = new Text("Mode " + (ModeNum + 1).ToString());
             run.Append(txt);

            p.Append(ppr);
            p.Append(run);

            tc.Append(tcpr);
            tc.Append(p);
            tr.Append(tc);

            return tr;
        }
    }
}

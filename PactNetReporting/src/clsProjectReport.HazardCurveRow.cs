/*
 * Builds one three-cell Word table row for a hazard curve listing: RunName, then SAT1, then MAFE,
 * each as 10-point text in its own fixed-width cell. The row is returned detached, so the caller
 * appends it to a table whose columns match these widths. The file also declares a delegate type
 * whose handlers receive a description string and a double progress value.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Nevron.Chart;

namespace PactNet.Reporting
{
	public partial class clsProjectReport
	{
		/// <summary>
		/// Every cell is built the same way. Cell properties come first: a width in dxa (twentieths
		/// of a point) and clear shading with automatic colours. Then comes a paragraph whose mark
		/// and run both carry size 20 half-points, which is 10 pt, so the paragraph mark matches
		/// the text size. The widths 1638 + 1170 + 1260 give 4068 dxa, about 2.8 inches.
		/// </summary>
		internal TableRow GenerateHazardCurveTableRow(string RunName, double SAT1, double MAFE)
		{
			var newTableRow = new TableRow();

			var newTableCell = new TableCell();

			var tableCellProperties1 = new TableCellProperties();
			var tableCellWidth1 = new TableCellWidth() { Width = "1638", Type = TableWidthUnitValues.Dxa };
			var shading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

			tableCellProperties1.Append(tableCellWidth1);
			tableCellProperties1.Append(shading1);

			var paragraph1 = new Paragraph();

			var paragraphProperties1 = new ParagraphProperties();

			var paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
			var fontSize1 = new FontSize() { Val = "20" };

			paragraphMarkRunProperties1.Append(fontSize1);

			paragraphProperties1.Append(paragraphMarkRunProperties1);
			// SpellStart and SpellEnd mark the name's run as the extent of a spelling-error region
			// in Word's proofing data; they add no visible text.
			var proofError1 = new ProofError() { Type = ProofingErrorValues.SpellStart };

			var run1 = new Run();

			var runProperties1 = new RunProperties();
			var fontSize9 = new FontSize() { Val = "20" };

			runProperties1.Append(fontSize9);
			var text1 = new Text();
			text1.Text = RunName;

			run1.Append(runProperties1);
			run1.Append(text1);
			var proofError2 = new ProofError() { Type = ProofingErrorValues.SpellEnd };

			paragraph1.Append(paragraphProperties1);
			paragraph1.Append(proofError1);
			paragraph1.Append(run1);
			paragraph1.Append(proofError2);

			newTableCell.Append(tableCellProperties1);
			newTableCell.Append(paragraph1);

			var tableCell1 = new TableCell();

			var tableCellProperties2 = new TableCellProperties();
			var tableCellWidth2 = new TableCellWidth() { Width = "1170", Type = TableWidthUnitValues.Dxa };
			var shading2 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

			tableCellProperties2.Append(tableCellWidth2);
			tableCellProperties2.Append(shading2);

			var paragraph2 = new Paragraph();

			var paragraphProperties2 = new ParagraphProperties();

			var paragraphMarkRunProperties2 = new ParagraphMarkRunProperties();
			var fontSize2 = new FontSize() { Val = "20" };

			paragraphMarkRunProperties2.Append(fontSize2);

			paragraphProperties2.Append(paragraphMarkRunProperties2);

			var run2 = new Run();

			var runProperties2 = new RunProperties();
			var fontSize10 = new FontSize() { Val = "20" };

			runProperties2.Append(fontSize10);
			var text2 = new Text();
			// SAT1 and MAFE use the default double ToString. That means no fixed number of
			// decimals and the current culture's decimal separator, and very small values such as
			// 0.00001 come out in exponent form as "1E-05".
			text2.Text = SAT1.ToString();

			run2.Append(runProperties2);
			run2.Append(text2);

			paragraph2.Append(paragraphProperties2);
			paragraph2.Append(run2);

			tableCell1.Append(tableCellProperties2);
			tableCell1.Append(paragraph2);

			var tableCell2 = new TableCell();

			var tableCellProperties3 = new TableCellProperties();
			var tableCellWidth3 = new TableCellWidth() { Width = "1260", Type = TableWidthUnitValues.Dxa };
			var shading3 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

			tableCellProperties3.Append(tableCellWidth3);
			tableCellProperties3.Append(shading3);

			var paragraph3 = new Paragraph();

			var paragraphProperties3 = new ParagraphProperties();

			var paragraphMarkRunProperties3 = new ParagraphMarkRunProperties();
			var fontSize3 = new FontSize() { Val = "20" };

			paragraphMarkRunProperties3.Append(fontSize3);

			paragraphProperties3.Append(paragraphMarkRunProperties3);

			var run3 = new Run();

			var runProperties3 = new RunProperties();
			var fontSize11 = new FontSize() { Val = "20" };

			runProperties3.Append(fontSize11);
			var text3 = new Text();
			text3.Text = MAFE.ToString();

			run3.Append(runProperties3);
			run3.Append(text3);

			paragraph3.Append(paragraphProperties3);
			paragraph3.Append(run3);

			tableCell2.Append(tableCellProperties3);
			tableCell2.Append(paragraph3);

			// Cells are appended in column order (name, SAT1, MAFE), so a header row built for
			// this table has to list its columns in the same order.
			newTableRow.Append(newTableCell);
			newTableRow.Append(tableCell1);
			newTableRow.Append(tableCell2);

			return newTableRow;
		}


		/// <summary>
		/// Handlers take a text description and a double progress value; the scale of that value is
		/// set by whatever code raises the event.
		/// </summary>
		public delegate void ProgressReportEventHandler(String Description, double progress);
	}
}

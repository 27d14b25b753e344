/*
 * Produces the population model section: labelled value lines for peak occupancy and population
 * dispersion, a bold caption for the monthly table, and that table itself. GeneratePopModelTable1
 * assembles the table from the properties and grid helpers here, a header row, and twelve month
 * rows from GeneratePopModelTable1Row. Those rows use the same 1728, 1440 and 1530 dxa widths as
 * the grid. All text is size 20 half-points (10 pt), set on both paragraph mark and run. Each
 * method returns a new detached element that the caller appends to the document in report order.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using PactNet.ResultManager;
using PactNet.Results;
using PactNet.Fragilities;
using PactNet;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        #region Generate Population Model Report Elements

        /// <summary>
        /// Builds a label run followed by a tab and the value. PeakOccupantsPer1000SF is formatted
        /// "#.##": at most two decimals and no forced digits. So 12.346 shows "12.35", 0.5 shows
        /// ".5", and 0 shows nothing after the tab.
        /// </summary>
        internal Paragraph GeneratePopModelLine2(clsPopulationModel PopModel)
        {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification1 = new Justification() {Val = JustificationValues.Left};

            ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
            FontSize fontSize21 = new FontSize() {Val = "20"};

            paragraphMarkRunProperties1.Append(fontSize21);

            paragraphProperties1.Append(justification1);
            paragraphProperties1.Append(paragraphMarkRunProperties1);

            Run run5 = new Run();

            RunProperties runProperties5 = new RunProperties();
            FontSize fontSize22 = new FontSize() {Val = "20"};

            runProperties5.Append(fontSize22);
            Text text3 = new Text();
            text3.Text = "Peak Number of Occupants per 1000 Square Feet:";

            run5.Append(runProperties5);
            run5.Append(text3);

            Run run6 = new Run();

            RunProperties runProperties6 = new RunProperties();
            FontSize fontSize23 = new FontSize() {Val = "20"};

            runProperties6.Append(fontSize23);
            TabChar tabChar3 = new TabChar();
            Text text4 = new Text();
            text4.Text = PopModel.PeakOccupantsPer1000SF.ToString("#.##");

            run6.Append(runProperties6);
            run6.Append(tabChar3);
            run6.Append(text4);

            // Assemble paragraph
            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run5);
            paragraph1.Append(run6);

            return paragraph1;
        }

        /// <summary>
        /// The value follows four tab characters spread over run6, run7, run9 and run8, which
        /// places it four tab stops past the end of the label. The runs are appended in that order,
        /// not in the order of their numbers.
        /// </summary>
        internal Paragraph GeneratePopModelLine3(clsPopulationModel PopModel)
        {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification1 = new Justification() {Val = JustificationValues.Left};

            ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
            FontSize fontSize21 = new FontSize() {Val = "20"};

            paragraphMarkRunProperties1.Append(fontSize21);

            paragraphProperties1.Append(justification1);
            paragraphProperties1.Append(paragraphMarkRunProperties1);

            Run run5 = new Run();

            RunProperties runProperties5 = new RunProperties();
            FontSize fontSize22 = new FontSize() {Val = "20"};

            runProperties5.Append(fontSize22);
            Text text3 = new Text();
            text3.Text = "Population Dispersion:";

            run5.Append(runProperties5);
            run5.Append(text3);

            Run run6 = new Run();

            RunProperties runProperties6 = new RunProperties();
            FontSize fontSize23 = new FontSize() {Val = "20"};

            runProperties6.Append(fontSize23);
            TabChar tabChar3 = new TabChar();

            run6.Append(runProperties6);
            run6.Append(tabChar3);

            Run run7 = new Run();

            RunProperties runProperties7 = new RunProperties();
            FontSize fontSize24 = new FontSize() {Val = "20"};

            runProperties7.Append(fontSize24);
            TabChar tabChar4 = new TabChar();

            run7.Append(runProperties7);
            run7.Append(tabChar4);

            Run run9 = new Run();

            RunProperties runProperties9 = new RunProperties();
            FontSize fontSize26 = new FontSize() {Val = "20"};

            runProperties9.Append(fontSize26);
            TabChar tabChar6 = new TabChar();

            run9.Append(runProperties9);
            run9.Append(tabChar6);

            Run run8 = new Run();

            RunProperties runProperties8 = new RunProperties();
            FontSize fontSize25 = new FontSize() {Val = "20"};

            runProperties8.Append(fontSize25);
            TabChar tabChar5 = new TabChar();
            Text text4 = new Text();
            // Default ToString, so PopulationUncertainty prints in the current culture's format
            // with no rounding applied here.
            text4.Text = PopModel.PopulationUncertainty.ToString();

            run8.Append(runProperties8);
            run8.Append(tabChar5);
            run8.Append(text4);

            // Assemble paragraph
            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run5);
            paragraph1.Append(run6);
            paragraph1.Append(run7);
            paragraph1.Append(run9);
            paragraph1.Append(run8);

            return paragraph1;
        }

        /// <summary>
        /// This is the bold 10-point caption for the monthly table. Bold is set on both the mark
        /// and the run so the paragraph mark matches the text.
        /// </summary>
        internal Paragraph GeneratePopModelLine5()
        {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification1 = new Justification() {Val = JustificationValues.Left};

            ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
            Bold bold2 = new Bold();
            FontSize fontSize21 = new FontSize() {Val = "20"};

            paragraphMarkRunProperties1.Append(bold2);
            paragraphMarkRunProperties1.Append(fontSize21);

            paragraphProperties1.Append(justification1);
            paragraphProperties1.Append(paragraphMarkRunProperties1);

            Run run2 = new Run();

            RunProperties runProperties2 = new RunProperties();
            Bold bold3 = new Bold();
            FontSize fontSize22 = new FontSize() {Val = "20"};

            runProperties2.Append(bold3);
            runProperties2.Append(fontSize22);
            Text text1 = new Text();
            text1.Text = "Percent of Peak Population by Month";

            run2.Append(runProperties2);
            run2.Append(text1);

            // Assemble paragraph
            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run2);

            return paragraph1;
        }

        internal Table GeneratePopModelTable1(clsPopulationModel PopModel)
        {
            Table table1 = new Table();

            TableProperties tableProperties1 = GeneratePopModelTable1Properties();
            table1.Append(tableProperties1);

            TableGrid tableGrid1 = GeneratePopModelTable1Grid();
            table1.Append(tableGrid1);

            // Add table header row
            TableRow tableRow1 = GeneratePopModelTable1HeaderRow();
            table1.Append(tableRow1);
            
            // Add Population model data rows
            for (int i = 0; i < 12; i++)
            {
                tableRow1 = GeneratePopModelTable1Row(PopModel, i);
                table1.Append(tableRow1);
            }

            return table1;
        }

        internal TableProperties GeneratePopModelTable1Properties()
        {
            TableProperties tableProperties1 = new TableProperties();
            // A width of 0 with type Auto lets Word size the table from its content and the grid
            // columns.
            TableWidth tableWidth1 = new TableWidth() {Width = "0", Type = TableWidthUnitValues.Auto};
            TableLook tableLook1 = new TableLook() {Val = "04A0"};

            tableProperties1.Append(tableWidth1);
            tableProperties1.Append(tableLook1);
            return tableProperties1;
        }

        /// <summary>
        /// Three columns in dxa (1440 per inch): 1.2 in, 1.0 in and about 1.06 in. They match the
        /// cell widths set in GeneratePopModelTable1Row.
        /// </summary>
        internal TableGrid GeneratePopModelTable1Grid()
        {
            TableGrid tableGrid1 = new TableGrid();
            GridColumn gridColumn1 = new GridColumn() { Width = "1728" };
            GridColumn gridColumn2 = new GridColumn() { Width = "1440" };
            GridColumn gridColumn3 = new GridColumn() { Width = "1530" };

            tableGrid1.Append(gridColumn1);
            tableGrid1.Append(gridColumn2);
            tableGrid1.Append(gridColumn3);
            return tableGrid1;
        }

        #endregion
    }
}

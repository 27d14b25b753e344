/*
 * Produces report content about occupancy. It makes one table row per building floor, listing that
 * floor's population models with their shares, and a run of sections describing each distinct
 * population model in the project. GetAllPopModelSections walks CurrentProject.Building.Floors and
 * collects each population model once. It then sorts them by name and joins the elements that
 * GetOnePopModelSections returns for each model, dropping the trailing page break of the last one.
 * GetOnePopModelSections fixes the order of heading lines, tables, spacers and the page break, and
 * GeneratePopModelLine1 supplies the heading. The results are loose Open XML elements that a
 * caller places into the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;

using DalvoVel;

using PactNet.Fragilities;
using PactNet.BuildingProject;
using PactNet.ResultManager;
using PactNet.Results;

using PactNet;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        /// <summary>
        /// Builds one three-cell row for a floor: its name, its number shown plus one, and a list
        /// of population assignments. The widths 1645, 1080 and 6840 dxa add up to 9565, the same
        /// total as the story data grid.
        /// </summary>
        internal TableRow GenerateFloorPopulationRow(clsBuildingFloor Floor)
        {
            TableRow tableRow1 = new TableRow();
            TableCell tableCell1 = new TableCell();
            TableCellProperties tableCellProperties1 = new TableCellProperties();
            TableCellWidth width1 = new TableCellWidth() { Width = "1645", Type = TableWidthUnitValues.Dxa };


            tableCellProperties1.Append(width1);

            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            // KeepNext on the first cell's paragraph asks Word to keep that paragraph with the one
            // that follows it.
            KeepNext keepNext1 = new KeepNext();
            Justification justification1 = new Justification() { Val = JustificationValues.Left };

            paragraphProperties1.Append(keepNext1);
            paragraphProperties1.Append(justification1);

            Run run1 = new Run();
            Text text1 = new Text();
            text1.Text = Floor.FloorName;

            run1.Append(text1);

            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run1);

            tableCell1.Append(tableCellProperties1);
            tableCell1.Append(paragraph1);

            TableCell tableCell2 = new TableCell();

            TableCellProperties tableCellProperties2 = new TableCellProperties();
            TableCellWidth width2 = new TableCellWidth() { Width = "1080", Type = TableWidthUnitValues.Dxa };

            tableCellProperties2.Append(width2);

            Paragraph paragraph2 = new Paragraph();

            ParagraphProperties paragraphProperties2 = new ParagraphProperties();
            Justification justification2 = new Justification() { Val = JustificationValues.Left };

            paragraphProperties2.Append(justification2);

            Run run2 = new Run();
            Text text2 = new Text();
            // FloorNum is printed plus one, so a FloorNum of 0 appears as "1" and 4 appears as
            // "5".
            text2.Text = (Floor.FloorNum + 1).ToString();

            run2.Append(text2);

            paragraph2.Append(paragraphProperties2);
            paragraph2.Append(run2);

            tableCell2.Append(tableCellProperties2);
            tableCell2.Append(paragraph2);

            TableCell tableCell3 = new TableCell();

            TableCellProperties tableCellProperties3 = new TableCellProperties();
            TableCellWidth width3 = new TableCellWidth() { Width = "6840", Type = TableWidthUnitValues.Dxa };

            tableCellProperties3.Append(width3);

            tableCell3.Append(tableCellProperties3);

            // A table cell must hold at least one paragraph. A floor with no population
            // assignments therefore gets an explicit "None" paragraph rather than an empty cell.
            if (Floor.PopulationPercents.Count == 0)
            {
                Paragraph paragraph3 = new Paragraph();

                ParagraphProperties paragraphProperties3 = new ParagraphProperties();
                Justification justification3 = new Justification() { Val = JustificationValues.Left };
                ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
                FontSize fontSize1 = new FontSize() { Val = "20" };

                paragraphMarkRunProperties1.Append(fontSize1);

                paragraphProperties3.Append(justification3);
                paragraphProperties3.Append(paragraphMarkRunProperties1);

                Run run3 = new Run();

                RunProperties runProperties1 = new RunProperties();
                FontSize fontSize2 = new FontSize() { Val = "20" };

                runProperties1.Append(fontSize2);

                Text text3 = new Text();
                text3.Space = SpaceProcessingModeValues.Preserve;
                text3.Text = "None";

                run3.Append(runProperties1);
                run3.Append(text3);

                paragraph3.Append(paragraphProperties3);
                paragraph3.Append(run3);

                tableCell3.Append(paragraph3);
            }
            else
            {
                // Each assignment becomes its own paragraph in the same cell, so a floor with
                // three assignments shows three stacked lines.
                foreach (clsPopulationPercent Pop in Floor.PopulationPercents)
                {
                    Paragraph paragraph4 = new Paragraph();

                    ParagraphProperties paragraphProperties4 = new ParagraphProperties();
                    Justification justification4 = new Justification() { Val = JustificationValues.Left };
                    ParagraphMarkRunProperties paragraphMarkRunProperties2 = new ParagraphMarkRunProperties();
                    FontSize fontSize3 = new FontSize() { Val = "20" };

                    paragraphMarkRunProperties2.Append(fontSize3);

                    paragraphProperties4.Append(justification4);
                    paragraphProperties4.Append(paragraphMarkRunProperties2);

                    Run run4 = new Run();

                    RunProperties runProperties2 = new RunProperties();
                    FontSize fontSize4 = new FontSize() { Val = "20" };

                    runProperties2.Append(fontSize4);

                    Text text4 = new Text();
                    text4.Space = SpaceProcessingModeValues.Preserve;
                    // The "#0%" format multiplies by 100 and keeps at least one digit: a Percent
                    // of 0.6 gives "60%", 0.05 gives "5%" and 0 gives "0%". The model name follows
                    // after " - ", and the Preserve setting keeps the spaces around the dash.
                    text4.Text = Pop.Percent.ToString("#0%") + " - " + Pop.PopulationModel.Name;

                    run4.Append(runProperties2);
                    run4.Append(text4);

                    paragraph4.Append(paragraphProperties4);
                    paragraph4.Append(run4);

                    tableCell3.Append(paragraph4);
                }
            }

            tableRow1.Append(tableCell1);
            tableRow1.Append(tableCell2);
            tableRow1.Append(tableCell3);

            return tableRow1;
        }

        /// <summary>
        /// Returns the sections of every distinct population model, in name order, as one flat list
        /// that can replace a merge field.
        /// </summary>
        internal List<OpenXmlElement> GetAllPopModelSections()
        {
            List<OpenXmlElement> AllSections = new List<OpenXmlElement>();

            SortableBindingList<clsPopulationModel> SortedPopModels = new SortableBindingList<clsPopulationModel>();
            clsPopulationModel NewPopModel;
            bool WasAlreadyHere;

            foreach (clsBuildingFloor aFloor in CurrentProject.Building.Floors)
            {
                foreach (clsPopulationPercent aFloorAndFrag in aFloor.PopulationPercents)
                {
                    NewPopModel = aFloorAndFrag.PopulationModel;
                    WasAlreadyHere = false;

                    foreach (clsPopulationModel aPopModel in SortedPopModels)
                    {
                        // Duplicates are found by comparing the serialized XML text of the models.
                        // Two separate objects with identical output count as one model, while
                        // models whose output differs in any way are kept apart.
                        if (string.Compare(aPopModel.OutputXML().ToString(), NewPopModel.OutputXML().ToString()) == 0)
                        {
                            WasAlreadyHere = true;
                        }
                    }

                    if (!WasAlreadyHere)
                    {
                        // Only the first occurrence of each model is added, so it is the instance
                        // whose sections are generated.
                        SortedPopModels.Add(NewPopModel);
                    }
                }
            }

            // Sorting happens after deduplication, through the list's Sort call on "Name".
            SortedPopModels.Sort("Name");

            foreach (clsPopulationModel aPopModel in SortedPopModels)
            {
                AllSections.AddRange(GetOnePopModelSections(aPopModel));
            }

            // Every model contributes ten elements, and the last of them is a page break. Removing
            // the final element drops only the break after the last model: two models give 20
            // elements, returned as 19. With no models the list stays empty and nothing is
            // removed.
            if (AllSections.Count > 0)
            {
                AllSections.RemoveAt(AllSections.Count - 1); //don't do a page break at the end
            }

            return AllSections;
        }
        
        /// <summary>
        /// Returns ten elements in fixed order. The page break must stay last, because
        /// GetAllPopModelSections removes the final element of the combined list.
        /// </summary>
        internal List<OpenXmlElement> GetOnePopModelSections(clsPopulationModel PopModel)
        {
	        return new List<OpenXmlElement>() {
                GeneratePopModelLine1(PopModel),
                GeneratePopModelLine2(PopModel),
                GeneratePopModelLine3(PopModel),
                OpenXMLUtils.GenerateBlankLine(20), //space for next section
                GeneratePopModelLine5(),
                GeneratePopModelTable1(PopModel),
                OpenXMLUtils.GenerateBlankLine(20), //space for next section
                GeneratePopModelLine7(),
                GeneratePopModelTable2(PopModel),
                OpenXMLUtils.GeneratePageBreak()};
        }

        /// <summary>
        /// Builds the heading paragraph from three 10 pt runs: a bold "POPULATION MODEL", a plain
        /// colon, then a tab followed by the model name.
        /// </summary>
        internal Paragraph GeneratePopModelLine1(clsPopulationModel PopModel)
        {
            Paragraph paragraph218 = new Paragraph();

            ParagraphProperties paragraphProperties30 = new ParagraphProperties();
            Justification justification23 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties23 = new ParagraphMarkRunProperties();
            FontSize fontSize29 = new FontSize() { Val = "20" };

            paragraphMarkRunProperties23.Append(fontSize29);

            paragraphProperties30.Append(justification23);
            paragraphProperties30.Append(paragraphMarkRunProperties23);

            Run run383 = new Run();

            RunProperties runProperties34 = new RunProperties();
            Bold bold6 = new Bold();
            FontSize fontSize30 = new FontSize() { Val = "20" };

            runProperties34.Append(bold6);
            runProperties34.Append(fontSize30);

            Text text387 = new Text();
            text387.Text = "POPULATION MODEL";

            run383.Append(runProperties34);
            run383.Append(text387);

            Run run384 = new Run();

            RunProperties runProperties35 = new RunProperties();
            FontSize fontSize31 = new FontSize() { Val = "20" };

            runProperties35.Append(fontSize31);

            Text text388 = new Text();
            text388.Text = ":";

            run384.Append(runProperties35);
            run384.Append(text388);

            Run run385 = new Run();

            RunProperties runProperties36 = new RunProperties();
            FontSize fontSize32 = new FontSize() { Val = "20" };

            runProperties36.Append(fontSize32);
            // The tab sits inside the name's run, before its text, so the name starts at the next
            // tab stop after the colon.
            TabChar tabChar3 = new TabChar();
            Text text389 = new Text();
            text389.Text = PopModel.Name;

            run385.Append(runProperties36);
            run385.Append(tabChar3);
            run385.Append(text389);

            paragraph218.Append(paragraphProperties30);
            paragraph218.Append(run383);
            paragraph218.Append(run384);
            paragraph218.Append(run385);
            return paragraph218;
        }
    }
}

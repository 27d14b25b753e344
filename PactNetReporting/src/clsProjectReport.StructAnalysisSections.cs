/*
 * Builds the structural-analysis part of a Word report as a flat list of Open XML elements.
 * GetAllStructuralAnalysisSections walks every run of the current project and joins the per-run
 * sets from GetStructuralAnalysisSet. Each set holds a heading, the run's parameter lines and one
 * table per direction, built by GetStructAnalDirTable. That table combines bordered fixed-layout
 * properties, a grid and rows that all use one column-width array computed up front. Each set ends
 * with a page break, and the caller drops the final one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;


using PactNet.BuildingProject;
using PactNet.Fragilities;
using DalvoVel;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        #region section formatting
        internal List<OpenXmlElement> GetAllStructuralAnalysisSections()
        {
            List<OpenXmlElement> Elements = new List<OpenXmlElement>();
            clsRuns AllRuns = CurrentProject.AllRuns;
            for (int i = 0; i < AllRuns.NumRuns; i++)
            {
                Elements.AddRange(GetStructuralAnalysisSet(AllRuns, i));
            }
            if (Elements.Count > 0)
            {
                // Each set from GetStructuralAnalysisSet ends with a page break, so removing the
                // final element leaves no break after the last run; the Count check keeps a
                // project with no runs from throwing here.
                Elements.RemoveAt(Elements.Count - 1);
                //Remove last pagebreak
            }
            return Elements;
        }

        internal List<OpenXmlElement> GetStructuralAnalysisSet(clsRuns AllAnalysis, int RunNum)
        {
            List<OpenXmlElement> Elements = new List<OpenXmlElement>();
            clsRun OneRun = AllAnalysis.AllRuns[RunNum];
            // The label is "Scenario" for scenario projects and "Intensity" otherwise; both
            // branches overwrite the starting value.
            string Type = "Scenario";
            if (CurrentProject.IsScenario)
            {
                Type = "Scenario";
            }
            else
            {
                Type = "Intensity";
            }
            // KeepNext keeps a paragraph on the same page as the one after it, so the headings and
            // blank lines that get it stay with what follows them.
            OpenXmlElement[] HeadingElements = new OpenXmlElement[] { new KeepNext() }; 

            // The heading numbers runs from 1, so RunNum 0 of an intensity project reads
            // "Intensity:1" followed by the run name in bold.
            Elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "" + Type + ":" + (RunNum + 1).ToString() + "", 3, OneRun.RunName, HeadingElements, new OpenXmlElement[] { new Bold() }));
            Elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Sa:", 4, OneRun.SA.ToString(), null, null));

            Elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Ground Motion Dispersion:", 1, OneRun.SABeta.ToString(), null, null));
            Elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Number of analyses:", 2, OneRun.NumEQs.ToString(), null, null));
            Elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Realizations:", 3, OneRun.NumRealizations.ToString(), null, null));
            Elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Modeling Dispersion:", 2, OneRun.ModelingDispersion.ToString(), null, null));
            Elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Non-Directional Conversion Factor:", 1, OneRun.NonDirConversionFactor.ToString(), null, null));
            Elements.Add(OpenXMLUtils.GenerateBlankLine(20, null));
            Elements.Add(OpenXMLUtils.GenerateParagraph(20, "Direction 1", HeadingElements, new OpenXmlElement[] { new Bold() }));
            Elements.Add(OpenXMLUtils.GenerateBlankLine(20, HeadingElements));
            // Direction index 0 is shown as "Direction 1" and index 1 as "Direction 2", each with
            // its own table.
            Elements.Add(GetStructAnalDirTable(AllAnalysis.AllRuns[RunNum].GetDirection(0)));
            Elements.Add(OpenXMLUtils.GenerateBlankLine(20, null));
            Elements.Add(OpenXMLUtils.GenerateParagraph(20, "Direction 2", HeadingElements, new OpenXmlElement[] { new Bold() }));
            Elements.Add(OpenXMLUtils.GenerateBlankLine(20, HeadingElements));
            Elements.Add(GetStructAnalDirTable(AllAnalysis.AllRuns[RunNum].GetDirection(1)));
            // This trailing break separates runs; GetAllStructuralAnalysisSections removes it
            // after the last run.
            Elements.Add(OpenXMLUtils.GeneratePageBreak());

            return Elements;
        }

        internal Table GetStructAnalDirTable(clsEDPInput OneDirection)
        {
            int TableWidth = 9575;
            // There are NumEQs + 2 columns: two fixed-width label columns, then one column per
            // analysis sharing the rest of the width equally. With NumEQs = 5: (9575 - 836 - 1152)
            // / 5 = 7587 / 5 = 1517 by integer division, so the row falls 2 short of 9575. With
            // NumEQs = 0 the loop never runs, so there is no division by zero and only the two
            // label columns remain.
            int[] AllColumnWidths = new int[OneDirection.NumEQs + 2];
            AllColumnWidths[0] = 836;//hardcoded, used for IM at first column
            AllColumnWidths[1] = 1152;//hardcoded, EDP labels at second column
            for (int i = 0; i < OneDirection.NumEQs; i++)
            {
                AllColumnWidths[i + 2] = (TableWidth - AllColumnWidths[0] - AllColumnWidths[1]) / OneDirection.NumEQs;
            }

            //Create table
            Table NewTable = new Table();
            //TABLE PROPERTIES
            NewTable.Append(this.GetStructAnalDirTableProps());
            // The grid, the header row and every data row receive the same width array, so their
            // columns line up.
            NewTable.Append(this.GetStructAnalDirTableGrid(AllColumnWidths));
            //HEADER ROW
            NewTable.Append(this.GetStructAnalDirTableHeaderRow(OneDirection.NumEQs, AllColumnWidths));
            //DATA ROW
            Dictionary<string, clsEDPType> AllEDPGroupNames = OneDirection.GetAllUsedEDPGroupNames();
            // Each EDP group adds its own block of rows, in the dictionary's key order.
            foreach (string EDPGroupName in AllEDPGroupNames.Keys)
            {
                clsEDPArray OneEDPArray = OneDirection.GetArrayByEDPGroupName(EDPGroupName);
                // Entries are appended from the highest index down, e.g. NumEntries = 3 adds rows
                // for entries 2, 1, 0.
                for (int iEDP = OneEDPArray.NumEntries - 1; iEDP >= 0; iEDP--)
                {
                    NewTable.Append(this.GetStructAnalDirTableRow(OneEDPArray, iEDP, AllColumnWidths));
                }
            }
            return NewTable;
        }
        internal TableProperties GetStructAnalDirTableProps()
        {
            TableProperties ResultProperties = new TableProperties();
            // The table width is left automatic; with the fixed layout below, Word takes column
            // widths from the grid instead of resizing them to fit cell content.
            TableWidth FullWidth = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            ResultProperties.Append(FullWidth);

            TableLayout FixedLayout = new TableLayout() { Type = TableLayoutValues.Fixed };
            ResultProperties.Append(FixedLayout);

            // All six borders are the same single line; border Size is in eighths of a point, so 4
            // gives a half-point line.
            TableBorders AllTableBorders = new TableBorders();

            TopBorder TheTopBorder = new TopBorder()
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Color = "auto",
                Size = 4U,
                Space = 0U
            };

            LeftBorder TheLeftBorder = new LeftBorder()
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Color = "auto",
                Size = 4U,
                Space = 0U
            };

            BottomBorder TheBottomBorder = new BottomBorder()
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Color = "auto",
                Size = 4U,
                Space = 0U
            };

            RightBorder TheRightBorder = new RightBorder()
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Color = "auto",
                Size = 4U,
                Space = 0U
            };

            InsideHorizontalBorder TheInsideHorizontalBorder = new InsideHorizontalBorder()
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Color = "auto",
                Size = 4U,
                Space = 0U
            };

            InsideVerticalBorder TheInsideVerticalBorder = new InsideVerticalBorder()
            {
                Val = new EnumValue<BorderValues>(BorderValues.Single),
                Color = "auto",
                Size = 4U,
                Space = 0U
            };

            AllTableBorders.Append(TheTopBorder);
            AllTableBorders.Append(TheLeftBorder);
            AllTableBorders.Append(TheBottomBorder);
            AllTableBorders.Append(TheRightBorder);
            AllTableBorders.Append(TheInsideHorizontalBorder);
            AllTableBorders.Append(TheInsideVerticalBorder);

            ResultProperties.Append(AllTableBorders);

            TableLook TheLook = new TableLook() { Val = "04A0" };
            ResultProperties.Append(TheLook);

            return ResultProperties;
        }
        internal TableGrid GetStructAnalDirTableGrid(int[] AllColumnWidths)
        {
            TableGrid NewGrid = new TableGrid();
            // One GridColumn per width, in array order, so column i of every row matches
            // AllColumnWidths[i].
            for (int i = 0; i < AllColumnWidths.Length; i++)
            {
                GridColumn NewColumn = new GridColumn() { Width = AllColumnWidths[i].ToString() };
                NewGrid.Append(NewColumn);
            }
            return NewGrid;
        }
        #endregion
    }
}

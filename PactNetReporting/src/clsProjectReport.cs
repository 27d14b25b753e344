/*
 * Fills a Word document's merge fields from a project's data. The constructor stores the project
 * and the open document, and UpdateAllFields then runs UpdateFields over the body and each header
 * part. For names containing "Run:", UpdateFields passes the text after the marker, with this
 * report object, to Eval.Evaluate and writes the result into the field. Names containing
 * "Special:" go to FillSpecialField, which inserts fixed words, a percentage, or tables and
 * section lists built by other methods of this partial class, including the story data table built
 * here. Failures are collected in ConversionErrors rather than stopping the run, and progress is
 * raised through the ProgressReport event.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Nevron.Chart;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Wordprocessing;
using PactNet;
using PactNet.BuildingProject;
using PactNet.Results;
using PactNet.Fragilities;
using DalvoVel;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        #region Variable declarations
        /// <summary>
        /// The project whose data fills the fields. Every generator method reads it.
        /// </summary>
        public clsProject CurrentProject;
        /// <summary>
        /// The open document that is changed in place. Its main document part is used directly by
        /// UpdateAllFields.
        /// </summary>
        public WordprocessingDocument FullWordFile;
        /// <summary>
        /// Errors caught while filling fields. Each wraps the original exception and names the
        /// field or section. Failures are not rethrown, so the caller has to inspect this list
        /// after updating.
        /// </summary>
        public List<Exception> ConversionErrors = new List<Exception>();
        public event ProgressReportEventHandler ProgressReport;
        #endregion

        #region Constructors
        public clsProjectReport(clsProject ProjectSource, WordprocessingDocument DocumentToChange)
        {
            this.CurrentProject = ProjectSource;
            this.FullWordFile = DocumentToChange;

        }
        /// <summary>
        /// Same as the first constructor, but also subscribes CallbackEvent to ProgressReport.
        /// </summary>
        public clsProjectReport(clsProject ProjectSource, WordprocessingDocument DocumentToChange, ProgressReportEventHandler CallbackEvent)
        {
            this.CurrentProject = ProjectSource;
            this.FullWordFile = DocumentToChange;
            this.ProgressReport += CallbackEvent;
        }
        #endregion
        #region Callback handling for progress reports
        /// <summary>
        /// Raises ProgressReport only when a handler is attached, so reports without a callback do
        /// nothing here.
        /// </summary>
        private void UpdateProgressReport(string Description, double progress)
        {
            if (ProgressReport != null)
            {
                ProgressReport(Description, progress);
            }
        }

        #endregion
        #region Fields filling
        //// Update all section headers as well as the body field
        public void UpdateAllFields()
        {
            // The body is processed first, then every header part. Each UpdateFields call ends
            // with a "Done" report at 1.0, so progress starts again from zero for each header.
            // Footer parts are not visited.
            UpdateFields(FullWordFile.MainDocumentPart.Document.Body); //takes care of regular region
            foreach (HeaderPart head in FullWordFile.MainDocumentPart.HeaderParts)
                UpdateFields(head.Header);
            return;
        }

        /// <summary>
        /// Handles the merge fields found under RootElement one at a time, in list order.
        /// </summary>
        public void UpdateFields(OpenXmlElement RootElement)
        {
            List<SimpleField> AllMergeFields = OpenXMLUtils.GetAllMergeFieldElements(RootElement);
            // Held as a double so count / NumMergeFields is a fraction: field 3 of 12 reports
            // 0.25. With no fields the loop body never runs, so there is no division by zero.
            double NumMergeFields = AllMergeFields.Count;
            double count = 0;
            string TableName = null;
            string FieldName = null;
            string TableSuffix = null;
            string Instruction;
            string FieldValue;

            foreach (SimpleField FieldObject in AllMergeFields)
            {
                count += 1;
                Instruction = FieldObject.Instruction.Value;
                // Fields whose information cannot be extracted are skipped, with no progress
                // report and no error recorded.
                if (OpenXMLUtils.ExtractInfoFromSimpleField(FieldObject, out TableName, out FieldName, out TableSuffix))
                {
                    UpdateProgressReport("Field - " + FieldName, count / NumMergeFields);
                    if (FieldName.Contains("Run:"))
                    {
                        // Takes everything after the first "Run:", so a name "Run:X" yields "X".
                        // Any text before the marker is ignored.
                        FieldValue = FieldName.Substring(FieldName.IndexOf("Run:") + 4); 
                        try
                        {
                           
                            // The outer try covers the evaluation and the ToString call. The inner
                            // try covers writing into the document, so the two failures get
                            // different messages.
                            string NewField = Eval.Evaluate(this, FieldValue).ToString();
                            try
                            {
                                // The target is located by field name within RootElement, not by
                                // FieldObject.
                                OpenXMLUtils.ReplaceMergeFieldWithText(RootElement, FieldName, NewField);
                            }
                            catch (Exception ex)
                            {
                                this.ConversionErrors.Add(new ApplicationException(string.Format("Trouble writing to field {0}, error: {1}", FieldName, ex.Message), ex));
                            }
                        }
                        
                        catch (Exception ex) {
                            this.ConversionErrors.Add(new ApplicationException(string.Format("Trouble evaluating field {0}, error: {1}", FieldName, ex.Message), ex));
                        }
                        
                    }
                    else if (FieldName.Contains("Special:"))
                    {
                        // A name containing both markers is treated only as "Run:", because that
                        // test comes first.
                        FillSpecialField(RootElement, FieldObject, FieldName);
                    }
                }
            }

            // Sent after the loop even when some fields failed.
            UpdateProgressReport("Done", 1.0);
        }


        /// <summary>
        /// Chooses the content by the field name with "Special:" removed. An unrecognised name
        /// leaves the field unchanged. Each branch catches its own exception into ConversionErrors,
        /// so one failing section does not stop the others.
        /// </summary>
        internal void FillSpecialField(OpenXmlElement RootElement, SimpleField FieldObject, string FieldName)
        {
            // Replace removes every occurrence of the marker, so "Special:StoryData" becomes
            // "StoryData". Any text before the marker remains and prevents a match.
            string Subfield = FieldName.Replace("Special:", "");
            string NewField = "";
            if (Subfield == "Intensity")
            {
                try
                {
                    if (this.CurrentProject.IsScenario)
                    {
                        NewField = "Scenario";
                    }
                    else
                    {
                        NewField = "Intensity";
                    }

                    // Text values are placed by field name within RootElement, while the tables
                    // and section lists below replace FieldObject itself.
                    OpenXMLUtils.ReplaceMergeFieldWithText(RootElement, FieldName, NewField);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Intensity data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "Linear")
            {
                try
                {
                    if (this.CurrentProject.AllRuns.IsSimplifiedAnalysis)
                    {
                        NewField = "Simplified";
                    }
                    else
                    {
                        NewField = "Non-Linear";
                    }

                    OpenXMLUtils.ReplaceMergeFieldWithText(RootElement, FieldName, NewField);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Linear/Simplified data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "LossThreshold")
            {
                try
                {
                    // The fraction is scaled to a whole percent, so a threshold of 0.25 becomes
                    // "25%".
                    OpenXMLUtils.ReplaceMergeFieldWithText(RootElement, FieldName, (this.CurrentProject.Building.PercentLossThreshold * 100).ToString("#") + "%");
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting LossThreshold data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "StoryData")
            {
                try
                {
                    // The table is built before the replace call, so an exception while building
                    // leaves the field unchanged.
                    Table NewTable = GenerateStoryDataTable();
                    OpenXMLUtils.ReplaceMergeFieldWithObject(FieldObject, NewTable);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Story data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "FloorPopulations")
            {
                try
                {
                    Table NewTable = GenerateFloorPopulationTable();
                    OpenXMLUtils.ReplaceMergeFieldWithObject( FieldObject, NewTable);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Floor Population data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "PopulationModels")
            {
                try
                {
                    List<OpenXmlElement> Sections = GetAllPopModelSections();
                    // The list form inserts several elements in place of one field.
                    OpenXMLUtils.ReplaceMergeFieldWithObjects(FieldObject, Sections);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Population Models data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "PerformanceGroups")
            {
                try
                {
                    Table NewTable = GeneratePGTable();
                    OpenXMLUtils.ReplaceMergeFieldWithObject(FieldObject, NewTable);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Performance Groups data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "AllFragilities")
            {
                try
                {
                    List<OpenXmlElement> Sections = GetAllFragilityCurveSections();
                    OpenXMLUtils.ReplaceMergeFieldWithObjects(FieldObject, Sections);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Fragility data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "UnofficialFragilities")
            {
                try
                {
                    List<OpenXmlElement> Sections = GetUnofficialFragilityCurveSections();
                    OpenXMLUtils.ReplaceMergeFieldWithObjects(FieldObject, Sections);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Fragility data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "Collapse")
            {
                try
                {
                    // Collapse sections are built from the building's collapse modes, which are
                    // passed in explicitly.
                    List<OpenXmlElement> Sections = GetAllCollapseSections(this.CurrentProject.Building.CollapseModes);
                    OpenXMLUtils.ReplaceMergeFieldWithObjects(FieldObject, Sections);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Collapse data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "AnalysisResults")
            {
                try
                {
                    List<OpenXmlElement> Sections = GetAllStructuralAnalysisSections();
                    OpenXMLUtils.ReplaceMergeFieldWithObjects(FieldObject, Sections);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Analysis Result data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "ResidualDrift")
            {
                try
                {
                    List<OpenXmlElement> Sections = GetAllResidualDriftSections();
                    OpenXMLUtils.ReplaceMergeFieldWithObjects(FieldObject, Sections);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Analysis Result data: " + ex.Message, ex));
                }
            }
            else if (Subfield == "HazardCurve")
            {
                try
                {
                    Table NewTable = GenerateHazardCurveTable();
                    OpenXMLUtils.ReplaceMergeFieldWithObject(FieldObject, NewTable);
                }
                catch (Exception ex)
                {
                    this.ConversionErrors.Add(new ApplicationException("Error inserting Hazard Curve data: " + ex.Message, ex));
                }
            }
        }

        /// <summary>
        /// Builds the story table from properties, grid and a header row, then adds one data row
        /// per floor from the top down.
        /// </summary>
        internal Table GenerateStoryDataTable()
        {
            // Create an empty table.
            Table table = new Table();

            // Create a TableProperties object and specify its border information.
            TableProperties tableProp = this.GenerateStoryDataTableProperties();


            // Create a TableGrid object.
            TableGrid tableGrid = GenerateStoryDataTableGrid();

            // Append the TableProperties object to the empty table.
            table.Append(tableProp);

            // Append the TableGrid object to the empty table.
            table.Append(tableGrid);

            //// Create a header row
            TableRow tr = GenerateStoryDataHeaderRow();
            table.Append(tr);

            // Create data row
            for (int floor = this.CurrentProject.Building.NumFloors; floor >= 0; floor -= 1)
            {
                // Floors are requested from NumFloors down to 0 inclusive. A building with
                // NumFloors 3 therefore gives four data rows, for indexes 3, 2, 1 and 0, with the
                // highest first.
                clsBuildingFloor thisFloor = this.CurrentProject.Building.GetFloor(floor);
                tr = GenerateStoryDataRow(thisFloor);
                table.Append(tr);
            }

            return table;
        }

        /// <summary>
        /// Sets table-wide options: an automatic table width and default left and right cell
        /// margins of 115 dxa.
        /// </summary>
        internal TableProperties GenerateStoryDataTableProperties()
        {
            TableProperties tableProp = new TableProperties();

            TableWidth tableIndent = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };

            TableCellMarginDefault tableCellMarginDefault = new TableCellMarginDefault();
            TableCellLeftMargin tableCellLeftMargin = new TableCellLeftMargin() { Width = 115, Type = TableWidthValues.Dxa };
            TableCellRightMargin tableCellRightMargin = new TableCellRightMargin() { Width = 115, Type = TableWidthValues.Dxa };

            tableCellMarginDefault.Append(tableCellLeftMargin);
            tableCellMarginDefault.Append(tableCellRightMargin);

            TableLook tableLook = new TableLook() { Val = "04A0" };
            tableProp.Append(tableIndent);
            tableProp.Append(tableCellMarginDefault);
            tableProp.Append(tableLook);

            return tableProp;
        }

        /// <summary>
        /// Defines seven grid columns of fixed widths that sum to 9565 dxa. Their order sets the
        /// column positions that the rows fill.
        /// </summary>
        internal TableGrid GenerateStoryDataTableGrid()
        {
            // Create a TableGrid object
            TableGrid tableGrid = new TableGrid();

            GridColumn gridColumn1 = new GridColumn() { Width = "1737" };
            GridColumn gridColumn2 = new GridColumn() { Width = "1055" };
            GridColumn gridColumn3 = new GridColumn() { Width = "1276" };
            GridColumn gridColumn4 = new GridColumn() { Width = "1530" };
            GridColumn gridColumn5 = new GridColumn() { Width = "1080" };
            GridColumn gridColumn6 = new GridColumn() { Width = "1080" };
            GridColumn gridColumn7 = new GridColumn() { Width = "1807" };

            tableGrid.Append(gridColumn1);
            tableGrid.Append(gridColumn2);
            tableGrid.Append(gridColumn3);
            tableGrid.Append(gridColumn4);
            tableGrid.Append(gridColumn5);
            tableGrid.Append(gridColumn6);
            tableGrid.Append(gridColumn7);

            return tableGrid;
        }
        #endregion
    }
}

/*
 * Turns the fragility curves used in the building into report paragraphs, one block per curve,
 * with each block ending in a page break. Each curve block lists its fields and then walks its
 * damage-state tree. GetOneFragDSGroupCurveSections and GetOneFragDS call each other recursively,
 * and IndentLevel and a hyphenated number string are passed down one level at a time. Each damage
 * state that has a consequence group adds a consequences block with tables indented to its level.
 * Indent sizes are in twentieths of a point.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PactNet.BuildingProject;
using PactNet.ResultManager;
using PactNet.Results;
using PactNet.Fragilities;
using DalvoVel;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;

#endregion

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        #region Private Functions

        /// <summary>
        /// Gets Fragility Curve information as a list of openXMLElements
        /// </summary>
        /// <returns>List of ValuePairs as openXMLElements</returns>
        internal List<OpenXmlElement> GetAllFragilityCurveSections()
        {
            var elements = new List<OpenXmlElement>();
            // All three filter arguments are passed as null, and the result is iterated in the
            // order the list returns.
            SortableBindingList<clsFragilityCurve> Fragilities = CurrentProject.Building.GetFragilitiesUsed(null, null, null);
            foreach (clsFragilityCurve Frag in Fragilities)
            {
                elements.AddRange(GetOneFragCurveSections(Frag));
            }
            // Every curve block ends with a page break, so the last one is removed to avoid ending
            // with a break. When there are no curves, the list stays empty and nothing is removed.
            if (elements.Count > 0)
            {
                elements.RemoveAt(elements.Count - 1);
            }
            return elements;
        }

        /// <summary>
        /// Gets unofficial Fragility Curve information as a list of openXMLElements
        /// </summary>
        /// <returns>List of ValuePairs as openXMLElements</returns>
        internal List<OpenXmlElement> GetUnofficialFragilityCurveSections()
        {
            var elements = new List<OpenXmlElement>();
            SortableBindingList<clsFragilityCurve> Fragilities = CurrentProject.Building.GetFragilitiesUsed(null, null, null);
            // Only curves whose Official flag is false are kept. After that, the same per-curve
            // and trailing-page-break handling applies as in GetAllFragilityCurveSections.
            IEnumerable<clsFragilityCurve> UnOfficals = from Frag in Fragilities where Frag.Official == false select Frag;
            foreach (clsFragilityCurve Frag in UnOfficals)
            {
                elements.AddRange(GetOneFragCurveSections(Frag));
            }
            if (elements.Count > 0)
            {
                elements.RemoveAt(elements.Count - 1);
            }
            return elements;
        }

        /// <summary>
        /// Returns a list of OpenXML elements for a given fragility curve
        /// </summary>
        /// <param name="FragCurve">The fragility curve to get parameters from </param>
        /// <returns>A list of openingXML elements</returns>
        internal List<OpenXmlElement> GetOneFragCurveSections(clsFragilityCurve FragCurve)
        {
            var elements = new List<OpenXmlElement>();
            var descFormat = new List<OpenXmlElement>();
            descFormat.Add(new Indentation {Left = "2340", Hanging = "2340"});
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "NISTR No:", 2, FragCurve.ID, null, new OpenXmlElement[] { new Bold() })
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Name:", 3, FragCurve.Name)
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Description:", 2, FragCurve.Description, descFormat)
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Demand Parameter:", 1, FragCurve.EDPType.TypeName)
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Directional:",2, FragCurve.Directional.ToString())
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Correlated:", 2, FragCurve.CorrelationBool.ToString())
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Official:", 3, FragCurve.Official.ToString())
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Date Created:", 2, FragCurve.DateCreated.Value.ToShortDateString())
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "File Name:", 2, FragCurve.FullProjectPath, descFormat)
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Author:", 3, FragCurve.Author)                
                );
            elements.Add(
                OpenXMLUtils.GenerateValuePairStrings(20, "Notes:", 3, FragCurve.Notes, descFormat)
                );

            clsFragDamageStates DSGroup = FragCurve.DamageStates;
            // Starting at IndentLevel 0 with an empty DSLevel gives the top-level group heading
            // and numbers its states "1", "2", and so on.
            elements.AddRange(GetOneFragDSGroupCurveSections(DSGroup, 0, ""));
            // Each curve ends with a page break, which the list builders above strip from the last
            // curve.
            elements.Add(OpenXMLUtils.GeneratePageBreak());

            return elements;
        }

        /// <summary>
        /// Creates a list of openXML elements for a given fragility damage state group
        /// </summary>
        /// <param name="DSGroup"> The damage state group</param>
        /// <param name="IndentLevel">The depth of the damage state in the hierarchical tree.</param>
        /// <param name="DSLevel"> Recursive numbering of the damage state.</param>
        /// <returns>A list of OpenXML elements</returns>
        internal List<OpenXmlElement> GetOneFragDSGroupCurveSections(clsFragDamageStates DSGroup, int IndentLevel, string DSLevel)
        {
            // Writes the group heading and then each state in order, and recursion happens through
            // GetOneFragDS for substates. An empty DSLevel marks the top level and chooses the
            // "Top Level" label.
            var elements = new List<OpenXmlElement>();
            Indentation indentation = null;
            var format  = new List<OpenXmlElement> { new Bold() };
            var descFormat = new List<OpenXmlElement>();
            // Each level indents by 864. For example, level 2 gives Left = 1728. At level 0, no
            // Indentation is added, so the heading sits at the margin.
            if (IndentLevel != 0)
            {
                int x = 864 * IndentLevel;
                indentation = new Indentation { Left = x.ToString() };
                descFormat.Add(indentation);
            }
            elements.Add(OpenXMLUtils.GenerateBlankLine());

            if (DSLevel == "")
            {
                 elements.Add( OpenXMLUtils.GenerateValuePairStrings(20, "Top Level Damage State Group:", 1, DSGroup.DSGroupType.ToString(), descFormat, format));
            }
            else
            {
                elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Damage State Group " + DSLevel.ToString() + ":", 1,
                                                                   DSGroup.DSGroupType.ToString(), descFormat, format));
            }

            // State numbers extend the parent's number. At the top level the states are "1" and
            // "2". Under state "2", the states become "2-1" and "2-2", and under "2-1" they become
            // "2-1-1".
            for (int x = 0; x < DSGroup.Count(); x++)
            {
              clsFragDamageState DS = DSGroup.GetState(x);
                string DSNumber = "";
                if (DSLevel != "")
                {DSNumber = DSLevel + "-";}
                DSNumber += (x + 1).ToString();
                elements.AddRange(GetOneFragDS(DS, IndentLevel, DSNumber));
            }
            return elements;
        }

        /// <summary>
        /// Creates a list of openXML elements for a given fragility damage state
        /// </summary>
        /// <param name="DS">The fragility damage state to get the parameters from</param>
        /// <param name="IndentLevel">The level of indentation in the tree menu( used recursively to indent menu)</param>
        /// <param name="DSLevel"> The name of the damage state to give it the Numbering Sequence of PG 1-1-1, etc.</param>
        /// <returns>A list of OpenXML elements</returns>
        internal List<OpenXmlElement> GetOneFragDS(clsFragDamageState DS, int IndentLevel, string DSLevel)
        {
            // Every line of the state gets KeepNext, so a state's lines stay on one page with what
            // follows. Labels are bold through format.
            var elements = new List<OpenXmlElement>();
            elements.Add(OpenXMLUtils.GenerateBlankLine());
            var descFormat = new List<OpenXmlElement> { new KeepNext() };
            var format = new List<OpenXmlElement> { new Bold() };
            if (IndentLevel != 0)
            {
                // The hanging indent of 2340 always applies, and the level shifts the whole block
                // right. For example, level 1 gives Left = 3204, so wrapped lines align at 3204
                // and the first line starts 2340 to its left.
                int x = 2340 + (864 * IndentLevel);
                var indentation = new Indentation { Left = x.ToString(), Hanging = 2340.ToString() };
                descFormat.Add(indentation);
            }else
            {
                var indentation = new Indentation { Left = 2340.ToString(), Hanging = 2340.ToString() };
                descFormat.Add(indentation);
            }

            elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Damage State:", 2, DSLevel, descFormat, format));
            elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Name:", 3, DS.Name, descFormat) );
            elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Description:", 2, DS.Description, descFormat) );

            // Sequential states show Median and Dispersion. Mutually exclusive and simultaneous
            // states show Percent as "Probability". Any other subtype adds no extra line.
            if (DS is clsFragSeqDamageState)
            {
                elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Median:", 3, ((clsFragSeqDamageState)DS).Median.ToString(), descFormat));
                elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Dispersion:", 2, ((clsFragSeqDamageState)DS).Beta.ToString(), descFormat));
            }else if (DS is clsFragMutExDamageState)
            {
                elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Probability:", 2, ((clsFragMutExDamageState)DS).Percent.ToString(), descFormat));
            }else if (DS is clsFragSimultDamageState)
            {
                elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Probability:", 2, ((clsFragSimultDamageState)DS).Percent.ToString(), descFormat));
            }

            // Substates are one level deeper and keep this state's number as their prefix, so
            // their group heading reads, for example, "Damage State Group 2-1:".
            if (DS.SubStates != null)
            {
                elements.AddRange(GetOneFragDSGroupCurveSections(DS.SubStates, (IndentLevel + 1), DSLevel));
            }

            if (DS.ConsequenceGroup != null)
            {
                // The consequences block uses the state's own IndentLevel, not the level of its
                // substates.
                elements.AddRange(GetConsequence(DS.ConsequenceGroup, IndentLevel));
            }
            return elements;
        }

        /// <summary>
        /// The lines are blank line, heading, cost-and-time table, then red tag, casualty and long
        /// lead entries. Each optional table appears only when its flag is true.
        /// </summary>
        internal List<OpenXmlElement> GetConsequence(clsFragConsequenceGroup Conseq, int IndentLevel)
        {
            var elements = new List<OpenXmlElement>();
            elements.Add(OpenXMLUtils.GenerateBlankLine());
            var descFormat = new List<OpenXmlElement>();
            var format = new List<OpenXmlElement>();
            format.Add(new KeepNext());
            int extraIndentation = 0;
            // extraIndentation is 864 per level and 0 at the top. The same value offsets the
            // paragraphs and is passed to each table builder so the tables line up with the text.
            if (IndentLevel != 0)
            {
                 extraIndentation = (864 * IndentLevel);
                var indentationDesc = new Indentation { Left = extraIndentation.ToString() };
                format.Add(indentationDesc);
            }
            descFormat.Add(new Bold());

            // format carries KeepNext and any indentation, and descFormat carries Bold for the
            // heading. The same format list is reused for every later line in this block.
            elements.Add(OpenXMLUtils.GenerateParagraph(20, "Consequences:", format, descFormat));
            elements.Add(GenerateCostAndTimeTable(Conseq, extraIndentation));
            elements.Add(OpenXMLUtils.GenerateBlankLine(20, format));
            elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Red Tag Consequences:", 1,
                                                               Conseq.IsPossibleRedTag.ToString(), format));
            // The red tag table is added only when IsPossibleRedTag is true. Otherwise, only its
            // True/False line appears.
            if (Conseq.IsPossibleRedTag)
            {
                elements.Add(GenerateRedTagTable(Conseq, extraIndentation));
            }
            elements.Add(OpenXMLUtils.GenerateBlankLine(20, format));
            elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Non-Collapse Casualties:", 1,
                                                               Conseq.UseCasualty.ToString(), format));
            // When UseCasualty is false, the affected area line and the casualty table are both
            // left out.
            if (Conseq.UseCasualty)
            {
                elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Occupied Area Affected Per PG Unit:", 1,
                                                                   Conseq.AffectedFloorArea.ToString(), format));
                elements.Add(GenerateCollapseTable(Conseq, extraIndentation));
            }
            elements.Add(OpenXMLUtils.GenerateBlankLine(20, format));
            elements.Add(OpenXMLUtils.GenerateValuePairStrings(20, "Long Lead Flag:", 2,
                                                               Conseq.LongLeadFlag.ToString(), format));

            return elements;
        }
        #endregion
    }
}

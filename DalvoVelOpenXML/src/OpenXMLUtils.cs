/*
 * Edits Word documents through the Open XML SDK. It turns field-character merge fields into single
 * SimpleField elements, finds them, and replaces them with text or other elements. It also builds
 * formatted paragraphs, page breaks and inline picture paragraphs, and grows or shrinks tables by
 * cloning or removing their last row, grid column or cells. ConvertToSimpleMergeFields has to run
 * before lookup and text replacement, since both only see SimpleField elements and classify each
 * one by parsing its instruction with ExtractInfoFromSimpleField. The only shared state is the
 * static MaxDocProp counter, which picture insertion reads and raises on every call.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using D = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DalvoVel {
    /// <summary>
    /// Static helpers over Open XML elements; callers pass in the element or document to change,
    /// and most methods edit that tree in place.
    /// </summary>
    public class OpenXMLUtils {

        /// <summary>
        /// Highest drawing DocProperties id seen so far. It is static, so it carries over between
        /// calls and between documents and only ever grows.
        /// </summary>
        public static uint MaxDocProp = 1;

        /// <summary>
        /// Converts field-character fields to SimpleField elements first, which changes the tree it
        /// is given. It then returns only the fields whose parsed type is exactly "MERGEFIELD"
        /// (case-sensitive), skipping any other field type and any instruction the pattern can't
        /// parse.
        /// </summary>
        public static System.Collections.Generic.List<SimpleField> GetAllMergeFieldElements(OpenXmlElement RootElement) {
            ConvertToSimpleMergeFields(RootElement);

            List<SimpleField> returnList = new List<SimpleField>();

            string FieldType, FieldName, FieldOptions;

            foreach (SimpleField element in RootElement.Descendants<SimpleField>()) {
                if (ExtractInfoFromSimpleField(element, out FieldType, out FieldName, out FieldOptions)) {
                    if (FieldType == "MERGEFIELD") {
                        returnList.Add(element);
                    }
                }
            }

            return returnList;

        }

        /// <summary>
        /// Converts all FLDCHAR merge fields to simple field elements
        /// </summary>
        /// <param name="RootElement"></param>
        public static void ConvertToSimpleMergeFields(OpenXmlElement RootElement) {

            // Each field opens at a Begin field character, and the run holding that marker is
            // where the sibling walk below starts.
            var fieldCharElements = RootElement.Descendants<FieldChar>().Where(fc => fc.FieldCharType == FieldCharValues.Begin).Select(fc => (Run)fc.Parent);

            //Find pairs of FieldCharValues.Begin/End.  Create a list of lists of the elements in between
            //as well as those two elements
            List<List<OpenXmlElement>> elementsInBetween = new List<List<OpenXmlElement>>();

            foreach (Run fieldChar in fieldCharElements) {
                List<OpenXmlElement> NewElementList = new List<OpenXmlElement>();
                NewElementList.Add(fieldChar);

                OpenXmlElement Current = fieldChar;
                // Depth counts open Begin markers so that a nested field's End doesn't close the
                // outer field. For Begin, Begin, End, End, Depth goes 1, 2, 1, 0, and the outer
                // list closes at the second End. Only the first field character in each sibling is
                // checked. A Begin whose End is never found among the following siblings gets no
                // list and stays unconverted.
                int Depth = 1;
                while ((Current = Current.NextSibling()) != null) {
                    NewElementList.Add(Current);

                    if (Current.Elements<FieldChar>().FirstOrDefault() != null) {
                        FieldChar MergeFieldEnd = Current.Elements<FieldChar>().FirstOrDefault();
                        if (MergeFieldEnd.FieldCharType == FieldCharValues.Begin) {
                            Depth++;
                        }
                        if (MergeFieldEnd.FieldCharType == FieldCharValues.End && --Depth == 0) {
                            elementsInBetween.Add(NewElementList);
                            break;
                        }
                    }

                }

            }

            //Combine elements to a single SimpleField element, and copy over existing text fields from the first available item
            //Process inner fields before the fields that contain them
            elementsInBetween.Reverse();
            foreach (List<OpenXmlElement> innerElements in elementsInBetween) {
                // An inner field is handled first, and its runs are already detached by then, so
                // they are dropped here. The SimpleField made for the inner field is not in this
                // list, so it stays where it was inserted.
                innerElements.RemoveAll(el => el.Parent == null);

                IEnumerable<FieldCode> FieldData = new List<FieldCode>();
                // Takes the first FieldCode inside each element, so an instruction split over runs
                // such as " MERGE" and "FIELD Name " is joined back into " MERGEFIELD Name ".
                FieldData = innerElements.Select(fr => fr.Descendants<FieldCode>().FirstOrDefault());

                string Instruction = "";
                foreach (FieldCode e in FieldData) {
                    if (e != null) {
                        Instruction += e.Text;
                    }
                }

                SimpleField newSimpleFieldElement = new SimpleField();
                newSimpleFieldElement.Instruction = Instruction;

                //Look for a run with a non-null Text element within any of the items in between.  We can use that as a template
                //for any Text that we want to copy
                Run ExistingTextElement = null;
                // The loop keeps overwriting, so the last run in the list that holds a Text
                // element becomes the template.
                foreach (OpenXmlElement e in innerElements) {
                    if ((e is Run) && (e.Descendants<Text>().FirstOrDefault() != null)) {
                        ExistingTextElement = (Run)e;
                    }
                }
                Run Result;
                // With no run holding text, a new run with the placeholder "Missing Text" is used,
                // so the SimpleField always has a visible result.
                if (ExistingTextElement == null) {
                    Result = new Run();
                    Result.AppendChild(new Text("Missing Text"));
                } else {
                    // A deep clone is needed because the template run is removed together with the
                    // rest of the list below.
                    Result = (Run)ExistingTextElement.CloneNode(true);
                }
                newSimpleFieldElement.AppendChild(Result);

                // Inserting after the last element before removing anything keeps the new field at
                // the old field's position.
                innerElements.Last().InsertAfterSelf(newSimpleFieldElement);

                foreach (OpenXmlElement e in innerElements) {
                    e.Remove();
                }
            }

        }

        /// <summary>
        /// Replaces all simple merge fields of the field name given with the string given
        /// </summary>
        /// <param name="RootElement"></param>
        /// <param name="MergefieldName"></param>
        /// <param name="NewText"></param>
        public static void ReplaceMergeFieldWithText(OpenXmlElement RootElement, string MergefieldName, string NewText) {
            string FieldType, FieldName, FieldOptions;

            // Snapshot taken with ToList because matching fields are removed and new siblings
            // inserted while looping.
            foreach (SimpleField element in RootElement.Descendants<SimpleField>().ToList()) {
                if (ExtractInfoFromSimpleField(element, out FieldType, out FieldName, out FieldOptions)) {
                    if (FieldType == "MERGEFIELD") {
                        if (FieldName == MergefieldName) {
                            OpenXmlElement Current = element;

                            bool UsedMergeField = false;
                            OpenXmlElement Replaced;
                            List<Text> TextElements;

                            // Each child of the field is cloned and inserted after the previous
                            // one, so the field's result runs end up as plain siblings in the same
                            // order. For children run("«Name»") then run("x"), with NewText "Ann",
                            // the output is run("Ann") then run("").
                            foreach (OpenXmlElement MergeChild in element.Elements()) {
                                Replaced = MergeChild.CloneNode(true);
                                TextElements = Replaced.Descendants<Text>().ToList();
                                // Only a child with exactly one Text element is rewritten. A child
                                // with none or with several is copied unchanged.
                                if (TextElements.Count == 1) {
                                    if (!UsedMergeField) {
                                        TextElements[0].Text = NewText;
                                        UsedMergeField = true;
                                    } else {
                                        TextElements[0].Text = "";
                                    }

                                }
                                Current.InsertAfterSelf(Replaced);
                                Current = Replaced;
                            }

                            // Removed only after all clones are placed, since the field is the
                            // anchor for the first insertion.
                            element.Remove();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the field's parent element, not the field itself, so all other content of that
        /// parent goes as well. The field must have a parent.
        /// </summary>
        public static void ReplaceMergeFieldWithObject(SimpleField SimpleFieldObject, OpenXmlElement NewElement) {
            SimpleFieldObject.Parent.InsertAfterSelf(NewElement);
            SimpleFieldObject.Parent.Remove();
        }

        /// <summary>
        /// Inserts the elements one after another in the given order after the field's parent, then
        /// removes that parent. An empty sequence just removes the parent.
        /// </summary>
        public static void ReplaceMergeFieldWithObjects(SimpleField SimpleFieldObject, IEnumerable<OpenXmlElement> NewElements) {

            OpenXmlElement InsertPoint = SimpleFieldObject.Parent;

            foreach (OpenXmlElement e in NewElements) {
                InsertPoint.InsertAfterSelf(e);
                InsertPoint = e;
            }

            SimpleFieldObject.Parent.Remove();

        }



        /// <summary>
        /// Builds one paragraph laid out as name, NumTabs tab runs, then value. Caller-supplied
        /// properties are deep-cloned so the caller's elements keep their own parents. Defaults are
        /// added only where the caller gave none.
        /// </summary>
        public static Paragraph GenerateValuePairStrings(int FontSize, string ValueName, int NumTabs, string ValueMember, IEnumerable<OpenXmlElement> ParagraphProps = null, IEnumerable<OpenXmlElement> RunProps = null) {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            if (ParagraphProps != null) {
                foreach (OpenXmlElement opElement in ParagraphProps) {
                    paragraphProperties1.Append(opElement.CloneNode(true));
                }
            }
            // The test is a substring search of the serialized XML, so any justification element
            // passed in suppresses the default left alignment.
            if (!paragraphProperties1.InnerXml.Contains("w:jc")) {
                var TextJustification = new Justification() { Val = JustificationValues.Left };
                paragraphProperties1.Append(TextJustification);
            }
            paragraph1.Append(paragraphProperties1);

            RunProperties runProperties1 = new RunProperties();
            if (RunProps != null) {
                foreach (OpenXmlElement opElement in RunProps) {
                    runProperties1.Append(opElement.CloneNode(true));
                }
            }
            // w:sz holds half-points in WordprocessingML, so FontSize 24 gives 12 pt. Because this
            // is a substring test, an element such as w:szCs passed in also suppresses the
            // default.
            if (!runProperties1.InnerXml.Contains("w:sz")) {
                FontSize FontSizeToUse = new FontSize() { Val = FontSize.ToString() };
                runProperties1.Append(FontSizeToUse);
            }


            Run run2 = new Run();
            Text text2 = new Text();
            text2.Text = ValueName;
            // Cloned for each text run because one properties element can belong to only one run.
            run2.Append(runProperties1.CloneNode(true));
            run2.Append(text2);
            paragraph1.Append(run2);

            // Each tab is its own run with no run properties. A NumTabs of zero or less adds no
            // tabs.
            for (int iTab = 0; iTab < NumTabs; iTab++) {
                Run TabID = new Run();
                TabChar TabRef = new TabChar();
                TabID.Append(TabRef);
                paragraph1.Append(TabID);
            }

            Run run3 = new Run();
            Text text3 = new Text();
            text3.Text = ValueMember;
            run3.Append(runProperties1.CloneNode(true));
            run3.Append(text3);
            paragraph1.Append(run3);

            return paragraph1;
        }


        /// <summary>
        /// Same property rules as GenerateValuePairStrings, but with a single text run, so the run
        /// properties element is attached directly rather than cloned.
        /// </summary>
        public static Paragraph GenerateParagraph(int FontSize, string Text, IEnumerable<OpenXmlElement> ParagraphProps = null, IEnumerable<OpenXmlElement> RunProps = null) {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            if (ParagraphProps != null) {
                foreach (OpenXmlElement opElement in ParagraphProps) {
                    paragraphProperties1.Append(opElement.CloneNode(true));
                }
            }
            if (!paragraphProperties1.InnerXml.Contains("w:jc")) {
                var TextJustification = new Justification() { Val = JustificationValues.Left };
                paragraphProperties1.Append(TextJustification);
            }

            RunProperties runProperties1 = new RunProperties();
            if (RunProps != null) {
                foreach (OpenXmlElement opElement in RunProps) {
                    runProperties1.Append(opElement.CloneNode(true));
                }
            }
            if (!runProperties1.InnerXml.Contains("w:sz")) {
                FontSize FontSizeToUse = new FontSize() { Val = FontSize.ToString() };
                runProperties1.Append(FontSizeToUse);
            }


            // The paragraph properties are appended before the run because they must be the
            // paragraph's first child.
            paragraph1.Append(paragraphProperties1);

            Run run2 = new Run();
            Text text2 = new Text();
            text2.Text = Text;
            run2.Append(runProperties1);
            run2.Append(text2);
            paragraph1.Append(run2);

            return paragraph1;
        }

        /// <summary>
        /// An empty paragraph with no runs. Its height follows the paragraph-mark font size, which
        /// is always applied here with no w:sz check. The default of 20 half-points is 10 pt.
        /// </summary>
        public static Paragraph GenerateBlankLine(int FontSize = 20, IEnumerable<OpenXmlElement> ParagraphProps = null) {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            if (ParagraphProps != null) {
                foreach (OpenXmlElement opElement in ParagraphProps) {
                    paragraphProperties1.Append(opElement.CloneNode(true));
                }
            }
            if (!paragraphProperties1.InnerXml.Contains("w:jc")) {
                var TextJustification = new Justification() { Val = JustificationValues.Left };
                paragraphProperties1.Append(TextJustification);
            }

            ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
            var SZ = new FontSize() { Val = FontSize.ToString() };

            paragraphMarkRunProperties1.Append(SZ);

            paragraphProperties1.Append(paragraphMarkRunProperties1);

            paragraph1.Append(paragraphProperties1);
            return paragraph1;
        }

        /// <summary>
        /// Left-aligned paragraph whose only run holds a page break. Both the run and the paragraph
        /// mark are bold.
        /// </summary>
        public static Paragraph GeneratePageBreak() {
            Paragraph paragraph1 = new Paragraph();

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification1 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties paragraphMarkRunProperties1 = new ParagraphMarkRunProperties();
            Bold bold1 = new Bold();

            paragraphMarkRunProperties1.Append(bold1);

            paragraphProperties1.Append(justification1);
            paragraphProperties1.Append(paragraphMarkRunProperties1);

            Run run1 = new Run();

            RunProperties runProperties4 = new RunProperties();
            Bold bold2 = new Bold();

            runProperties4.Append(bold2);
            Break break1 = new Break() { Type = BreakValues.Page };

            run1.Append(runProperties4);
            run1.Append(break1);

            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run1);

            return paragraph1;

        }

        /// <summary>
        /// Columns are adjusted before rows, so new rows clone a last row that already has the
        /// target cell count. In each pair of loops at most one runs. Because of the &amp;&amp;
        /// short-circuit, no further change is attempted once a step returns false. Example: a 3×2
        /// table resized to NumCols 5, NumRows 1 adds two columns and deletes one row.
        /// </summary>
        public static bool ResizeTable(Table TableItem, int NumCols, int NumRows) {
            bool Success = true;

            int CurrNumRows = GetTableNumRows(TableItem);
            int CurrNumCols = GetTableNumColumns(TableItem);

            for (int iCol = CurrNumCols; iCol > NumCols; iCol--) {
                Success = Success && DeleteLastColumnFromTable(TableItem);
            }
            for (int iCol = CurrNumCols; iCol < NumCols; iCol++) {
                Success = Success && AddColumnToTable(TableItem);
            }

            for (int iRow = CurrNumRows; iRow > NumRows; iRow--) {
                Success = Success && DeleteLastRowFromTable(TableItem);
            }
            for (int iRow = CurrNumRows; iRow < NumRows; iRow++) {
                Success = Success && AddRowToTable(TableItem);
            }

            return Success;
        }

        /// <summary>
        /// The count comes from the table grid's GridColumn entries, not from the cells of any row.
        /// </summary>
        public static int GetTableNumColumns(Table TableItem) {
            TableGrid TG = TableItem.Elements<TableGrid>().FirstOrDefault();
            return TG.Elements <GridColumn>().Count();
        }

        public static int GetTableNumRows(Table TableItem) {
            return TableItem.Elements<TableRow>().Count();
        }

        /// <summary>
        /// Removes the last grid column and then the last cell of every row. It returns false only
        /// when the grid has no columns, before anything is changed.
        /// </summary>
        public static bool DeleteLastColumnFromTable(Table TableItem) {
            TableGrid TG = TableItem.Elements<TableGrid>().FirstOrDefault();
            GridColumn LGC = TG.Elements<GridColumn>().LastOrDefault();
            if (LGC == null) { return false; }

            //Delete last column
            LGC.Remove();

            //Delete where appropriate in each row
            foreach (TableRow TR in TableItem.Elements<TableRow>()) {
                TableCell LTC = TR.Elements<TableCell>().LastOrDefault();
                LTC.Remove();
            }

            return true;

        }

        /// <summary>
        /// Clones the last grid column, which keeps its width, and the last cell of every row,
        /// including its content. The new column duplicates the old last column.
        /// </summary>
        public static bool AddColumnToTable(Table TableItem) {

            TableGrid TG = TableItem.Elements<TableGrid>().FirstOrDefault();
            GridColumn LGC = TG.Elements<GridColumn>().LastOrDefault();
            if (LGC == null) { return false; }

            GridColumn NewColumn = (GridColumn)LGC.CloneNode(true);
            LGC.InsertAfterSelf(NewColumn);

            //Add where appropriate in each row
            foreach (TableRow TR in TableItem.Elements<TableRow>()) {
                TableCell LTC = TR.Elements<TableCell>().LastOrDefault();
                if (LTC == null) { return false; }

                LTC.InsertAfterSelf(LTC.CloneNode(true));

            }

            return true;

        }

        /// <summary>
        /// Appends a deep copy of the last row, content included. It returns false for a table with
        /// no rows.
        /// </summary>
        public static bool AddRowToTable(Table TableItem) {

            TableRow LTR = TableItem.Elements<TableRow>().LastOrDefault();
            if (LTR == null) { return false; }

            LTR.InsertAfterSelf(LTR.CloneNode(true));
            return true;
        }


        public static bool DeleteLastRowFromTable(Table TableItem) {

            TableRow LTR = TableItem.Elements<TableRow>().LastOrDefault();
            if (LTR == null) { return false; }

            LTR.Remove();
            return true;
        }

        /// <summary>
        /// [Obsolete] Extract all elements of a given type, use Element.Descendants<ElementType> instead
        /// </summary>
        /// <param name="OpenXMLElementType"></param>
        /// <param name="RootElement"></param>
        /// <returns></returns>
        [Obsolete("Use Element.Descendants<ElementType>() instead")]
        public static List<OpenXmlElement> GetAllElementsOfTypeRecursive(System.Type OpenXMLElementType, OpenXmlElement RootElement) {

            // Depth-first pre-order walk over direct children. GetType() equality means subclasses
            // of the requested type are not collected.
            List<OpenXmlElement> Elements = new List<OpenXmlElement>();

            foreach (OpenXmlElement e in RootElement.Elements()) {
                if (e.GetType() == OpenXMLElementType) {
                    Elements.Add(e);
                }

                Elements.AddRange(GetAllElementsOfTypeRecursive(OpenXMLElementType, e));
            }

            return Elements;
        }



        public static bool ExtractInfoFromSimpleField(SimpleField FieldObject, out string FieldType, out string FieldName, out string FieldOptions) {

            FieldName = "";
            FieldType = "";
            FieldOptions = "";

            // Three named groups: the field type (first non-space token), the name (either an
            // unquoted token ending at whitespace, a closing brace or a quote, or the text between
            // quotes), and the rest as options. For " MERGEFIELD  Client \* MERGEFORMAT" this
            // gives "MERGEFIELD", "Client" and "\* MERGEFORMAT".
            Regex MyRegex = new Regex(@"^\s*(?<PropType>\S+)
                    \s+""*
                    (?<name>
	                    (?:
                            (?#Find either a string with no white space or quotes, that is not preceded by a quote...)
		                    (?<!"")[^ \f\t\v\r\n}""]+  
	                    )
	                    |
	                    (?:
                            (?#...or find any string that has quotes on both side...but don't take the quotes)
		                    (?<="")[^""]+(?="")	
	                    )
                    )\s*(?<Options>.*)"
                    , RegexOptions.IgnorePatternWhitespace);
            Match ResultsMatch = MyRegex.Match(FieldObject.Instruction.Value);

            // Returns false with all three outputs left empty when the instruction doesn't match,
            // for example an instruction with only a type and no name.
            if (!ResultsMatch.Success || ResultsMatch.Groups.Count != 4) {
                return false;
            }

            // The pattern has no unnamed capturing groups, so the named groups are numbered 1 to 3
            // in order: type, name, options.
            FieldType = ResultsMatch.Groups[1].Captures[0].Value;
            FieldName = ResultsMatch.Groups[2].Captures[0].Value;
            FieldOptions = ResultsMatch.Groups[3].Captures[0].Value;

            return true;
        }

        
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph InsertImageParagraph(DocumentFormat.OpenXml.Packaging.WordprocessingDocument FullDoc, Stream ImageStream, string ImageName, double WidthInches, double HeightInches) {

            // Only DocProperties in the main document part are scanned, and the counter is raised
            // to the highest id found there.
            IEnumerable<DW.DocProperties> Doc_Properties = FullDoc.MainDocumentPart.RootElement.Descendants<DW.DocProperties>();
            foreach (DW.DocProperties dp in Doc_Properties) {
                if(dp.Id > MaxDocProp) {
                    MaxDocProp = dp.Id;
                }
            }
            // The new drawing id is one above the highest seen. With ids 1 and 4 present,
            // MaxDocProp becomes 4 and the drawing gets 5. The counter is advanced here, so
            // repeated calls get distinct ids even before the returned paragraphs are placed in
            // the document.
            DocumentFormat.OpenXml.UInt32Value UniqueDrawingImageID = MaxDocProp += 1;
            // The picture's own non-visual id is 1 on every call; only the drawing id is made
            // unique.
            DocumentFormat.OpenXml.UInt32Value UniquePictureID = 1;
            // The image part is added to the package now, but the returned paragraph isn't
            // attached anywhere; the caller has to insert it.
            string PartID = InsertImageIntoDocument(FullDoc, ImageStream);

            return AddImageToBody(FullDoc, PartID, UniqueDrawingImageID, UniquePictureID, ImageName, WidthInches, HeightInches);
        }

        /// <summary>
        /// Adds the image stream to the document as a JPEG image part (the chart exports are JPEG)
        /// </summary>
        /// <param name="FullDoc"></param>
        /// <param name="ImageStream"></param>
        /// <returns>The ID of the new image part</returns>
        
        private static string InsertImageIntoDocument(DocumentFormat.OpenXml.Packaging.WordprocessingDocument FullDoc, Stream ImageStream) {
            // Create a unique document image
            ImagePart imagePart = FullDoc.MainDocumentPart.AddImagePart(ImagePartType.Jpeg);
            // Add the bytes of the document image
            imagePart.FeedData(ImageStream);
            // Get the ID of the image part
            return FullDoc.MainDocumentPart.GetIdOfPart(imagePart);

        }

        /// <summary>
        /// Builds a paragraph holding an image that's already been uploaded to the given Wordprocessing document, with the specified dimensions
        /// </summary>
        
        private static Paragraph AddImageToBody(WordprocessingDocument wordDoc, string PartId, DocumentFormat.OpenXml.UInt32Value UniqueDrawingImageID, DocumentFormat.OpenXml.UInt32Value UniquePictureID, string ImageName, double WidthInches, double HeightInches) {
            // DrawingML sizes use English Metric Units, 914400 per inch, and the cast truncates. A
            // width of 2.5 inches gives 2286000 EMU.
            long Width_EMU = (long)(WidthInches * 914400); //English Metric Units
            long Height_EMU = (long)(HeightInches * 914400); //English Metric Units

            // Define the reference of the image.
            var element =
                 new Drawing(
                     new DW.Inline(
                         new DW.Extent() { Cx = Width_EMU, Cy = Height_EMU },
                         new DW.EffectExtent() { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                         new DW.DocProperties() { Id = UniqueDrawingImageID, Name = ImageName },
                         new DW.NonVisualGraphicFrameDrawingProperties(new D.GraphicFrameLocks() { NoChangeAspect = true }),
                         new D.Graphic(
                             new D.GraphicData(
                                 new PIC.Picture(
                                     new PIC.NonVisualPictureProperties(
                                         new PIC.NonVisualDrawingProperties() { Id = UniquePictureID, Name = ImageName },
                                         new PIC.NonVisualPictureDrawingProperties()),
                                     new PIC.BlipFill(
                                         new D.Blip(
                                             new D.BlipExtensionList(
                                                 new D.BlipExtension() { Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}" })
                                         ) { Embed = PartId, CompressionState = D.BlipCompressionValues.Print },
                                         new D.Stretch(
                                            new D.FillRectangle())),
                                     new PIC.ShapeProperties(
                                         new D.Transform2D(
                                             new D.Offset() { X = 0L, Y = 0L },
                                             new D.Extents() { Cx = Width_EMU, Cy = Height_EMU }),
                                         new D.PresetGeometry(new D.AdjustValueList()) { Preset = D.ShapeTypeValues.Rectangle }))) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                     )
                     {
                         // Zero wrap distances leave no extra gap between the inline picture and
                         // the surrounding text.
                         DistanceFromTop = (UInt32Value)0U,
                         DistanceFromBottom = (UInt32Value)0U,
                         DistanceFromLeft = (UInt32Value)0U,
                         DistanceFromRight = (UInt32Value)0U
                     });

            // The element should be in a Run.
            return new Paragraph(new Run(element));
        
        }
    }
}

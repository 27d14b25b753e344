/*
 * Tests the spreadsheet import and the new demand parameter window against a fragility library
 * kept in a temporary folder. Before each test the folder is emptied, the user options are pointed
 * at it and the library is loaded; after each test the path is reset. Workbook builds a
 * three-sheet workbook through Sheet and AddSheet with the Open XML SDK. Import drives the import
 * form as a user would and returns its error log, which the tests search for per-ID "imported" or
 * "Failed to import" messages before reading the saved curve back from the library.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NUnit.Framework;
using PactNet.Fragilities;
using PactNet.Shared;
using static DalvoVel.SSLocalization;

namespace PactNet.FragilityManager.Tests
{
    /// <summary>The workbook import and the demand parameter window, on a library in a temporary folder.</summary>
    [TestFixture]
    public class FragilityManagerTests
    {
        /// <summary>
        /// Dir is deleted and made again before every test, so nothing written in it outlives a
        /// test; Library sits inside it and Workbook writes its file beside it.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "PactNetFragilityManager.Tests");
        static readonly string Library = Path.Combine(Dir, "Library");

        [SetUp]
        public void UseAnEmptyLibrary()
        {
            // The recursive delete removes curves saved by an earlier test; without it, an ID
            // imported there would already exist and the next import would report "Fragility
            // already exists".
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Directory.CreateDirectory(Library);
            clsUserOptions.ForceNoSave = true;
            clsUserOptions.FragilityLibrary = Library;
            // The test requires an empty return from loading the library at the new path; the
            // first import test makes the same check after importing.
            Assert.AreEqual("", clsFragilityCurveLibraries.UseUsersCurrentLibrary());
        }

        [TearDown]
        public void BackToTheDefaultLibrary()
        {
            // Empties the library path again, so code run after this fixture does not keep using
            // the temporary folder that the next SetUp deletes.
            clsUserOptions.FragilityLibrary = "";
        }

        /// <summary>
        /// Searching all children finds controls nested in panels or group boxes; if no control has
        /// the name, the [0] index throws, and a control of another type fails the cast.
        /// </summary>
        static T Find<T>(Form Form, string Name) where T : System.Windows.Forms.Control
        {
            return (T)Form.Controls.Find(Name, true)[0];
        }

        /// <summary>A sheet of rows given as {row, {column, value}}; text goes to the shared strings, as a spreadsheet program writes it, "=" values become formulas with the cached result after the "|", and "'" values inline text.</summary>
        static void AddSheet(WorkbookPart Book, Sheets Sheets, string Name, Dictionary<int, Dictionary<int, string>> Rows)
        {
            WorksheetPart Part = Book.AddNewPart<WorksheetPart>();
            SheetData Data = new SheetData();
            foreach (var Row in Rows)
            {
                Row R = new Row { RowIndex = (uint)Row.Key };
                foreach (var Value in Row.Value)
                {
                    // Cell references use the import form's own column naming, so the sheet is
                    // addressed exactly as the importer addresses it.
                    Cell C = new Cell { CellReference = new frmImportFromExcel2().GetExcelColumnName(Value.Key) + Row.Key };
                    double Number;
                    // For "=AO9*2|0.02" the formula becomes "AO9*2" (text after "=" and before
                    // "|") and the cached value "0.02" (text after "|"); with no data type the
                    // cached value is read as a number. A "=" value without a "|" would throw on
                    // the [1] index.
                    if (Value.Value.StartsWith("="))
                    {
                        C.CellFormula = new CellFormula(Value.Value.Substring(1).Split('|')[0]);
                        C.CellValue = new CellValue(Value.Value.Split('|')[1]);
                    }
                    else if (Value.Value.StartsWith("'"))
                    {
                        // Inline text keeps everything after the apostrophe and adds no shared
                        // string entry.
                        C.DataType = CellValues.InlineString;
                        C.InlineString = new InlineString(new DocumentFormat.OpenXml.Spreadsheet.Text(Value.Value.Substring(1)));
                    }
                    else if (double.TryParse(Value.Value, out Number)) C.CellValue = new CellValue(Value.Value);
                    else
                    {
                        // Each text value is appended as a new item, duplicates included, and the
                        // cell stores its index: Count is taken after the append, so the first
                        // string gets 0, the second 1.
                        SharedStringTable Strings = Book.SharedStringTablePart.SharedStringTable;
                        Strings.AppendChild(new SharedStringItem(new DocumentFormat.OpenXml.Spreadsheet.Text(Value.Value)));
                        C.DataType = CellValues.SharedString;
                        C.CellValue = new CellValue((Strings.Count() - 1).ToString());
                    }
                    R.AppendChild(C);
                }
                Data.AppendChild(R);
            }
            Part.Worksheet = new Worksheet(Data);
            // SheetId is counted before the append, so the three sheets get 1, 2 and 3 in the
            // order Workbook adds them.
            Sheets.AppendChild(new Sheet { Id = Book.GetIdOfPart(Part), SheetId = (uint)Sheets.Count() + 1, Name = Name });
        }

        /// <summary>Heading rows 1 to 7 (and column titles in row 8 when Headings is 8), then the data rows from row 9.</summary>
        static Dictionary<int, Dictionary<int, string>> Sheet(int Headings, params Dictionary<int, string>[] DataRows)
        {
            // Every heading row holds one text cell in column 1, except row 8, which puts "ID" in
            // column 6, the ID column of the data rows. Data rows always start at row 9, so
            // Headings must stay below 9 or the Add below meets a duplicate key.
            var Rows = Enumerable.Range(1, Headings).ToDictionary(r => r, r => new Dictionary<int, string> { { r == 8 ? 6 : 1, r == 8 ? "ID" : "Heading " + r } });
            for (int i = 0; i < DataRows.Length; i++) Rows.Add(9 + i, DataRows[i]);
            return Rows;
        }

        /// <summary>
        /// The defaults give a valid first record. DS2Median belongs to B1035.002, whose DS1 median
        /// is 0.02: the default 0.01 makes its medians fall, "0.03" makes them rise. Name lets a
        /// test pass inline text by starting it with "'". Every call writes the same file path.
        /// </summary>
        static string Workbook(string DS2Median = "0.01", int Headings = 7, string Name = "Bolted joint")
        {
            string File = Path.Combine(Dir, "Fragilities.xlsx");
            using (SpreadsheetDocument Doc = SpreadsheetDocument.Create(File, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart Book = Doc.AddWorkbookPart();
                Book.Workbook = new Workbook();
                // The shared string table must exist before the first AddSheet, which reads
                // SharedStringTablePart for every text cell.
                Book.AddNewPart<SharedStringTablePart>().SharedStringTable = new SharedStringTable();
                Sheets Sheets = Book.Workbook.AppendChild(new Sheets());
                // performance: ID, Name, BasicUnit1/2, EDP, DS1-2 description, medians (DS2 a formula), dispersions, directional, DS2 casualties
                AddSheet(Book, Sheets, "PERFORMANCE DATA", Sheet(Headings,
                    new Dictionary<int, string> { { 6, "B1035.001" }, { 7, Name }, { 11, "Area" }, { 12, "Square Foot" }, { 13, "Story Drift Ratio" },
                        { 31, "Cracking" }, { 32, "Fracture" }, { 41, "0.01" }, { 42, "=AO9*2|0.02" }, { 46, "0.4" }, { 47, "0.5" }, { 52, "yes" },
                        { 68, "yes" }, { 73, "12 Square Foot" }, { 79, "0.1" }, { 80, "0.3" }, { 89, "0.01" }, { 90, "0.4" } },
                    new Dictionary<int, string> { { 6, "B1035.002" }, { 13, "Story Drift Ratio" }, { 41, "0.02" }, { 42, DS2Median } }));
                // cost: DS1 lognormal, 5 to 20 units at 1000 each ("copy")
                AddSheet(Book, Sheets, "COST DATA", Sheet(Headings,
                    new Dictionary<int, string> { { 6, "B1035.001" }, { 11, "Lognormal" }, { 13, "0.3" }, { 14, "5" }, { 15, "1000" }, { 19, "copy" }, { 21, "20" } },
                    new Dictionary<int, string> { { 6, "B1035.002" } }));
                // Column 23 of the first record holds 12.5, which the first test expects as the
                // DS1 energy median; the second record has only its ID.
                AddSheet(Book, Sheets, "ENV DATA", Sheet(Headings, new Dictionary<int, string> { { 6, "B1035.001" }, { 23, "12.5" } }, new Dictionary<int, string> { { 6, "B1035.002" } }));
            }
            return File;
        }

        static string Import(string File)
        {
            // PerformClick runs the import handler before returning, so the log read afterwards
            // already holds the result; the using disposes the form once the text is taken.
            using (frmImportFromExcel2 Form = new frmImportFromExcel2())
            {
                // The form is shown because PerformClick raises Click only when the button can be
                // selected, which needs it visible.
                Form.Show();
                Find<TextBox>(Form, "txtFileName").Text = File;
                Find<Button>(Form, "btnImport").PerformClick();
                return Find<TextBox>(Form, "txtErrorLog").Text;
            }
        }

        [Test]
        public void Import_BuildsTheFragilityFromTheThreeSheets_AndSavesItInTheLibrary()
        {
            StringAssert.Contains("B1035.001 imported", Import(Workbook()));

            // The library is loaded again so the checks below read the curve through the library
            // rather than from the import form.
            Assert.AreEqual("", clsFragilityCurveLibraries.UseUsersCurrentLibrary());
            clsFragilityCurve Curve = clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID("B1035.001");
            Assert.AreEqual("Bolted joint", Curve.Name);
            Assert.AreEqual("Square Foot", Curve.BasicUnit.Name);
            Assert.AreEqual("Story Drift Ratio", Curve.EDPType.TypeName);
            Assert.IsTrue(Curve.Directional);
            // The DS2 median 0.02 is the cached result of the formula cell, not a literal.
            Assert.AreEqual(new[] { 0.01, 0.02 }, Curve.DamageStates.States.Cast<clsFragSeqDamageState>().Select(s => s.Median).ToArray());
            Assert.AreEqual("Fracture", Curve.DamageStates.GetState(1).Description);

            clsFragConsequenceGroup DS1 = Curve.DamageStates.GetState(0).ConsequenceGroup;
            Assert.AreEqual(clsFragStandardConsequence.CurveTypes.LogNormal, DS1.CostConsequence.CurveType);
            // With "copy" in the cost row, the maximum and minimum amount both take the 1000 from
            // column 15; the lower quantity 5 and upper quantity 20 come from columns 14 and 21.
            Assert.AreEqual(new[] { 5.0, 20, 1000, 1000 }, new[] { DS1.CostConsequence.LowerQuantity, DS1.CostConsequence.UpperQuantity, DS1.CostConsequence.MaxAmount, DS1.CostConsequence.MinAmount });
            Assert.AreEqual(12.5, DS1.EnergyMedian);
            // Only DS2 has the casualty flag and figures (columns 68 to 80); the text "12 Square
            // Foot" is read as an area of 12 square feet.
            Assert.IsFalse(DS1.UseCasualty);
            clsFragConsequenceGroup DS2 = Curve.DamageStates.GetState(1).ConsequenceGroup;
            Assert.IsTrue(DS2.UseCasualty);
            Assert.AreEqual(12, DS2.AffectedFloorArea.getValueAs("Square Foot"));
            Assert.AreEqual(new[] { 0.1, 0.3 }, new[] { DS2.AffectedInjuryRate, DS2.AffectedInjuryRateBeta });
        }

        [Test]
        public void Import_RejectsFallingMedians_AndAnExistingIDWithoutOverwrite()
        {
            string File = Workbook();
            // B1035.002 has a DS2 median of 0.01 below its DS1 median of 0.02, so it is rejected,
            // and no folder with its ID is left in the library.
            StringAssert.Contains("B1035.002 Failed to import", Import(File));
            Assert.IsFalse(Directory.Exists(Path.Combine(Library, "B1035.002")));

            // The first import saved B1035.001, so importing the same file again rejects it; the
            // expected message puts the reason on the next line after a tab.
            StringAssert.Contains("B1035.001 Failed to import.\r\n\tFragility already exists", Import(File));
        }

        [Test]
        public void Import_Again_ImportsARecordRejectedBefore_OnceCorrected()
        {
            // The same record, rejected first, imports once its DS2 median of 0.03 rises above the
            // DS1 median of 0.02.
            StringAssert.Contains("B1035.002 Failed to import", Import(Workbook()));
            StringAssert.Contains("B1035.002 imported", Import(Workbook("0.03")));
        }

        [Test]
        public void Import_ReadsTheRowsUnderColumnTitlesInRow8()
        {
            // Closes a message box (such as "not the same size"), which stops the import, so the test fails rather than waits.
            using (Timer Closer = new Timer { Interval = 2000, Enabled = true })
            {
                // A Windows Forms timer ticks only while a message loop runs, such as the loop of
                // a modal box; every open modal form is closed on a tick.
                Closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(F => F.Modal).ToList().ForEach(F => F.Close());
                // With eight heading rows, row 8 carries the "ID" column title right above the
                // first data row.
                StringAssert.Contains("B1035.001 imported", Import(Workbook(Headings: 8)));
            }
        }

        [Test]
        public void Import_ReadsInlineText()
        {
            // The stored name must lack the apostrophe, which only marks the cell as inline text.
            StringAssert.Contains("B1035.001 imported", Import(Workbook(Name: "'Bolted joint")));
            Assert.AreEqual("Bolted joint", clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID("B1035.001").Name);
        }

        /// <summary>
        /// Under de-DE the decimal separator is a comma, yet the cells store "0.01" and "0.4"; the
        /// asserts require the importer to read those as stored.
        /// </summary>
        [Test, SetCulture("de-DE")]
        public void Import_ReadsTheStoredDecimals_OnAMachineWithADecimalComma()
        {
            StringAssert.Contains("B1035.001 imported", Import(Workbook()));
            clsFragilityCurve Curve = clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID("B1035.001");
            Assert.AreEqual(new[] { 0.01, 0.02 }, Curve.DamageStates.States.Cast<clsFragSeqDamageState>().Select(s => s.Median).ToArray());
            Assert.AreEqual(0.4, ((clsFragSeqDamageState)Curve.DamageStates.GetState(0)).Beta);
        }

        [Test]
        public void LegacyImport_OfTheSingleSheetLayout_ImportsRowsWithoutHierarchyAndCostColumns()
        {
            // The legacy import takes a table with columns found by name, every value a string;
            // the table has no hierarchy or cost columns.
            System.Data.DataTable Table = new System.Data.DataTable();
            foreach (string Column in new[] { "ID", "Name", "BasicUnit1", "EDPName", "DS1Median", "DS1Dispersion", "DS2Median", "DS2Dispersion" })
                Table.Columns.Add(Column, typeof(string));
            Table.Rows.Add("B1035.003", "Bolted joint", "ea", "Story Drift Ratio", "0.01", "0.4", "0.02", "0.5");
            using (frmImportFromExcel Form = new frmImportFromExcel())
            {
                Form.Show();
                Form.UniversalImport(Table, "");
                StringAssert.Contains("B1035.003 imported", Find<TextBox>(Form, "txtErrorLog").Text);
            }
            // Two damage states come from the DS1 and DS2 median and dispersion columns.
            Assert.AreEqual(2, clsFragilityCurveLibraries.CurrentLibrary.GetCurveByID("B1035.003").DamageStates.States.Count);
        }

        [Test]
        public void NewDemandParameterType_IsAddedWithItsUnitAndDimension()
        {
            using (frmAddNewEDPType Form = new frmAddNewEDPType())
            {
                Form.Show();
                Find<TextBox>(Form, "txtTypeName").Text = "Roof Drift";
                Find<ComboBox>(Form, "cboDimension").SelectedItem = clsEDPType.DimensionType.SingleValue;
                Find<ComboBox>(Form, "cboBasicUnitType").SelectedItem = MeasurementType.GetMeasurementType("Length");
                Find<ComboBox>(Form, "cboBasicUnit").SelectedItem = MeasurementType.GetMeasurementType("Length").GetUnit("Foot");
                Find<Button>(Form, "btnOK").PerformClick();
                // The window's EDPType is the very instance registered under the name, not a copy.
                Assert.AreSame(Form.EDPType, clsEDPType.GetEDPTypeByName("Roof Drift"));
            }
            clsEDPType Type = clsEDPType.GetEDPTypeByName("Roof Drift");
            Assert.AreEqual(clsEDPType.DimensionType.SingleValue, Type.Dimension);
            Assert.AreEqual("Foot", Type.DefaultUnits.Name);
            // A type added through this window is flagged as user defined.
            Assert.IsTrue(Type.UserDefined);
        }
    }
}

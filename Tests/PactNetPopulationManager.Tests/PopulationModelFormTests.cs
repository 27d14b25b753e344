/*
 * Tests the population model editor on a clone of the "Commercial Office" template, read from
 * Templates\Occupancy next to the test assembly. SetUp shows the form and hands it the clone; the
 * tests edit its grids, text box and radio buttons, then check that fractions reach only the model
 * shown last, while the shared template stays unchanged. The graph test reads the chart's first
 * series in the day and year views.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using NUnit.Framework;
using PactNet.Fragilities;

namespace PactNet.PopulationManager.Tests
{
    /// <summary>The population model editor on a clone of a shipped occupancy template, as the building manager embeds it.</summary>
    [TestFixture]
    public class PopulationModelFormTests
    {
        clsPopulationModel Model;
        frmPopulationModel Form;

        [SetUp]
        public void ShowAShippedModel()
        {
            string Bin = Path.GetDirectoryName(typeof(PopulationModelFormTests).Assembly.Location);
            clsPopulationModel.ReadDefaultModels(Bin + "\\Templates\\Occupancy\\");
            // A clone is edited so the shared default stays as read; the first test checks that
            // its month value is still 1.0.
            Model = clsPopulationModel.GetDefaultModel("Commercial Office").Clone();
            Form = new frmPopulationModel();
            Form.Show();
            Form.ShowPopulationModel(Model);
        }

        [TearDown]
        public void CloseForm()
        {
            Form.Close();
        }

        T Find<T>(string Name) where T : Control
        {
            return (T)Form.Controls.Find(Name, true)[0];
        }

        [Test]
        public void GridEdits_StoreFractionsInTheModel_AndRejectValuesOutsideZeroToOne()
        {
            DataGridView Months = Find<DataGridView>("dgvPopMonth");
            DataGridView Hours = Find<DataGridView>("dgvPopHour");
            // The indexer is [column, row]: column 1 holds weekday values, column 2 weekend ones,
            // and 0.9 is shown as "90%".
            Assert.AreEqual("90%", Hours[1, 8].Value);

            // "50%" and "0.25" are both taken as fractions of 0.5 and 0.25; "45" lies outside 0 to
            // 1, so the model keeps 0.9 and the cell is set back to "90%".
            Months[1, 2].Value = "50%";
            Hours[2, 10].Value = "0.25";
            Hours[1, 8].Value = "45";

            Assert.AreEqual(0.5, Model.GetWeekdayOccupantsByMonth(2));
            Assert.AreEqual("50%", Months[1, 2].Value);
            Assert.AreEqual(0.25, Model.GetWeekendOccupantsByHour(10));
            Assert.AreEqual(0.9, Model.GetWeekdayOccupantsByHour(8));
            Assert.AreEqual("90%", Hours[1, 8].Value);
            Assert.AreEqual(1.0, clsPopulationModel.GetDefaultModel("Commercial Office").GetWeekdayOccupantsByMonth(2));
        }

        [Test]
        public void AfterTheModelIsCleared_TheYearViewAndItsGridTakeNoEdit()
        {
            // After ClearAllInfo the form keeps no model, so the edit below must leave Model at
            // 1.0.
            Form.ClearAllInfo();
            Find<RadioButton>("rdoPopulationYear").Checked = true;
            Find<DataGridView>("dgvPopMonth")[1, 2].Value = "50%";
            Assert.AreEqual(1.0, Model.GetWeekdayOccupantsByMonth(2));
        }

        [Test]
        public void AChangeAfterAnotherModelIsShown_ReachesThatModelAlone()
        {
            // Two Retail clones: Cleared is shown and then cleared, Retail shown after; only
            // Retail may take the new peak, so Model keeps 4 and Cleared 2.8.
            clsPopulationModel Cleared = clsPopulationModel.GetDefaultModel("Retail").Clone(), Retail = Cleared.Clone();
            Form.ShowPopulationModel(Cleared);
            Form.ClearAllInfo();
            Form.ShowPopulationModel(Retail);
            Find<TextBox>("txtPeakOccupants").Text = "7";
            // ValidateChildren runs the text box's validation, which commits the typed 7 without
            // moving focus.
            Form.ValidateChildren();
            Assert.AreEqual(7, Retail.PeakOccupantsPer1000SF);
            Assert.AreEqual(4, Model.PeakOccupantsPer1000SF);
            Assert.AreEqual(2.8, Cleared.PeakOccupantsPer1000SF);
        }

        [Test]
        public void Graph_PlotsTheWeekdayDay_ThenTheWholeYear()
        {
            NChartControl Chart = Find<NChartControl>("chrtPopulationModel");
            NLineSeries Day = (NLineSeries)((NCartesianChart)Chart.Charts[0]).Series[0];
            Assert.AreEqual(24, Day.GetDataPointCount());
            // A day has 24 points; the value at hour 8 is the peak of 4 occupants times the 0.9
            // weekday fraction.
            Assert.AreEqual(4 * 0.9, (double)Day.Values[8], 1e-12);

            Find<RadioButton>("rdoPopulationYear").Checked = true;
            NLineSeries Year = (NLineSeries)((NCartesianChart)Chart.Charts[0]).Series[0];
            Assert.AreEqual(8760, Year.GetDataPointCount());
            // point 0 is 01:00 on Tuesday 1 January 2008 (weekday), point 96 is 01:00 on Saturday 5 January
            Assert.AreEqual(4 * 0.02, (double)Year.Values[0], 1e-12);
            // Point 96 is four days of 24 hours after point 0.
            Assert.AreEqual(4 * 0.01, (double)Year.Values[96], 1e-12);
        }
    }
}

using DocumentFormat.OpenXml.Wordprocessing;

namespace PactNet.Reporting
{
    public partial class clsResultReport
    {
        /// <summary>One fragility's share of a floor's repair time, in the columns of GenerateDowntimeTableHeaderRow.</summary>
        internal TableRow GenerateDowntimeTableRow(string FloorNum, string FragID, string FragName, double LossValue, double LossPercent)
        {
            return GenerateTableRow(new string[] { FloorNum, FragID, FragName, LossValue.ToString("#0.00"), LossPercent.ToString("#0.00%") },
                new double[] { 828 / 1440d, 1440 / 1440d, 4230 / 1440d, 1300 / 1440d, 1008 / 1440d });
        }

        /// <summary>Header of the casualty table, the columns of GenerateCasualtyTableRow.</summary>
        internal TableRow GenerateCasualtyTableHeaderRow()
        {
            return GenerateTableRow(new string[] { "NISTR", "Description", "Loss", "Fraction of Total" },
                new double[] { 1350 / 1440d, 5508 / 1440d, 1620 / 1440d, 990 / 1440d });
        }
    }
}

/*
 * Starts the fragility manager: the user's fragility library is loaded, then the workbook import
 * window opens (the .xlsx importer; "-xls" opens the legacy .xls importer, which needs the
 * Windows Jet OleDb provider).
 */
using System;
using System.Windows.Forms;
using PactNet.Fragilities;

namespace PactNet.FragilityManager
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Shared.Logger.SetupLogger();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string s = clsFragilityCurveLibraries.UseUsersCurrentLibrary();
            if (!string.IsNullOrEmpty(s))
                MessageBox.Show(s);

            Application.Run(args.Length > 0 && args[0] == "-xls" ? new frmImportFromExcel() : new frmImportFromExcel2());
        }
    }
}

/*
 * Starts the result viewer together with the engine window (PactEngine): each result set the
 * engine calculates is handed to the viewer. A result file (.xml or .bin) named on the command
 * line is opened once the viewer is shown.
 */
using System;
using System.Windows.Forms;

namespace PactNet.ResultManager
{
    static class ResultManagerStartup
    {
        [STAThread]
        static void Main(string[] args)
        {
            Shared.Logger.SetupLogger();
            Application.EnableVisualStyles();
            frmResults1 ResultsForm = new frmResults1();
            PactEngine.frmMainEngine EngineForm = new PactEngine.frmMainEngine();
            EngineForm.NewResultAvailable += sender => ResultsForm.SetResultSet(EngineForm.CurrentResults);
            ResultsForm.Shown += (sender, e) => EngineForm.Show();
            if (args.Length > 0)
                ResultsForm.Shown += (sender, e) => ResultsForm.LoadProjectResults(args[0]);
            Application.Run(ResultsForm);
        }
    }
}

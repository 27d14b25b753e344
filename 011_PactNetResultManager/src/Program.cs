/*
 * Starts the result viewer on its own. A result file (.xml or .bin) named on the command line is
 * opened once the window is shown.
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
            if (args.Length > 0)
                ResultsForm.Shown += (sender, e) => ResultsForm.LoadProjectResults(args[0]);
            Application.Run(ResultsForm);
        }
    }
}

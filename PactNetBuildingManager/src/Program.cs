/*
 * Starts the building manager, the window where a user models a building. A project file named on
 * the command line is opened once the window is shown.
 */
using System;
using System.Windows.Forms;

namespace PactNet.BuildingManager
{
    static class BuildingManagerStartup
    {
        [STAThread]
        static void Main(string[] args)
        {
            Shared.Logger.SetupLogger();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmBuildingManager ManagerForm = new frmBuildingManager();
            if (args.Length > 0)
                ManagerForm.Shown += (sender, e) => ManagerForm.LoadProject(System.IO.Path.GetFullPath(args[0]));
            Application.Run(ManagerForm);
        }
    }
}

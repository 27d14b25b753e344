/*
 * Example for PactNetFragilityManager: shows the window for adding a user-defined demand
 * parameter type (frmAddNewEDPType) and prints the type it created (name, dimension, unit), or
 * that none was created. Start from build/bin: MONO_IOMAP=all mono EDPTypeExample.exe
 */
using System;
using System.Windows.Forms;
using PactNet.FragilityManager;

namespace PactNet.Examples
{
    static class EDPTypeExample
    {
        [STAThread]
        static void Main()
        {
            Shared.Logger.SetupLogger();
            Application.EnableVisualStyles();
            using (frmAddNewEDPType Form = new frmAddNewEDPType())
            {
                Form.ShowDialog();
                if (Form.EDPType == null)
                    Console.WriteLine("No demand parameter type was created");
                else
                    Console.WriteLine("Created demand parameter type: name " + Form.EDPType.TypeName + ", dimension " + Form.EDPType.Dimension + ", unit " + Form.EDPType.DefaultUnits.Name);
            }
        }
    }
}

/*
 * Holds the building project that the report's table builders read.
 */
using PactNet.BuildingProject;

namespace PactNet.Reporting
{
    public partial class clsProjectReport
    {
        public clsProject CurrentProject;
    }
}

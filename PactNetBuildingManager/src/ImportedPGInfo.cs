using PactNet.BuildingProject;

namespace PactNet.BuildingManager
{
    /// <summary>
    /// A performance group read by the import dialog, with the floor and direction it goes to (both one-based, as shown in the grid).
    /// </summary>
    public class ImportedPGInfo
    {
        public clsPerformanceGroup PG;
        public int FloorNum;
        public int DirNum;

        public ImportedPGInfo(clsPerformanceGroup pg, int floorNum, int dirNum)
        {
            PG = pg;
            FloorNum = floorNum;
            DirNum = dirNum;
        }
    }
}

/*
 * Writes an analysis result set to CSV files in a given directory. Each export kind becomes a list
 * of tables, where a table pairs a title with a function that turns one analysis and one of its
 * realizations into a number. WriteTable evaluates that function for every realization of every
 * analysis and writes one row per analysis. Export either writes all of a kind's tables into one
 * Kind.csv or gives each table its own file. ExportAll runs every kind, then the unsafe placard
 * summary, collapse and residual drift files; GetTables and Breakdowns take the table layout from
 * the first analysis and its first realization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Table = System.Collections.Generic.KeyValuePair<string, System.Func<PactNet.Results.clsResultAnalysis, PactNet.Results.clsResultReal, double>>;

namespace PactNet.Results
{
    /// <summary>CSV exports of a result set. Each kind of data is a set of tables, each with a title line, the header "Intensity,Real 1,...,Real N"
    /// and one row per analysis. The _MaxFiles form writes every table to its own file (Kind_Table.csv), the _MinFiles form writes all tables of a kind to Kind.csv.</summary>
    public static class clsExports
    {
        /// <summary>
        /// ExportAll writes the kinds in this order. Each name must match a case in GetTables,
        /// except Energy, which is served by its default branch, as any unknown name would be.
        /// </summary>
        private static readonly string[] Kinds = { "EDPs", "DamageStates", "Costs", "Times", "Deaths", "Injuries", "Population", "RedTags", "LongLeads", "Carbon", "Energy" };

        /// <summary>
        /// ExportDirectory is joined to file names by plain concatenation, so it needs its trailing
        /// path separator; a directory given as out without one produces outEDPs.csv next to it
        /// instead of inside it.
        /// </summary>
        public static void ExportAll(clsResultSet Results, string ExportDirectory, bool ManyFiles)
        {
            foreach (string Kind in Kinds)
            {
                Export(Results, ExportDirectory, Kind, ManyFiles);
            }
            // These three files are written in addition to the kinds and always as single files,
            // whatever ManyFiles says.
            ExportRedTags_Summary(Results, ExportDirectory);
            ExportCollapse(Results, ExportDirectory);
            ExportResidalDrift(Results, ExportDirectory);
        }

        public static void ExportEDPs_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "EDPs", true); }
        public static void ExportEDPs_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "EDPs", false); }
        public static void ExportDS_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "DamageStates", true); }
        public static void ExportDS_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "DamageStates", false); }
        public static void ExportCosts_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Costs", true); }
        public static void ExportCosts_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Costs", false); }
        public static void ExportTime_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Times", true); }
        public static void ExportTime_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Times", false); }
        public static void ExportDeaths_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Deaths", true); }
        public static void ExportDeaths_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Deaths", false); }
        public static void ExportInjuries_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Injuries", true); }
        public static void ExportInjuries_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Injuries", false); }
        public static void ExportPopulation_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Population", true); }
        public static void ExportPopulation_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Population", false); }
        public static void ExportRedTags_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "RedTags", true); }
        public static void ExportRedTags_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "RedTags", false); }
        public static void ExportLongLeads_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "LongLeads", true); }
        public static void ExportLongLeads_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "LongLeads", false); }
        public static void ExportCarbon_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Carbon", true); }
        public static void ExportCarbon_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Carbon", false); }
        public static void ExportEnergy_MaxFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Energy", true); }
        public static void ExportEnergy_MinFiles(clsResultSet Results, string ExportDirectory) { Export(Results, ExportDirectory, "Energy", false); }

        /// <summary>The percent of realizations with an unsafe placard, collapse and an irreparable residual drift, per analysis (and integrated over the hazard if time based)</summary>
        public static void ExportRedTags_Summary(clsResultSet Results, string ExportDirectory)
        {
            // The false argument makes the writer overwrite an existing file instead of appending
            // to it.
            using (StreamWriter fout = new StreamWriter(ExportDirectory + "RedTags_Summary.csv", false))
            {
                fout.WriteLine("Unsafe Placards Summary");
                fout.WriteLine("Intensity,Unsafe Placard,Collapse,Residual Drift");
                foreach (clsResultAnalysis ra in Results.AnalysisRuns)
                {
                    // The columns are fractions from 0 to 1 as returned by the analysis, so 3
                    // red-tagged realizations out of 12 write 0.25; the intensity column is the
                    // zero-based run number plus one.
                    fout.WriteLine((ra.RunNum + 1) + "," + ra.GetRedTagPercent() + "," + ra.GetCollapsePercent() + "," + ra.GetResidualDriftPercent());
                }
                if (Results.IsTimeBased)
                {
                    // Only time based results get the integrated row; otherwise the file holds
                    // just the per-run rows.
                    fout.WriteLine("Integrated," + Results.GetIntegratedRedTag() + "," + Results.GetIntegratedCollapse() + "," + Results.GetIntegratedResidualDrift());
                }
            }
        }

        public static void ExportCollapse(clsResultSet Results, string ExportDirectory)
        {
            // Collapse Mode is shifted by one so that 0 can mean not collapsed: a realization with
            // mode 0 writes 1, one that did not collapse writes 0.
            List<Table> Tables = new List<Table> {
                new Table("Collapsed", (A, R) => R.IsCollapsed ? 1 : 0),
                new Table("Collapse Mode", (A, R) => R.IsCollapsed ? R.CollapseMode + 1 : 0),
                new Table("Sa(T1)", (A, R) => R.GetSAT1Final()) };
            // The loop runs from 0 to NumFloors inclusive, giving NumFloors + 1 pairs of death and
            // injury tables, so each realization's Floors must have at least that many entries.
            for (int Floor = 0; Floor <= Results.MasterProject.Building.NumFloors; Floor++)
            {
                // A C# for loop has one loop variable shared by all iterations, so without this
                // copy every lambda would read NumFloors + 1 when the table is written later.
                int F = Floor;
                Tables.Add(new Table("Floor " + (F + 1) + " Collapse Deaths", (A, R) => R.Floors[F].CollapseDeaths));
                Tables.Add(new Table("Floor " + (F + 1) + " Collapse Injuries", (A, R) => R.Floors[F].CollapseInjuries));
            }
            Export(Results, ExportDirectory, "Collapse", Tables, false);
        }

        public static void ExportResidalDrift(clsResultSet Results, string ExportDirectory)
        {
            Export(Results, ExportDirectory, "ResidualDrift", new List<Table> {
                new Table("Residual Drift Failure", (A, R) => R.ResidualDriftFail ? 1 : 0),
                new Table("Residual Drift", (A, R) => R.ResidualDriftEDP) }, false);
        }

        private static void Export(clsResultSet Results, string ExportDirectory, string Kind, bool ManyFiles)
        {
            Export(Results, ExportDirectory, Kind, GetTables(Results, Kind), ManyFiles);
        }

        private static void Export(clsResultSet Results, string ExportDirectory, string Kind, List<Table> Tables, bool ManyFiles)
        {
            if (!ManyFiles)
            {
                using (StreamWriter fout = new StreamWriter(ExportDirectory + Kind + ".csv", false))
                {
                    Tables.ForEach(T => WriteTable(fout, Results, Kind, T));
                }
                return;
            }
            foreach (Table T in Tables)
            {
                // Characters not allowed in Windows file names are replaced by splitting on them
                // and joining with underscores, so a title A/B:C gives the file Kind_A_B_C.csv;
                // the title line inside keeps the original text.
                using (StreamWriter fout = new StreamWriter(ExportDirectory + Kind + "_" + string.Join("_", T.Key.Split("\\/:*?\"<>|".ToCharArray())) + ".csv", false))
                {
                    WriteTable(fout, Results, Kind, T);
                }
            }
        }

        private static void WriteTable(StreamWriter fout, clsResultSet Results, string Kind, Table T)
        {
            // The header's realization count comes from the first analysis, so at least one
            // analysis is required and every analysis is expected to have that many realizations.
            fout.WriteLine(Kind + " - " + T.Key);
            fout.Write("Intensity");
            for (int i = 0; i < Results.AnalysisRuns[0].Realizations.Count; i++)
            {
                fout.Write(",Real " + (i + 1).ToString());
            }
            fout.WriteLine();
            foreach (clsResultAnalysis ra in Results.AnalysisRuns)
            {
                // Run 0 with three realizations writes 1,a,b,c, where a, b and c are the table
                // function's results in realization order.
                fout.Write((ra.RunNum + 1).ToString());
                foreach (clsResultReal Realization in ra.Realizations)
                {
                    // The double is converted by string concatenation, which formats it with the
                    // current culture.
                    fout.Write("," + T.Value(ra, Realization));
                }
                fout.WriteLine();
            }
        }

        private static List<Table> GetTables(clsResultSet Results, string Kind)
        {
            // Fragility IDs over all analyses. Each analysis list already ends with Collapse and
            // Residual Drift, and Distinct keeps first occurrences, so the first analysis's order
            // leads and IDs seen only in later analyses follow.
            List<string> AllFragilities = Results.AnalysisRuns.SelectMany(A => A.GetAllDistinctFragilities()).Distinct().ToList();
            // Damage state and population tables take their layout from this one realization, so
            // all realizations are expected to share it.
            clsResultReal FirstReal = Results.AnalysisRuns[0].Realizations[0];
            List<Table> Tables;
            switch (Kind)
            {
                case "EDPs":
                    Tables = new List<Table>();
                    // EDP names and their direction and value counts come from realization 0 of
                    // the first analysis, giving one table per name, direction and value with
                    // 1-based numbers in the title; Building Residual Drift is skipped here and
                    // added at most once below.
                    foreach (KeyValuePair<string, clsResultRealizationEDPCollection> EDPs in Results.AnalysisRuns[0].AnalysisEDPInfo.GetRealizationEDPs(0, Results.MasterProject).Where(E => E.Key != "Building Residual Drift"))
                    {
                        for (int Dir = 0; Dir < EDPs.Value.NumDirections; Dir++)
                        {
                            for (int Value = 0; Value < EDPs.Value.NumValues; Value++)
                            {
                                // Copies for the closures, for the same reason as in
                                // ExportCollapse.
                                int D = Dir, V = Value;
                                Tables.Add(new Table(EDPs.Key + " Dir " + (D + 1) + " Floor " + (V + 1), (A, R) => A.AnalysisEDPInfo.GetEDPValue(D, V, EDPs.Key, R.RealizationNum)));
                            }
                        }
                    }
                    if (Results.MasterProject.Building.UseResidualDrift)
                    {
                        // Read with direction index 2 and value index 0 whenever the building uses
                        // residual drift.
                        Tables.Add(new Table("Building Residual Drift", (A, R) => A.AnalysisEDPInfo.GetEDPValue(2, 0, "Building Residual Drift", R.RealizationNum)));
                    }
                    return Tables;
                case "DamageStates":
                    // One table per damage state of every fragility of the first realization,
                    // titled by its path name, which UnitsInDamageState splits back into ID and
                    // path.
                    return FirstReal.AllFrags.Values.SelectMany(F => F.AllDamageStates).Select(DS => new Table(DS.PathName, (A, R) => UnitsInDamageState(R, DS.PathName))).ToList();
                case "Costs":
                    return Breakdowns(Results, AllFragilities, (R, F, D, P) => R.GetTotalCost(F, D, P));
                case "Times":
                    // Breakdowns puts Total at index 0; it is renamed Total Serial because this
                    // measure passes true, and a total passing false is inserted right after it,
                    // pushing the floor tables down by one.
                    Tables = Breakdowns(Results, AllFragilities, (R, F, D, P) => R.GetTotalTime(F, D, P, true));
                    Tables[0] = new Table("Total Serial", Tables[0].Value);
                    Tables.Insert(1, new Table("Total Parallel", (A, R) => R.GetTotalTime(null, null, null, false)));
                    return Tables;
                case "Deaths":
                    return Breakdowns(Results, AllFragilities, (R, F, D, P) => R.GetTotalDeaths(F, D, P));
                case "Injuries":
                    return Breakdowns(Results, AllFragilities, (R, F, D, P) => R.GetTotalInjuries(F, D, P));
                case "Population":
                    // Population floors use the first realization's NumFloors with an exclusive
                    // bound, unlike the inclusive floor loop of Breakdowns, followed by one table
                    // per key of its per-square-foot dictionary.
                    Tables = new List<Table> { new Table("Total", (A, R) => R.GetFinalFloorPopulation()) };
                    for (int Floor = 0; Floor < FirstReal.NumFloors; Floor++)
                    {
                        int F = Floor;
                        Tables.Add(new Table("Floor " + (F + 1), (A, R) => R.Floors[F].FloorPopulation));
                    }
                    Tables.AddRange(FirstReal.PopulationModel_PopPerSF.Keys.Select(Name => new Table(Name + " per Square Foot", (A, R) => R.PopulationModel_PopPerSF[Name])));
                    return Tables;
                case "RedTags":
                    Tables = new List<Table> { new Table("Unsafe Placard", (A, R) => R.IsRedTagged() ? 1 : 0) };
                    // Each fragility table writes 1 when the ID is among the realization's
                    // red-tagged items, else 0; Collapse and Residual Drift are part of
                    // AllFragilities too.
                    Tables.AddRange(AllFragilities.Select(ID => new Table(ID, (A, R) => R.GetRedTaggedItems().Contains(ID) ? 1 : 0)));
                    return Tables;
                case "LongLeads":
                    Tables = new List<Table> { new Table("Long Lead Items", (A, R) => R.GetLongLeadItems.Count) };
                    Tables.AddRange(AllFragilities.Select(ID => new Table(ID, (A, R) => R.GetLongLeadItems.Contains(ID) ? 1 : 0)));
                    return Tables;
                case "Carbon":
                    return Breakdowns(Results, AllFragilities, (R, F, D, P) => R.GetTotalECarbon(F, D, P));
                default:
                    return Breakdowns(Results, AllFragilities, (R, F, D, P) => R.GetTotalEEnergy(F, D, P));
            }
        }

        /// <summary>The total, then by floor, by direction and by fragility</summary>
        private static List<Table> Breakdowns(clsResultSet Results, List<string> AllFragilities, Func<clsResultReal, int[], int[], string[], double> Measure)
        {
            // Total passes null for floors, directions and fragilities; every other table passes a
            // one-element array for the single axis it splits. With NumFloors 3 and MaxDir 1 the
            // list is Total, Floor 1 to Floor 4, Direction 1 and 2, then one table per fragility.
            List<Table> Tables = new List<Table> { new Table("Total", (A, R) => Measure(R, null, null, null)) };
            for (int Floor = 0; Floor <= Results.MasterProject.Building.NumFloors; Floor++)
            {
                int F = Floor;
                Tables.Add(new Table("Floor " + (F + 1), (A, R) => Measure(R, new[] { F }, null, null)));
            }
            for (int Dir = 0; Dir <= Shared.Globals.MaxDir; Dir++)
            {
                int D = Dir;
                Tables.Add(new Table("Direction " + (D + 1), (A, R) => Measure(R, null, new[] { D }, null)));
            }
            Tables.AddRange(AllFragilities.Select(ID => new Table(ID, (A, R) => Measure(R, null, null, new[] { ID }))));
            return Tables;
        }

        /// <summary>The number of units of a fragility in a damage state path ("ID|ds/sub/") over all performance groups of a realization</summary>
        private static double UnitsInDamageState(clsResultReal Realization, string PathName)
        {
            // The name is split at its first bar: X|ds1/ gives ID X and path ds1/. A name without
            // a bar makes IndexOf return -1, and Substring(0, -1) throws.
            string FragilityID = PathName.Substring(0, PathName.IndexOf("|"));
            string DSPath = PathName.Substring(PathName.IndexOf("|") + 1);
            // Adds NumUnits over item groups of performance groups with that fragility ID on every
            // floor and direction, keeping those whose damage group lists the path among its
            // sub-damage states.
            return (from Floor in Realization.Floors
                    from Direction in Floor.Directions
                    from PG in Direction.PGs
                    where PG.FragilityID == FragilityID
                    from IG in PG.ItemGroups
                    where IG.DamageGroup.GetSubDamageStateList.Contains(DSPath)
                    select IG.NumUnits).Sum();
        }
    }
}

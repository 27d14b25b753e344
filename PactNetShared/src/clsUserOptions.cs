/*
 * Offers the application's user options as static members over Settings1.Default. Each property
 * reads its setting directly, and each setter writes only when the value differs from the stored
 * one, then persists through SaveAll. Two most-recent lists are stored as comma-joined strings
 * with the newest entry first, capped by MaxRecentListSize. Changing MeasureSystem also raises
 * MeasureSystemChanged after the save. NonLinearAlgorithm is fixed and never stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static DalvoVel.SSLocalization;

namespace PactNet.Shared
{
    public class clsUserOptions
    {
        /// <summary>
        /// When true, SaveAll returns at once. Setters still change the in-memory settings, but
        /// nothing is written to storage.
        /// </summary>
        public static bool ForceNoSave = false;
        /// <summary>
        /// Adding to a list keeps the new entry plus up to MaxRecentListSize - 1 older ones.
        /// </summary>
        public static int MaxRecentListSize = 10;

        public static StandardSystems CurrentOption;

        public static void SaveAll()
        {
            if (ForceNoSave == true)
                return;

            Settings1.Default.Save();
        }

        public delegate void MeasureSystemChangedEventHandler(StandardSystems NewMeasureSystem);

        /// <summary>
        /// Backing delegate for the event. The custom add and remove accessors combine handlers
        /// into it and remove them from it.
        /// </summary>
        static MeasureSystemChangedEventHandler _MeasureSystemChanged;
        public static event MeasureSystemChangedEventHandler MeasureSystemChanged
        {
            add
            {
                _MeasureSystemChanged = (MeasureSystemChangedEventHandler)System.Delegate.Combine(_MeasureSystemChanged, value);
            }
            remove
            {
                _MeasureSystemChanged = (MeasureSystemChangedEventHandler)System.Delegate.Remove(_MeasureSystemChanged, value);
            }
        }

        /// <summary>
        /// The setting is stored as the enum name. Enum.Parse throws if the stored text is not a
        /// StandardSystems name.
        /// </summary>
        public static StandardSystems MeasureSystem
        {
            get
            {
                return (StandardSystems)Enum.Parse(typeof(StandardSystems), Settings1.Default.DefaultMeasureSystem);
            }
            set
            {
                string OldMeasure = null;
                OldMeasure = Enum.GetName(typeof(StandardSystems), value);
                // Comparing the new name with the stored one means the event fires only on a real
                // change. Handlers run after SaveAll, so they see the value already saved.
                if (OldMeasure != Settings1.Default.DefaultMeasureSystem)
                {
                    OldMeasure = Enum.GetName(typeof(StandardSystems), value);
                    Settings1.Default.DefaultMeasureSystem = OldMeasure;
                    SaveAll();
                    if (_MeasureSystemChanged != null)
                    {
                        _MeasureSystemChanged(value);
                    }
                }

            }
        }



        public static string FragilityLibrary
        {
            get
            {
                return Settings1.Default.FragilityLibrary;
            }
            set
            {
                if (value != Settings1.Default.FragilityLibrary)
                {
                    Settings1.Default.FragilityLibrary = value;
                    SaveAll();
                }
            }
        }

        public static bool ExportInternalData
        {
            get
            {
                return Settings1.Default.ExportInternalData;
            }
            set
            {
                if (value != Settings1.Default.ExportInternalData)
                {
                    Settings1.Default.ExportInternalData = value;
                    SaveAll();
                }
            }
        }

        public enum NonLinearTypes
        {
            Cholesky,
            Normal,
            EigenDecomp,
            EigenDecompCombined
        }

        /// <summary>
        /// The getter always returns EigenDecomp, and the setter discards its value.
        /// </summary>
        public static clsUserOptions.NonLinearTypes NonLinearAlgorithm
        {
            get
            {
                NonLinearTypes retValue = NonLinearTypes.EigenDecomp;

                return retValue;
            }
            set
            {
            }
        }

        public static bool UseThreading
        {
            get
            {
                return Settings1.Default.UseThreading;
            }
            set
            {
                if (value != Settings1.Default.UseThreading)
                {
                    Settings1.Default.UseThreading = value;
                    SaveAll();
                }
            }
        }

        public static bool UseLognormalCurves
        {
            get
            {
                return Settings1.Default.UseLognormalCurves;
            }
            set
            {
                if (value != Settings1.Default.UseLognormalCurves)
                {
                    Settings1.Default.UseLognormalCurves = value;
                    SaveAll();
                }

            }
        }

        public static int DefaultHistogramBins
        {
            get
            {
                return Settings1.Default.DefaultHistogramBins;
            }
            set
            {
                // The 40 to 50000 range is checked only when the value differs from the stored
                // one. For example, 39 throws and 40 is accepted. A rejected value leaves the
                // setting unchanged and is not saved.
                if (value != Settings1.Default.DefaultHistogramBins)
                {
                    if (value < 40)
                    {
                        throw new ApplicationException("Default Histogram Bins must not be less than 40");
                    }
                    if (value > 50000)
                    {
                        throw new ApplicationException("Default Histogram Bins must not be more than 50000");
                    }
                    Settings1.Default.DefaultHistogramBins = value;
                    SaveAll();
                }
            }
        }

        public static int FragilityGroupingLevel
        {
            get
            {
                return Settings1.Default.FragilityGroupingLevel;
            }
            set
            {
                if (value != Settings1.Default.FragilityGroupingLevel)
                {
                    Settings1.Default.FragilityGroupingLevel = value;
                    SaveAll();
                }
            }
        }

        public static int FragilityShowMinPercent
        {
            get
            {
                return Settings1.Default.FragilityShowMinPercent;
            }
            set
            {
                if (value != Settings1.Default.FragilityShowMinPercent)
                {
                    Settings1.Default.FragilityShowMinPercent = value;
                    SaveAll();
                }
            }
        }

        public static bool FragilityAlwaysRemoveZeroResults
        {
            get
            {
                return Settings1.Default.FragilityAlwaysRemoveZeroResults;
            }
            set
            {
                if (value != Settings1.Default.FragilityAlwaysRemoveZeroResults)
                {
                    Settings1.Default.FragilityAlwaysRemoveZeroResults = value;
                    SaveAll();
                }
            }
        }

        /// <summary>
        /// Splits on commas and drops empty entries, so an empty stored string gives an empty list.
        /// An entry that contains a comma comes back as separate entries.
        /// </summary>
        public static List<string> GetBuildingProjectList()
        {
            List<string> retValue =
                Settings1.Default.RecentBuildingProjectList.Split(new string[] { "," },
                StringSplitOptions.RemoveEmptyEntries).ToList();
            return retValue;
        }

        /// <summary>
        /// Moves or puts the project at the front. With MaxRecentListSize 10 and ten stored entries
        /// A to J, adding K appends A to I (q from 0 to 8), so J is dropped. Adding C, which is
        /// already stored, first removes the old C, so there are no duplicates. List.Remove deletes
        /// only the first match.
        /// </summary>
        public static void AddToRecentBuildingProject(string ProjectToAdd)
        {
            List<string> CurrentText = GetBuildingProjectList();
            string NewText = ProjectToAdd;
            if (CurrentText.Contains(ProjectToAdd) == true)
            {
                CurrentText.Remove(ProjectToAdd);
            }

            for (int q = 0; ((q <= (MaxRecentListSize - 2)) && (q <= (CurrentText.Count - 1))); q++)
            {
                NewText = NewText + "," + CurrentText[q];
            }
            Settings1.Default.RecentBuildingProjectList = NewText;
            SaveAll();
        }
        /// <summary>
        /// Index 0 is taken before the loop, which starts at 1 and stops at MaxRecentListSize - 2.
        /// At most MaxRecentListSize - 1 entries survive. For example, deleting a name from a full
        /// list of 10 that does not contain it still drops the last entry, leaving 9.
        /// </summary>
        public static void DeleteFromRecentBuildingProject(string ProjectToDelete)
        {
            List<string> CurrentText = GetBuildingProjectList();
            if (CurrentText.Contains(ProjectToDelete) == true)
            {
                CurrentText.Remove(ProjectToDelete);
            }
            string NewText = "";
            if (CurrentText.Count > 0)
            {
                NewText = CurrentText[0];
            }

            for (int q = 1; ((q <= (MaxRecentListSize - 2)) && (q <= (CurrentText.Count - 1))); q++)
            {
                NewText = NewText + "," + CurrentText[q];
            }
            Settings1.Default.RecentBuildingProjectList = NewText;
            SaveAll();
        }


        /// <summary>
        /// Parsed the same way as the building project list.
        /// </summary>
        public static List<string> GetRecentResultList()
        {
            List<string> retValue =
                Settings1.Default.RecentResultList.Split(new string[] { "," },
                StringSplitOptions.RemoveEmptyEntries).ToList();
            return retValue;
        }

        /// <summary>
        /// Same front-insert and cap rules as AddToRecentBuildingProject, applied to the result
        /// list.
        /// </summary>
        public static void AddToRecentResultList(string ResultToAdd)
        {
            List<string> CurrentText = GetRecentResultList();
            if (CurrentText.Contains(ResultToAdd) == true)
            {
                CurrentText.Remove(ResultToAdd);
            }
            string NewText = ResultToAdd;
            for (int q = 0; ((q <= (MaxRecentListSize - 2)) && (q <= (CurrentText.Count - 1))); q++)
            {
                NewText = NewText + "," + CurrentText[q];
            }
            Settings1.Default.RecentResultList = NewText;
            SaveAll();

        }

        /// <summary>
        /// Same rules as DeleteFromRecentBuildingProject, including the trim to MaxRecentListSize -
        /// 1 entries.
        /// </summary>
        public static void DeleteFromRecentResultList(string ResultNameToDelete)
        {
            List<string> AllTxt = GetRecentResultList();
            if (AllTxt.Contains(ResultNameToDelete) == true)
            {
                AllTxt.Remove(ResultNameToDelete);
            }

            string NewText = "";
            if (AllTxt.Count > 0)
            {
                NewText = AllTxt[0];
            }

            for (int q = 1; ((q <= (MaxRecentListSize - 2)) && (q <= (AllTxt.Count - 1))); q++)
            {
                NewText = NewText + "," + AllTxt[q];
            }
            Settings1.Default.RecentResultList = NewText;
            SaveAll();
        }

        public static bool ShowSplashScreen
        {
            get
            {
                return Settings1.Default.ShowSplashScreen;
            }
            set
            {
                if (value != Settings1.Default.ShowSplashScreen)
                {
                    Settings1.Default.ShowSplashScreen = value;
                    SaveAll();
                }
            }
        }

    }
}

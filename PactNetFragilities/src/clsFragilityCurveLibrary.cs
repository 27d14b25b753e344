using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DalvoVel;
using PactNet.Shared;

namespace PactNet.Fragilities
{
    /// <summary>
    /// A set of fragility curves, each known by its ID
    /// </summary>
    [Serializable()]
    public class clsFragilityCurveLibrary
    {
        private SortableBindingList<clsFragilityCurve> _fragilityCurves = new SortableBindingList<clsFragilityCurve>();
        internal string _libraryFolder; //the folder holding one folder per fragility, when the library was loaded from one

        public SortableBindingList<clsFragilityCurve> FragilityCurves
        {
            get { return _fragilityCurves; }
            set { _fragilityCurves = value; }
        }

        /// <summary>
        /// The curve with that ID, or null
        /// </summary>
        public clsFragilityCurve GetCurveByID(string ID)
        {
            foreach (clsFragilityCurve Curve in _fragilityCurves)
            {
                if (Curve.ID == ID) return Curve;
            }
            return null;
        }

        /// <summary>
        /// The curves whose ID starts with the element code, in ID order
        /// </summary>
        public List<clsFragilityCurve> GetCurvesByLevel(string ElementCode)
        {
            return _fragilityCurves.Where(Curve => Curve.ID != null && Curve.ID.StartsWith(ElementCode)).OrderBy(Curve => Curve.ID, StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// The element codes one level below LevelCode ("" gives the first letters) that hold curves, in order;
        /// none below a level 4 code, where the curves themselves start. Every caller asks only for codes with curves.
        /// </summary>
        public List<string> GetElementsSubCodes(string LevelCode, bool OnlyCodesWithCurves)
        {
            int Level = clsFragilityCurve.DetermineComponentLevelOfString(LevelCode);
            if (Level >= 4) return new List<string>();
            return GetCurvesByLevel(LevelCode).Select(Curve => clsFragilityCurve.ReturnGlobalComponentLevel(Level + 1, Curve.ID, true))
                .Where(Code => Code.Length > LevelCode.Length).Distinct().ToList();
        }

        /// <summary>
        /// Adds a new curve with that ID; in a library loaded from a folder it is saved in that folder
        /// </summary>
        public clsFragilityCurve NewFragility(string ID)
        {
            clsFragilityCurve NewCurve = new clsFragilityCurve(ID);
            if (_libraryFolder != null)
            {
                NewCurve.ParentPath = _libraryFolder;
                NewCurve.ProjectName = ID;
            }
            _fragilityCurves.Add(NewCurve);
            return NewCurve;
        }
    }

    /// <summary>
    /// The fragility library in use
    /// </summary>
    public static class clsFragilityCurveLibraries
    {
        private static clsFragilityCurveLibrary _currentLibrary;

        public static clsFragilityCurveLibrary CurrentLibrary
        {
            get { return _currentLibrary; }
            set { _currentLibrary = value; }
        }

        /// <summary>
        /// Loads the user's library folder (the data root's ATCCurves unless the options name another), one folder per fragility,
        /// and makes it the current library. Returns a message for the user listing what could not be loaded, or "".
        /// </summary>
        public static string UseUsersCurrentLibrary()
        {
            string Errors = "";
            clsFragilityCurveLibrary NewLibrary = new clsFragilityCurveLibrary();
            try
            {
                string LibraryFolder = clsUserOptions.FragilityLibrary;
                if (string.IsNullOrEmpty(LibraryFolder)) LibraryFolder = Globals.GetDataFileRoot() + "\\ATCCurves";
                if (!LibraryFolder.EndsWith("\\")) LibraryFolder += "\\";
                NewLibrary._libraryFolder = LibraryFolder;

                foreach (string FragilityFolder in new DirectoryInfo(LibraryFolder).GetDirectories().Select(Folder => Folder.Name).OrderBy(Name => Name, StringComparer.Ordinal))
                {
                    try
                    {
                        clsFragilityCurve Curve = new clsFragilityCurve();
                        Curve.Load(LibraryFolder, FragilityFolder);
                        NewLibrary.FragilityCurves.Add(Curve);
                    }
                    catch (Exception ex)
                    {
                        Errors += "Could not load the fragility in " + LibraryFolder + FragilityFolder + ": " + ex.Message + "\r\n";
                    }
                }
            }
            catch (Exception ex)
            {
                Errors += "Could not load the fragility library: " + ex.Message + "\r\n";
            }
            CurrentLibrary = NewLibrary;
            return Errors;
        }

        /// <summary>
        /// A library of the given curves (the first of any that share an ID)
        /// </summary>
        public static clsFragilityCurveLibrary CreateLibraryFromList(IList<clsFragilityCurve> Curves, out string Errors)
        {
            Errors = "";
            clsFragilityCurveLibrary NewLibrary = new clsFragilityCurveLibrary();
            foreach (clsFragilityCurve Curve in Curves)
            {
                clsFragilityCurve Existing = NewLibrary.GetCurveByID(Curve.ID);
                if (Existing == null) NewLibrary.FragilityCurves.Add(Curve);
                else if (!object.ReferenceEquals(Existing, Curve)) Errors += "Two different fragilities have the ID " + Curve.ID + "; the first is used\r\n";
            }
            return NewLibrary;
        }

        /// <summary>
        /// A library of the FragilityCurve elements below the node (as results files hold them); curves that can not be read are listed in Errors
        /// </summary>
        public static clsFragilityCurveLibrary CreateLibraryFromXML(XElement LibraryNode, out string Errors)
        {
            Errors = "";
            clsFragilityCurveLibrary NewLibrary = new clsFragilityCurveLibrary();
            foreach (XElement CurveNode in LibraryNode.Elements("FragilityCurve"))
            {
                try
                {
                    clsFragilityCurve Curve = new clsFragilityCurve();
                    Curve.InputXML(CurveNode);
                    Curve.MarkClean();
                    Curve.MarkOld();
                    NewLibrary.FragilityCurves.Add(Curve);
                }
                catch (Exception ex)
                {
                    Errors += "Could not read a fragility: " + ex.Message + "\r\n";
                }
            }
            return NewLibrary;
        }
    }
}

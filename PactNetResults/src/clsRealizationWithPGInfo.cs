/*
 * Orders simulation realizations by Total, ascending, and breaks exact ties by comparing the key
 * of each realization's largest PGList entry as a string. The generic comparer, the non-generic
 * comparer and IComparable all route to Compare1, so sorting through any of them gives the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PactNet.Shared;
using PactNet.Fragilities;
using PactNet.BuildingProject;
using DalvoVel;
using System.Collections;

namespace PactNet.Results 
{
    public class clsRealizationWithPGInfo : IComparer<clsRealizationWithPGInfo>, IComparer, IComparable<clsRealizationWithPGInfo>
    {
        public int RealizationNum;
        public double Total;
        public string Notes;
        /// <summary>
        /// Maps each key to a value. Only the key with the largest value matters, and only when two
        /// Totals are exactly equal.
        /// </summary>
        public Dictionary<string, double> PGList = new Dictionary<string, double>();

        /// <summary>
        /// Returns 1 when x.Total is larger and -1 when it is smaller, so 5.0 against 3.0 gives 1.
        /// Only exact double equality falls through to the tie-break.
        /// </summary>
        public int Compare1(clsRealizationWithPGInfo x, clsRealizationWithPGInfo y)
        {

            if (x.Total > y.Total)
            {
                return 1;
            }
            else if (x.Total == y.Total)
            {
                return CompareByPG(x, y);
            }
            else
                return -1;
        
        }

        private int CompareByPG(clsRealizationWithPGInfo x, clsRealizationWithPGInfo y)
        {
            // The left entry is kept only when it is strictly larger, so among equal values the
            // later enumerated entry wins. An empty PGList makes Aggregate throw
            // InvalidOperationException.
            string topxPG = x.PGList.Aggregate((l, r) => l.Value > r.Value ? l : r).Key;
            string topyPG = y.PGList.Aggregate((l, r) => l.Value > r.Value ? l : r).Key;

            return string.Compare(topxPG, topyPG);
        }

        #region  Generic IComparer Members

        int IComparer<clsRealizationWithPGInfo>.Compare(clsRealizationWithPGInfo x, clsRealizationWithPGInfo y)
        {
            return Compare1(x, y);
        }

        #endregion

        #region  IComparer Members

        /// <summary>
        /// A null sorts before any instance and two nulls are equal. A non-null argument of another
        /// type fails the cast with InvalidCastException.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null && y == null)
                return 0;
            if (x == null)
                return -1;
            if (y == null)
                return 1;

            return Compare1((clsRealizationWithPGInfo)x, (clsRealizationWithPGInfo)y);
        }

        #endregion

        #region  Generic IComparable Members

        /// <summary>
        /// A null other reaches Compare1, where reading its Total throws NullReferenceException.
        /// </summary>
        public int CompareTo(clsRealizationWithPGInfo other)
        {
            return Compare1(this, other);
        }

        #endregion

    }
}

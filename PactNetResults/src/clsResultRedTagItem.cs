/*
 * Identifies a red-tag entry by a pair of strings, a fragility ID and a damage state ID. Equality,
 * both hash code methods and ordering all use the same two strings. This lets an item act as its
 * own equality comparer in hashed collections and sort with CompareTo, first on damage state and
 * then on fragility.
 */
using System;
using System.Collections.Generic;

namespace PactNet.Results
{
    public class clsResultRedTagItem:IEquatable<clsResultRedTagItem>,
                                                IEqualityComparer<clsResultRedTagItem>, IComparable
    {
        public string FragID;
        /// <summary>
        /// This public field backs DamageStateID, so writing either one changes the value that
        /// equality and ordering read.
        /// </summary>
        public string _damageStateID;

        public string DamageStateID
        {
            get { return _damageStateID; }
            set { _damageStateID = value; }
        }


        public bool Equals(clsResultRedTagItem other)
        {
            return Equals(this, other);
        }

        public bool Equals(clsResultRedTagItem x, clsResultRedTagItem y)
        {
            return (x.DamageStateID == y.DamageStateID) && (x.FragID == y.FragID);
        }

        public int GetHashCode(clsResultRedTagItem obj)
        {
            // Items that are equal have the same two strings and so the same sum; both IDs must be
            // non-null here.
            return obj.DamageStateID.GetHashCode() + obj.FragID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // obj must be a clsResultRedTagItem, or the cast throws.
            return Equals((clsResultRedTagItem) obj);
        }

        public override int GetHashCode()
        {
            return GetHashCode(this);
        }

        public int CompareTo(object obj)
        {
            var other = (clsResultRedTagItem) obj;
            // The comparison is ordinal, so "DS1" sorts before "DS2"; when the damage states are
            // equal, FragID decides.
            int result = string.CompareOrdinal(DamageStateID, other.DamageStateID);
            return result != 0 ? result : string.CompareOrdinal(FragID, other.FragID);
        }
    }
}

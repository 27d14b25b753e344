using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DalvoVel
{
    /// <summary>
    /// A BindingList that sorts: bound grids sort on a column header click, code sorts with Sort(PropertyName).
    /// </summary>
    [Serializable]
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection = ListSortDirection.Ascending;
        [NonSerialized]
        private PropertyDescriptor _sortProperty;

        /// <summary>
        /// Sorts by the named property, ascending.  Items that define their own order (IComparable) are put in that
        /// order instead (e.g. hazard points compare on MAFE, largest first).
        /// </summary>
        public void Sort(string PropertyName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(T)).Find(PropertyName, false);
            if (typeof(IComparable).IsAssignableFrom(typeof(T)))
            {
                SortItems((x, y) => ((IComparable)x).CompareTo(y));
                _sortProperty = prop;
                _sortDirection = ListSortDirection.Ascending;
                _isSorted = true;
            }
            else
            {
                ApplySortCore(prop, ListSortDirection.Ascending);
            }
        }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return _isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return _sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            SortItems((x, y) => sign * Comparer.Default.Compare(SortKey(prop.GetValue(x)), SortKey(prop.GetValue(y))));
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }

        /// <summary>
        /// Measurements sort on their value; other values that cannot be compared sort on their text.
        /// </summary>
        private static object SortKey(object Value)
        {
            if (Value is SSLocalization.Measurement) return ((SSLocalization.Measurement)Value).Value;
            return Value == null || Value is IComparable ? Value : Value.ToString();
        }

        private void SortItems(Comparison<T> comparison)
        {
            List<T> items = (List<T>)this.Items;
            // a stable sort keeps equal items in the order they were in
            List<T> sorted = new List<T>(items);
            int[] order = new int[sorted.Count];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            Array.Sort(order, (a, b) => { int c = comparison(sorted[a], sorted[b]); return c != 0 ? c : a.CompareTo(b); });
            for (int i = 0; i < order.Length; i++) items[i] = sorted[order[i]];
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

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
            // OrderBy is stable: equal items keep the order they were in
            List<T> sorted = items.OrderBy(x => x, Comparer<T>.Create(comparison)).ToList();
            items.Clear();
            items.AddRange(sorted);
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}

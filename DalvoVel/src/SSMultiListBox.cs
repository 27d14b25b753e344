/*
 * Keeps a multi-select ListBox and a separate IList of picked items in step both ways. When the
 * user changes the selection, OnSelectedValueChanged rewrites the list from SelectedItems and then
 * raises PropertyChanged for SelectedValues. When an IBindingList assigned as
 * SelectedListDataSource raises ListChanged, UnderlyingListChanged rebuilds SelectedItems from it.
 * Both paths share the public ListChanging flag so that each ignores the events the other one sets
 * off.
 */
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DalvoVel
{
    /// <summary>
    /// ListBox whose selection state is kept in sync with a separate, bindable list of selected items
    /// </summary>
    public class SSMultiListBox : ListBox, INotifyPropertyChanged
    {
        private IList _selectedListDataSource;
        /// <summary>
        /// Get or set the IList that backs the selection state of this listbox
        /// </summary>
        [AttributeProvider(typeof(IListSource))]
        public IList SelectedListDataSource
        {
            get { return _selectedListDataSource; }
            set
            {
                if (value != _selectedListDataSource)
                {
                    // Only IBindingList sources are watched, so edits to a plain IList never reach
                    // the screen. The old list is unhooked first so it can no longer drive this
                    // control.
                    if (_selectedListDataSource is IBindingList)
                    {
                        ((IBindingList)_selectedListDataSource).ListChanged -= UnderlyingListChanged;
                    }
                    
                    _selectedListDataSource = value;
                    
                    if (_selectedListDataSource is IBindingList)
                    {
                        ((IBindingList)_selectedListDataSource).ListChanged += UnderlyingListChanged;
                    }
                }
            }
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing && _selectedListDataSource is IBindingList)
            {
                ((IBindingList)_selectedListDataSource).ListChanged -= UnderlyingListChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Flag to prevent the two underlying lists from recursively notifying each other of changes
        /// </summary>
        public bool ListChanging;

        private void UnderlyingListChanged(object sender, ListChangedEventArgs e)
        {
            // Manually update the ListBoxes state when the _selectedItems datasource changes, unless we're already doing so
            if (ListChanging)
            {
                return;
            }

            ListChanging = true;
            BeginUpdate();
            
            // Clearing and adding selections can raise selection events that re-enter
            // OnSelectedValueChanged; the flag set above makes them return early, so the source is
            // not emptied while it is being read.
            SelectedItems.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                foreach (var o in _selectedListDataSource)
                {
                    // Items are matched with Equals, so an equal but distinct instance or boxed
                    // value is selected. The nested loops cost Items.Count times
                    // the list length.
                    if (object.Equals(Items[i], o))
                    {
                        SelectedItems.Add(Items[i]);    
                    }
                }
            }
            
            ListChanging = false;
            EndUpdate();
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            // Manually update _selectedItem datasource when the listbox items are actually altered by the GUI, unless we're already doing so
            if (SelectedListDataSource == null || ListChanging)
            {
                base.OnSelectedValueChanged(e);
                return;
            }

            if (ListChanging)
            {
                return;
            }
            
            ListChanging = true;
            // For an IBindingList, Clear and Add raise ListChanged, which UnderlyingListChanged
            // ignores while the flag is set. For example, if A and C are picked, the list ends up
            // as exactly [A, C].
            SelectedListDataSource.Clear();
            foreach (var o in SelectedItems)
            {
                SelectedListDataSource.Add(o);
            }
            
            ListChanging = false;
            // This runs after the list is rebuilt, so listeners read the new contents.
            OnSelectedValuesChanged(EventArgs.Empty);
            base.OnSelectedValueChanged(e);
        }

        /// <summary>
        /// Get or set the selected items from the underlying SelectedListDataSource
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        public object SelectedValues
        {
            // The live list itself is returned, not a copy.
            get { return SelectedListDataSource; }
            set
            {
                // Don't use SelectedListDataSource.Clear() as we don't want to change the underlying data source
                // A list (as the getter returns) stands for its items; it is copied first, because
                // each pick below rewrites SelectedListDataSource.
                ArrayList values = value is IList ? new ArrayList((IList)value) : new ArrayList(new object[] { value });
                BeginUpdate();
                for (int i = 0; i < Items.Count; i++)
                {
                    // Items are matched with Equals. A value that matches no item changes nothing, and
                    // earlier picks are kept, so the values are added rather than replacing them.
                    if (values.Contains(Items[i]))
                    {
                        SelectedItems.Add(Items[i]);
                    }
                }
                EndUpdate();
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [selected values changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        public void OnSelectedValuesChanged(EventArgs e)
        {
            if (PropertyChanged != null)
            {
                // The name matches the property, so bindings on SelectedValues refresh.
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedValues"));
            }
        }
    }
}

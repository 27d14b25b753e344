/*
 * Keeps a form-bound list at an exact length that only SetSize changes: growing creates items with
 * their parameterless constructor, and shrinking removes them from the end. Add and Insert are
 * blocked, and Remove puts a fresh item in the emptied slot. When an index property is named, each
 * new or assigned item gets its slot number written into it. Change notices from items are raised
 * again as ItemChanged for bound controls, except while the list is growing.
 */
using System;
using System.ComponentModel;

namespace DalvoVel
{
    [Serializable()]
    public class BindingArrayList<T>: BindingList<T>
    where T : new()
    {
        /// <summary>
        /// Length that Count reports and SetSize compares against; ChangeSize moves it by one for
        /// each item added or removed.
        /// </summary>
        private int _numItems;
        /// <summary>
        /// Property of T that receives each item's slot number; an empty string turns the feature
        /// off.
        /// </summary>
        private string _internalIndexProperty;

        public string InternalIndexProperty
        {
            get
            {
                return _internalIndexProperty;
            }
            set
            {
                _internalIndexProperty = value;
          
                // The lookup ignores case, and an empty name finds nothing, so only a non-empty
                // name that T lacks throws.
                PropertyDescriptor myInternalIndexProperty = FindPropertyDescriptor(InternalIndexProperty);
                if (myInternalIndexProperty == null && value != "")
                {
                    throw (new Exception("Invalid name for internal index property"));
                }
            }
        }

        public BindingArrayList()
        {
            _numItems = 0;
            InternalIndexProperty = "";
        }

        /// <summary>
        /// DefaultSize items are created at once, so a later SetSize(7) on a list built with 5
        /// creates items only at slots 5 and 6.
        /// </summary>
        public BindingArrayList(int DefaultSize)
        {
            _numItems = 0;
            InternalIndexProperty = "";
            SetSize(DefaultSize);
        }
         
        public BindingArrayList(string TheInternalIndexProperty)
        {
            _numItems = 0;
            InternalIndexProperty = TheInternalIndexProperty;
        }

        public BindingArrayList(int DefaultSize, string TheInternalIndexProperty)
        {
            _numItems = 0;
            InternalIndexProperty = TheInternalIndexProperty;
            SetSize(DefaultSize);
        }

        //Reports the length that SetSize keeps
        public new int Count()
        {
            return (_numItems);
        }

        
        /// <summary>
        /// Set while ChangeSize grows the list; the item change handler ignores notices while it is
        /// true.
        /// </summary>
        private bool _addingNewItem;
        private void ChangeSize(int NewSize)
        {
            int i;
            bool oldAddingNewItem;
            oldAddingNewItem = _addingNewItem;
            if (NewSize > _numItems)       //Grow the size
            {
                _addingNewItem = true;
                for (i = _numItems ; i < NewSize; i++)
                {
                    T myObj = CreateNewItem(i);
                    // Adding through Items skips the InsertItem override, which would throw.
                    this.Items.Add(myObj);
                    _numItems++;
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, i));

                }
                _addingNewItem = oldAddingNewItem;
            }
            else if (NewSize < _numItems)     //Reduce the size
            {
                // Removing from the end keeps the remaining slot numbers valid; shrinking from 5
                // to 3 removes slot 4, then slot 3, and raises ItemDeleted for each.
                for (i = _numItems - 1; i >= NewSize; i--)
                {
                    // Removing through Items skips the RemoveItem override, which would put a
                    // fresh item back.
                    this.Items.RemoveAt(i);
                    _numItems--;
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, i));
                }
            }
        }

        /// <summary>
        /// Builds an item for a slot: writes the slot number into the index property when one is
        /// named, and subscribes to the item's change notices.
        /// </summary>
        private T CreateNewItem(int Index)
        {
            
            bool oldAddingNewItem;
            oldAddingNewItem = _addingNewItem;

            T myObj = default(T);
            myObj = new T();

            PropertyDescriptor myInternalIndexProperty;
            myInternalIndexProperty = FindPropertyDescriptor(InternalIndexProperty);

            if (_internalIndexProperty != "")
                SetPropertyValue(Index, myInternalIndexProperty.Name, myObj);

            if (myObj is INotifyPropertyChanged)
                ((INotifyPropertyChanged)(object)myObj).PropertyChanged += new PropertyChangedEventHandler(BindingArrayList_PropertyChanged);

            _addingNewItem = oldAddingNewItem;
            return (myObj);
        }

        /// <summary>
        /// The only public way to change the length; asking for the current length does nothing.
        /// </summary>
        public void SetSize(int NewSize)
        {
            if (_numItems != NewSize)
            {
                ChangeSize(NewSize);
            }
        }

        #region Base class overrides
        protected override void InsertItem(int index, T item)
        {
            // Blocks Add, Insert and AddNew, so the length changes only through SetSize.
            throw (new NotImplementedException("You can not insert an item into a BindingArrayList"));
        }

        /// <summary>
        /// Keeps the length: removing slot 2 of 4 still leaves 4 items, with a new item at slot 2
        /// that carries index 2. Listeners see ItemDeleted, then ItemAdded.
        /// </summary>
        protected override void RemoveItem(int index)
        {
          
            T oldItem = this[index];
            if (oldItem is INotifyPropertyChanged)
                ((INotifyPropertyChanged)(object)oldItem).PropertyChanged -= new PropertyChangedEventHandler(BindingArrayList_PropertyChanged);

            this.Items.RemoveAt(index);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));

            T OldObj = CreateNewItem(index);
            // The item is inserted through Items, because this class's own InsertItem throws.
            this.Items.Insert(index, OldObj);
          
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        protected override void SetItem(int index, T item)
        {
            bool OldAdding = _addingNewItem;
            T oldItem = this[index];
            if (oldItem is INotifyPropertyChanged)
                ((INotifyPropertyChanged)(object)oldItem).PropertyChanged -= new PropertyChangedEventHandler(BindingArrayList_PropertyChanged);

            base.SetItem(index, item);

            // Writes the slot number into the new item and raises ItemChanged only when an index
            // property is named.
            if (_internalIndexProperty != "")
            {
                SetPropertyValue(index, FindPropertyDescriptor(InternalIndexProperty).Name, item);

               
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
            if (item is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged)(object)item).PropertyChanged -= new PropertyChangedEventHandler(BindingArrayList_PropertyChanged);
                ((INotifyPropertyChanged)(object)item).PropertyChanged += new PropertyChangedEventHandler(BindingArrayList_PropertyChanged);
            }

            _addingNewItem = OldAdding;
        }
        #endregion
        //Handle property change notification from Items in this collection.
        void BindingArrayList_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            

            // Skips notices while the list is growing.
            if (_addingNewItem) return;

            // Get the index of the item that sent the event.
            int itemIndex;
            // IndexOf returns the first slot that holds the sender.
            itemIndex = this.IndexOf((T)sender);

            // The descriptor is null when T has no property with that name.
            PropertyDescriptor property = FindPropertyDescriptor(e.PropertyName);
            ListChangedEventArgs listChangedArgs = new ListChangedEventArgs(ListChangedType.ItemChanged, itemIndex, property);

            // Raise the ListChanged event, passing the index of the changed item.
            OnListChanged(listChangedArgs);
        }

        private PropertyDescriptor FindPropertyDescriptor(string property)
        {
            PropertyDescriptor myPropertyDescriptor = null;
            // Reads the properties of the declared type T, not of the item's runtime type.
            PropertyDescriptorCollection myPropertyDescriptorCollection = TypeDescriptor.GetProperties(typeof(T));

            if (myPropertyDescriptorCollection != null)
                myPropertyDescriptor = myPropertyDescriptorCollection.Find(property, true);
            return (myPropertyDescriptor);
        }

        private object GetPropertyValue(object MyObject, string property)
        {
            // Reflection on the runtime type; the result is unboxed as int.
            System.Reflection.PropertyInfo pi = MyObject.GetType().GetProperty(property);
            return ((int)pi.GetValue(MyObject, null));

        }
        private void SetPropertyValue(int value, string property, object MyObject)
        {

            // Sets the named property on the object's runtime type to the slot number.
            System.Reflection.PropertyInfo pi = MyObject.GetType().GetProperty(property);
            pi.SetValue(MyObject, value, null);

        }
    }
}

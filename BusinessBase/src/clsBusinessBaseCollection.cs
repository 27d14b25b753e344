/*
 * Holds a list of child records and reports the group's state from its own flags plus the
 * children's flags. The group counts as changed if it or any non-null child is changed, and as
 * valid only if it and every non-null child are valid. MarkClean and MarkOld push down to every
 * child, while MarkNew and MarkDirty touch only this object; MarkDirty also raises a change
 * notice. Subclasses convert the whole group to and from XML.
 */
using System;
using System.Collections.Generic;
using DalvoVel;
using System.Xml.Linq;
using System.ComponentModel;

namespace BusinessBase
{
    [System.Obsolete("Not implemented correctly with data binding")]
    [Serializable]
    public abstract class clsBusinessBaseCollection<T, C> : IBusinessBase, INotifyPropertyChanged where C : IBusinessBase
    {

        public abstract XElement OutputXML();
        public abstract void InputXML(XElement XMLNode);


        #region  Property Changed Event
        /// <summary>
        /// Backing delegate for PropertyChanged; the accessors below update it without taking a
        /// lock.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler = PropertyChangedEvent;
                // Lock-free add: combine the handler into the last delegate read, then store it
                // only if the field still holds that same delegate. If another thread changed the
                // field meanwhile, CompareExchange returns the newer value and the loop retries
                // against it, so no subscription is lost.
                do
                {
                    oldHandler = currentHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, newHandler, oldHandler);
                } while ((object)currentHandler != (object)oldHandler);
            }
            remove
            {
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler = PropertyChangedEvent;
                // Same retry loop as add, using Delegate.Remove; removing a handler that was never
                // added leaves the delegate as it was.
                do
                {
                    oldHandler = currentHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, newHandler, oldHandler);
                } while ((object)currentHandler != (object)oldHandler);
            }
        }
        #endregion
        public SortableBindingList<C> ChildItems
        {
            get { return _allChildItems; }
            // Replacing the whole list marks this object dirty and raises a notice named by the
            // string GetPropertySymbol returns for the ChildItems selector; edits inside the list
            // raise nothing here.
            set { _allChildItems = value ; MarkDirty(SymbolExtensions.GetPropertySymbol<clsBusinessBaseCollection<T, C>, SortableBindingList<C>>(this, o => o.ChildItems)); }
        }

        
        /// <summary>
        /// Internal, so code elsewhere in this assembly can reach the list directly; it starts
        /// empty, so a fresh object is clean and valid.
        /// </summary>
        internal SortableBindingList<C> _allChildItems = new SortableBindingList<C>();


        /// <summary>
        /// Starts true: an object counts as new until MarkOld is called.
        /// </summary>
        private bool _isNew = true;
        private bool _isDirty;
        private bool _isValid = true;
        public bool IsNew
        {
            get { return _isNew; }
        }

        public bool IsDirty
        {
            get
            {
                // The own flag short-circuits; otherwise the first dirty child ends the scan. With
                // items [clean, null, dirty], the null is skipped and the result is true.
                if (_isDirty)
                {
                    return true;
                }
                foreach (C itm in _allChildItems)
                {
                    if (itm != null && itm.IsDirty) return true;
                }
                return false;
            }
        }

        public void MarkClean()
        {
            _isDirty = false;
            foreach (C itm in _allChildItems)
            {
                if (itm != null) itm.MarkClean();
            }
        }

        public void MarkDirty()
        {
            _isDirty = true;
            if (PropertyChangedEvent != null)
            {
                // An empty property name tells data-binding listeners that every property may have
                // changed.
                PropertyChangedEvent(this, new PropertyChangedEventArgs(""));
            }
        }
        public void MarkDirty(string PropertyName)
        {
            _isDirty = true;
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        public void MarkNew()
        {
            // Unlike MarkOld, this does not reach the children.
            _isNew = true;
        }

        public void MarkOld()
        {
            _isNew = false;
            foreach (C itm in _allChildItems)
            {
                if (itm != null) itm.MarkOld();
            }
        }
        public bool IsValid
        {
            get
            {
                if (_isValid == false) return false;
                foreach (C itm in _allChildItems)
                {
                    if (itm != null && itm.IsValid == false) return false;
                }
                return true;
            }
        }

    }
}

/*
 * A sortable binding list of business records that is itself a business record, so a parent can
 * nest it and query its state like any other child. Its changed and valid answers combine its own
 * flags with those of every non-null item in the list. MarkClean and MarkOld cascade to the items,
 * while MarkNew does not. Its PropertyChanged event is raised only by the MarkDirty overloads.
 */
using System;
using System.Collections.Generic;
using DalvoVel;
using System.Xml.Linq;
using System.ComponentModel;

namespace BusinessBase
{
    [Serializable]
    public class clsBusinessBaseBindingList<T> : SortableBindingList<T>, IBusinessBase, INotifyPropertyChanged where T : IBusinessBase
    {

        /// <summary>
        /// Starts true: a fresh list counts as new until MarkOld is called.
        /// </summary>
        private bool _isNew = true;
        private bool _isValid = true;


        #region  Property Changed Event
        /// <summary>
        /// Add and remove use a compare-and-retry loop: build the new delegate from the value last
        /// read, store it only if the field has not changed since, and otherwise retry.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler = PropertyChangedEvent;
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
                do
                {
                    oldHandler = currentHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, newHandler, oldHandler);
                } while ((object)currentHandler != (object)oldHandler);
            }
        }
        #endregion

        public bool IsNew
        {
            get { return _isNew; }
        }

        private bool _isDirty;
        public bool IsDirty
        {
            get
            {
                if (_isDirty)
                {
                    return true;
                }
                // Enumerates this list's own items, and the first dirty item ends the scan; an
                // empty list is dirty only through its own flag.
                foreach (T itm in this)
                {
                    if (itm != null)
                    {
                        if (itm.IsDirty)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public void MarkClean()
        {
            _isDirty = false;
            foreach (T itm in this)
            {
                // Recurses into each item's own MarkClean, so nested records are cleared too.
                if (itm != null) itm.MarkClean();
            }
        }

        public void MarkDirty()
        {
            _isDirty = true;
            if (PropertyChangedEvent != null)
            {
                // The empty name signals every property to data-binding listeners; the field is
                // private, so item edits never raise this event.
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
            // Items keep their own new flag; only MarkOld cascades.
            _isNew = true;
        }

        public void MarkOld()
        {
            _isNew = false;
            foreach (T itm in this)
            {
                if (itm != null) itm.MarkOld();
            }
        }
        public bool IsValid
        {
            get
            {
                // Valid only if the own flag holds and every non-null item is valid; an empty list
                // is valid.
                if (_isValid == false) return false;
                foreach (T itm in this)
                {
                    if (itm != null && itm.IsValid == false) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Subclasses override both XML methods; the base versions throw NotImplementedException.
        /// </summary>
        public virtual XElement OutputXML()
        {
            throw new NotImplementedException();
        }

        public virtual void InputXML(XElement XMLNode)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Base for a single business record that tracks new and changed flags, checks itself against a
 * list of rules, and reports errors through IDataErrorInfo for data binding. Child records are
 * found by reflection: every public property whose type implements IBusinessBase and lacks
 * ExcludedBusinessClassAttribute is cached on first use. IsDirty, IsValid, MarkClean and MarkOld
 * walk that cache. Validation flows from the indexer and Error through GetBrokenRules, which
 * builds the rules once from CreateRules and re-runs them on every call. Subclasses supply XML
 * export and import, which Clone also relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.ComponentModel;
using BusinessRules;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace BusinessBase
{
    [Serializable]
    public abstract class clsBusinessBase<T> : IBusinessBase, INotifyPropertyChanged, IDataErrorInfo
    {

        #region  Property Changed Event
        /// <summary>
        /// The add and remove accessors swap this field with a compare-and-retry loop, so
        /// concurrent subscribers are not lost.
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
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(e);
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying to a local first means a handler removed on another thread between the null
            // check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChangedEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        private void CreateBusinessbaseChildrenCacheList()
        {
            List<PropertyInfo> childrenCacheList = new List<PropertyInfo>();
            // Scans the public members of the runtime type, so properties declared in subclasses
            // are found. A property counts as a child when its declared type implements
            // IBusinessBase, matched by the interface's full name.
            foreach (MemberInfo property in GetType().GetMembers())
            {
                if (property.MemberType == MemberTypes.Property && ((PropertyInfo)property).PropertyType.GetInterface(typeof(IBusinessBase).FullName) != null)
                {
                    // excluded?
                    object[] attributes = property.GetCustomAttributes(true);
                    bool Excluded = false;
                    foreach (object o in attributes)
                    {
                        // This is an exact type match, so an attribute class derived from
                        // ExcludedBusinessClassAttribute does not exclude the property.
                        if (o.GetType() == typeof(ExcludedBusinessClassAttribute))
                        {
                            Excluded = true;
                        }
                    }

                    if (!Excluded)
                    {
                        childrenCacheList.Add((PropertyInfo)property);
                    }
                }
            }
            _childrenCacheList = childrenCacheList;
        }

        private void TempChildObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }
        private volatile List<PropertyInfo> _childrenCacheList;
        private static readonly System.Object _childrenCacheLock = new System.Object();

        /// <summary>
        /// Builds the child-property list once per instance and reuses it. Property values are
        /// still read fresh on each walk, so a replaced child object is seen on the next call.
        /// </summary>
        private List<PropertyInfo> GetChildrenBusinessBaseObjects()
        {
            if (_childrenCacheList == null)
            {
                lock (_childrenCacheLock)
                {
                    if (_childrenCacheList == null)
                    {
                        CreateBusinessbaseChildrenCacheList();
                    }
                }
            }

            return _childrenCacheList;
        }

        private bool _isNew;
        public virtual bool IsNew
        {
            get
            {
                if (_isNew)
                {
                    return true;
                }
                return false;
            }
        }

        private bool _isDirty;
        public virtual bool IsDirty
        {
            get
            {
                if (_isDirty)
                {
                    return true;
                }
                foreach (PropertyInfo property in GetChildrenBusinessBaseObjects())
                {
                    // A null child is skipped, so an unset child never makes the parent dirty or
                    // invalid.
                    IBusinessBase TempChildObject = (IBusinessBase)property.GetValue(this, null);
                    if (TempChildObject != null)
                    {
                        if (TempChildObject.IsDirty)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public virtual void MarkClean()
        {
            _isDirty = false;
            // Clears this object's flag, then recurses through each non-null child's own
            // MarkClean.
            foreach (PropertyInfo property in GetChildrenBusinessBaseObjects())
            {
                IBusinessBase TempChildObject = (IBusinessBase)property.GetValue(this, null);
                if (TempChildObject != null)
                {
                    TempChildObject.MarkClean();
                }
            }

        }

        public virtual void MarkDirty()
        {
            // Sets the flag without checking whether any value changed; the empty name signals all
            // properties to data-binding listeners.
            _isDirty = true;
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(""));
            }
        }

        public virtual void MarkDirty(string PropertyName)
        {
            _isDirty = true;
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        public virtual void MarkNew()
        {
            // Does not reach the children, unlike MarkOld.
            _isNew = true;
        }

        public virtual void MarkOld()
        {
            _isNew = false;
            foreach (PropertyInfo property in GetChildrenBusinessBaseObjects())
            {
                IBusinessBase TempChildObject = (IBusinessBase)property.GetValue(this, null);
                if (TempChildObject != null)
                {
                    TempChildObject.MarkOld();
                }
            }
        }

        private bool _isValid = true;
        public virtual bool IsValid
        {
            get
            {
                // Checks run in this order: own broken rules, then each non-null child, then
                // _isValid. Error is null exactly when no rule fails, so any failing rule makes
                // this false.
                if (Error != null) return false;
                foreach (PropertyInfo property in GetChildrenBusinessBaseObjects())
                {
                    IBusinessBase TempChildObject = (IBusinessBase)property.GetValue(this, null);
                    if (TempChildObject != null)
                    {
                        if (TempChildObject.IsValid == false)
                        {
                            return false;
                        }
                    }
                }
                return _isValid;
            }
        }


        public abstract XElement OutputXML();

        public abstract void InputXML(XElement InputNode);

        #region IDataErrorInfo Bits

        /// <summary>
        /// Built on the first GetBrokenRules call and kept for the object's lifetime.
        /// </summary>
        private List<Rule> _rules;

        public virtual T Clone()
        {
            // MemberwiseClone copies every field as it stands, reference fields included, and the
            // cast throws InvalidCastException if T is not this object's type or a base of it. The
            // copy is then loaded from this object's own XML through InputXML and flagged new and
            // dirty, so it is treated as an unsaved record.
            T obj = (T)MemberwiseClone();
            ((clsBusinessBase<T>)(object)obj).PropertyChangedEvent = null;
            ((IBusinessBase)obj).InputXML(OutputXML());
            ((IBusinessBase)obj).MarkNew();
            ((IBusinessBase)obj).MarkDirty();
            return obj;
        }

        public string Error
        {
            get
            {
                // An empty name asks the indexer for every broken rule; a whitespace-only result
                // becomes null, so null alone means no error.
                string result = this[string.Empty];
                if (result != null && result.Trim().Length == 0)
                {
                    result = null;
                }

                return result;
            }
        }

        /// <summary>
        /// Joins the descriptions of failing rules with new lines and trims the ends. Example: with
        /// rules for Name and Age both failing, this[""] gives both descriptions on two lines, and
        /// this[" Name "] trims to Name and gives only its description. A name with no failing rule
        /// gives null.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string result = string.Empty;

                // sanitise the property name
                propertyName = CleanString(propertyName);

                // get the broken rules for this property
                foreach (Rule r in GetBrokenRules(propertyName))
                {
                    // Rule names are compared exactly, case included, against the trimmed name.
                    if (propertyName == string.Empty || r.PropertyName == propertyName)
                    {
                        result += r.Description;
                        result += Environment.NewLine;
                    }
                }

                // trim the results
                result = result.Trim();

                if (result.Length == 0)
                    result = null;
                return result;
            }
        }

        /// <summary>
        /// Override to supply this record's rules. It is called once per instance, so rules it
        /// would return later are never seen.
        /// </summary>
        protected virtual List<Rule> CreateRules()
        {
            return new List<Rule>();
        }

        public virtual ReadOnlyCollection<Rule> GetBrokenRules()
        {
            return GetBrokenRules(string.Empty);
        }

        /// <summary>
        /// Every matching rule is evaluated on each call against the current state, so results
        /// follow the latest values. An empty or null name selects all rules, and the returned list
        /// is a read-only snapshot of the failures.
        /// </summary>
        public virtual ReadOnlyCollection<Rule> GetBrokenRules(string property)
        {
            property = CleanString(property);

            // do not create the rules every time.
            if (_rules == null)
            {
                // The rules are copied into a fresh list, so the cache is separate from the list
                // CreateRules returned.
                _rules = new List<Rule>();
                _rules.AddRange(CreateRules());
            }

            List<Rule> result = new List<Rule>();

            foreach (Rule r in _rules)
            {
                // does this apply to the requested property?
                if (r.PropertyName == property || property == string.Empty)
                {

                    // test the rule
                    bool passes = r.ValidateRule(this);

                    if (!passes)
                    {
                        result.Add(r);
                    }
                }
            }

            return result.AsReadOnly();
        }

        #endregion

        #region Convenience Methods

        protected virtual void NotifyChanged(params string[] propertyNames)
        {
            foreach (string prop in propertyNames)
                OnPropertyChanged(new PropertyChangedEventArgs(prop));

            // IsValid is always raised last, because any property change may alter which rules
            // fail.
            OnPropertyChanged(new PropertyChangedEventArgs("IsValid"));
        }


        protected string CleanString(string s)
        {
            // Null becomes empty, so a null property name selects all properties.
            return (s ?? string.Empty).Trim();
        }
        #endregion

    }
}

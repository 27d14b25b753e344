/*
 * Keeps an editable list of default items, each tied to a fragility ID and a population name, and
 * tracks changes to it. Items enter through the two Add overloads, InputXML or ReadParentDefaults,
 * and each gets Item_PropertyChanged attached so an edit to any item marks the collection dirty.
 * Removed IDs are remembered in DeletedIDs so that a child collection can replay those removals in
 * ReadParentDefaults before merging the parent's other items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DalvoVel;
using BusinessBase;
using PactNet.Fragilities;

namespace PactNet.BuildingProject
{
    public class clsDefaults : clsBusinessBase<clsDefaults>
    {
        private clsBusinessBaseBindingList<clsDefaultItem> _items = new clsBusinessBaseBindingList<clsDefaultItem>();
        /// <summary>
        /// Filled only by Remove and read by a child's ReadParentDefaults; OutputXML does not write
        /// it, so a Clone starts with it empty.
        /// </summary>
        public List<Guid> DeletedIDs = new List<Guid>();

        /// <summary>
        /// Matches by substring, so a LevelID of "A1" also selects an item whose FragilityID is
        /// "XA12". The returned list is new, but it holds the same item objects as Items.
        /// </summary>
        public clsBusinessBaseBindingList<clsDefaultItem> GetItemsByLevelID(string LevelID)
        {
            var retItems = new clsBusinessBaseBindingList<clsDefaultItem>();
            foreach (clsDefaultItem item in _items)
                if (item.FragilityID.Contains(LevelID))
                    retItems.Add(item);
            return retItems;
        }
        public clsBusinessBaseBindingList<clsDefaultItem> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Assigning a new list does not attach Item_PropertyChanged to its items and does
                // not mark this object dirty.
                _items = value;
            }
        }
        /// <summary>
        /// Write-only; it sets the flag on the items present now, and items added later keep their
        /// own value.
        /// </summary>
        public bool IsInherited
        {
            set
            {
                foreach (clsDefaultItem Item in _items)
                    Item.IsInherited = value;
            }
        }

        /// <summary>
        /// Duplicates are judged by ID alone, so two items with the same FragilityID and Population
        /// but different IDs are both accepted.
        /// </summary>
        public void Add(clsDefaultItem NewItem)
        {
            if (DoesItemExist(NewItem.ID))
                throw new ArgumentException("Item " + NewItem.FragilityID + ":" + NewItem.Population + " already exists");

            NewItem.PropertyChanged += Item_PropertyChanged;			
            _items.Add(NewItem);
            MarkDirty(this.GetPropertySymbol(o => o._items));
        }
        /// <summary>
        /// A fresh Guid is always assigned, so this overload does no duplicate check. Directional
        /// fragilities start with both directions enabled, and others keep clsDefaultItem's
        /// defaults.
        /// </summary>
        public clsDefaultItem Add(clsFragilityCurve NewFrag, string NewPopulationName)
        {
            var TempItem = new clsDefaultItem();
            TempItem.FragilityID = NewFrag.ID;
            TempItem.Population = NewPopulationName;
            TempItem.ID = Guid.NewGuid();

            if (NewFrag.Directional == true)
            {
                TempItem.Dir1Bool = true;
                TempItem.Dir2Bool = true;
            }

            TempItem.PropertyChanged += Item_PropertyChanged;			
			_items.Add(TempItem);           
            MarkDirty(this.GetPropertySymbol(o => o._items));            

            return TempItem;
        }

        /// <summary>
        /// Recording the ID in DeletedIDs lets a child's ReadParentDefaults remove the same item
        /// later.
        /// </summary>
        public void Remove(Guid IDToRemove)
        {
            if (DoesItemExist(IDToRemove) == false)
                throw new ArgumentException("Item does not exist");

            _items.Remove(GetItem(IDToRemove));
            DeletedIDs.Add(IDToRemove);
            MarkDirty(this.GetPropertySymbol(o => o._items));     
        }
        public clsDefaultItem GetItem(Guid TheID)
        {
            foreach (clsDefaultItem Item in _items)
                if (Item.ID == TheID)
                    return Item;

            return null;
        }
        public bool DoesItemExist(Guid IDToLookup)
        {
            foreach (clsDefaultItem Item in _items)
                if (Item.ID == IDToLookup)
                    return true;
            return false;
        }

        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.MarkDirty("Items");
        }
        /// <summary>
        /// Merges a parent in two passes. First, each ID the parent deleted is removed here if
        /// present, which also adds it to this object's DeletedIDs so the removal can pass further
        /// down. Then each parent item either updates the local item with the same ID through that
        /// item's ReadParentDefaults, or is cloned, flagged inherited and added. The existence
        /// check keeps Add from throwing on a repeated ID.
        /// </summary>
        public void ReadParentDefaults(clsDefaults ParentDefaults)
        {
            //read in deleted items
            foreach (Guid DeletedID in ParentDefaults.DeletedIDs)
            {
                if (this.DoesItemExist(DeletedID))
                    this.Remove(DeletedID);
            }
            //now read in existing items
            clsDefaultItem TempItem;
            foreach (clsDefaultItem Item in ParentDefaults._items)
            {
                if (this.DoesItemExist(Item.ID))
                {
                    GetItem(Item.ID).ReadParentDefaults(Item);
                }
                else //create new
                {
                    TempItem = Item.Clone();
                    TempItem.IsInherited = true;
                    this.Add(TempItem);
                    this.MarkDirty("Items");
                }
            }            
        }

        /// <summary>
        /// Rebuilds the list from the Item child elements without marking this object dirty or
        /// touching DeletedIDs.
        /// </summary>
        public override void InputXML(XElement ShellDefaultsNode)
        {
            _items.Clear();
            clsDefaultItem TempItem;
            foreach (XElement ItemNode in ShellDefaultsNode.Elements("Item"))
            {
                TempItem = new clsDefaultItem();
                TempItem.InputXML(ItemNode);
                TempItem.PropertyChanged += this.Item_PropertyChanged;

                _items.Add(TempItem);
            }
        }

        public override XElement OutputXML()
        {
            return new XElement("TypicalDefaults",
                from TempItem in _items
                select TempItem.OutputXML());
        }
        /// <summary>
        /// The copy is rebuilt from XML, so it has new item objects, each with the handler
        /// attached.
        /// </summary>
        public override clsDefaults Clone()
        {
            clsDefaults NewDefaults = new clsDefaults();
            NewDefaults.InputXML(this.OutputXML());
            return NewDefaults;
        }
    }
}

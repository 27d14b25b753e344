using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalvoVel
{
	/// <summary>
	/// This is a list box that supports databinding where the returned
	/// or passed in object is a boolean. The boolean is reflected
	/// as selected or not selected.
	/// The Win Forms listbox doesn't support databining very well.
	/// Binding uses a DataView (which provides the collection of Objects,
	/// and a Description value (a field name that represents the display values)	
	/// Note that windows form ListBoxes do very bad binding, so we need to take
	/// extra steps to make this work.
	/// </summary>
	public class BindableListBox : System.Windows.Forms.ListBox
	{
		public class BindingList
		{
			public System.Collections.IList DataSource;
			public System.Type ChildType;
			public string DataMember;

			public BindingList(){}

			public BindingList(System.Collections.IList dataSource,System.Type childType,string dataMember)
			{
				DataSource = dataSource;
				ChildType = childType;
				DataMember = dataMember;
			}
		}

		BindingList CurrentDataBindingList=new BindingList();
		bool CurrentlyTransfering=false;

		#region Designer Generated Code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		public BindableListBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public BindingList DataBindingList
		{
			get {return CurrentDataBindingList;}
			set 
			{
				if (value.DataSource != null) 
				{
					if (value.DataSource == null) throw new System.Exception("Datasource must implement IList");
					if (CurrentDataBindingList.DataSource is IBindingList) ((IBindingList)CurrentDataBindingList.DataSource).ListChanged -= new ListChangedEventHandler(BindableListBox_ListChanged);
					CurrentDataBindingList = value;
					TransferFromObjectToListBox();
					//The datasource should also be able to handle updates to the bound object, so we subscribe to
					//list change events on the underlying datasource
					if (value.DataSource is IBindingList) ((IBindingList)value.DataSource).ListChanged += new ListChangedEventHandler(BindableListBox_ListChanged);
				}
			}
		}

		private void BindableListBox_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			TransferFromObjectToListBox();
		}

		/// <summary>
		/// If we move from from the list box to some other controller in focus order or
		/// otherwise cause the list box to lose focus, transfer changes to the underlying
		/// object
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidated (EventArgs e)
		{
			this.TransferFromListBoxToObject();
			base.OnValidated (e);
		}

		/// <summary>
		/// Transfer selections from the object to the ListBox
		/// This is a little complicated because windows forms list box
		/// was built in the age when people thought that reverting
		/// to the C programming style minimized development time.
		/// Therefore, in order to do this we need to actually select and deselect
		/// items, a requirement that is not automatically done with
		/// data binding or through the className.
		/// </summary>
		public void TransferFromObjectToListBox()
		{
			if (CurrentlyTransfering) return;
			CurrentlyTransfering=true;
		
			bool ObjectShouldBeSelected,ObjectIsCurrentlySelected;
			foreach (object datarow in (System.Collections.IList)this.DataSource ?? CurrentDataBindingList.DataSource)
			{
				ObjectShouldBeSelected = (bool)CurrentDataBindingList.ChildType.GetProperty(CurrentDataBindingList.DataMember).GetValue(datarow,null);
				ObjectIsCurrentlySelected = this.SelectedItems.Contains(datarow);
				if (ObjectShouldBeSelected && !ObjectIsCurrentlySelected) SelectedItems.Add(datarow);
				if (!ObjectShouldBeSelected) if (ObjectIsCurrentlySelected) SelectedItems.Remove(datarow);
			}
			CurrentlyTransfering=false;
		}

		/// <summary>
		/// Transfer selections from the ListBox back to the object
		/// Again this is very complicated
		/// </summary>
		public void TransferFromListBoxToObject()
		{
			if (CurrentDataBindingList.DataSource != null)
			{
				if (CurrentlyTransfering) return;
				CurrentlyTransfering=true;

				System.Windows.Forms.ListBox.SelectedObjectCollection
				locSelectedObjects = new System.Windows.Forms.ListBox.SelectedObjectCollection(this);
				
				foreach (object datarow in (System.Collections.IList)this.DataSource ?? CurrentDataBindingList.DataSource)
				{
					if (locSelectedObjects.Contains(datarow)) 
						CurrentDataBindingList.ChildType.GetProperty(CurrentDataBindingList.DataMember).SetValue(datarow,true,null);
					else CurrentDataBindingList.ChildType.GetProperty(CurrentDataBindingList.DataMember).SetValue(datarow,false,null);
				}
				CurrentlyTransfering=false;
			}
		}

		/// <summary>
		/// We need to wrap selections and deselections in our own logic since
		/// we're overriding the default behavior of the underlying class
		/// </summary>
		public new System.Windows.Forms.ListBox.SelectedObjectCollection SelectedItems
		{
			get {return base.SelectedItems;}
			set 
			{
				bool ObjectIsCurrentlySelected,ObjectWillBeSelected;
				foreach (object locObject in Items)
				{
					ObjectIsCurrentlySelected = false;
					ObjectWillBeSelected = false;
					if (this.SelectedItems.Contains(locObject)) ObjectIsCurrentlySelected = true;
					if (value.Contains(locObject)) ObjectWillBeSelected = true;
					if (ObjectIsCurrentlySelected && !ObjectWillBeSelected) this.SelectedItems.Remove(locObject);
					else if (!ObjectIsCurrentlySelected)
						if (ObjectWillBeSelected) this.SelectedItems.Add(locObject);
				}
			}
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}

/*
 * Extends the WinForms TextBox with an Undo, Redo, Cut, Copy and Paste context menu and its own
 * undo history of text-and-selection snapshots kept in two stacks. A snapshot goes onto UndoStack
 * at setup, before a cut or paste, and when a space, tab or return follows a non-whitespace key.
 * Typing a letter or digit, cutting and pasting each empty RedoStack. Undo moves the current state
 * onto RedoStack and restores the top of UndoStack; Redo does the reverse. The constructors must
 * call InitializeComponent before SetupSSTextBox, because the menu is created inside the
 * components container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalvoVel
{
	[Obsolete("The regular textbox control does most if not all of this now")]
	public class SSTextBox : TextBox
	{
		/// <summary>
		/// Starts true, so whitespace typed before any letter or digit adds no snapshot, and a run
		/// of whitespace after a word adds only one.
		/// </summary>
		public bool LastKeyWhiteSpace = true;

		public SSTextBox():base(){
			
			InitializeComponent();
			
			SetupSSTextBox();
		}

        /// <summary>
        /// Registers the control with the designer's container; a null container throws before
        /// setup runs.
        /// </summary>
        public SSTextBox(IContainer container):base(){
			// Required for Windows.Forms Class Composition Designer support

            container.Add(this);
			
			InitializeComponent();
			
			SetupSSTextBox();
		}

        public void SetupSSTextBox(){
            this.AcceptsTab = true;
            this.AcceptsReturn = true;
			
            //'contextMenuStrip1
			
			mnusSSTextBox = new ContextMenuStrip(this.components);
			mnuSSTextBoxCopy = new System.Windows.Forms.ToolStripMenuItem();
			mnuSSTextBoxCut = new System.Windows.Forms.ToolStripMenuItem();
			mnuSSTextBoxPaste = new System.Windows.Forms.ToolStripMenuItem();
			mnuSSTextBoxUndo = new System.Windows.Forms.ToolStripMenuItem();
			mnuSSTextBoxRedo = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			// The array order sets the menu order: Undo, Redo, separator, Cut, Copy, Paste.
			mnusSSTextBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{mnuSSTextBoxUndo, mnuSSTextBoxRedo, toolStripSeparator1, mnuSSTextBoxCut, mnuSSTextBoxCopy, mnuSSTextBoxPaste});
			mnusSSTextBox.Name = "contextMenuStrip1";
			mnusSSTextBox.ShowImageMargin = false;
			mnusSSTextBox.Size = new System.Drawing.Size(128, 142);
			ContextMenuStrip = mnusSSTextBox;
			
			//'mnuSSTextBoxCopy
			mnuSSTextBoxCopy.Name = "mnuSSTextBoxCopy";
            mnuSSTextBoxCopy.Size = new System.Drawing.Size(127, 22);
            mnuSSTextBoxCopy.Text = "Copy";
            mnuSSTextBoxCopy.Click += new System.EventHandler(mnuSSTextBoxCopy_Click);
			
            //'mnuSSTextBoxCut
            mnuSSTextBoxCut.Name = "mnuSSTextBoxCut";
            mnuSSTextBoxCut.Size = new System.Drawing.Size(127, 22);
            mnuSSTextBoxCut.Text = "Cut";
            mnuSSTextBoxCut.Click += new System.EventHandler(mnuSSTextBoxCut_Click);
			
            //'mnuSSTextBoxPaste
            mnuSSTextBoxPaste.Name = "mnuSSTextBoxPaste";
            mnuSSTextBoxPaste.Size = new System.Drawing.Size(127, 22);
            mnuSSTextBoxPaste.Text = "Paste";
            mnuSSTextBoxPaste.Click += new System.EventHandler(mnuSSTextBoxPaste_Click);
			
            //'mnuSSTextBoxUndo
            mnuSSTextBoxUndo.Name = "mnuSSTextBoxUndo";
            mnuSSTextBoxUndo.Size = new System.Drawing.Size(127, 22);
            mnuSSTextBoxUndo.Text = "Undo";
            mnuSSTextBoxUndo.Click += new System.EventHandler(mnuSSTextBoxUndo_Click);
			
            //'mnuSSTextBoxRedo
			mnuSSTextBoxRedo.Name = "mnuSSTextBoxRedo";
            mnuSSTextBoxRedo.Size = new System.Drawing.Size(127, 22);
            mnuSSTextBoxRedo.Text = "Redo";
            mnuSSTextBoxRedo.Click += new System.EventHandler(mnuSSTextBoxRedo_Click);

            //'toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(124, 6);
			
            mnusSSTextBox.Opened += new System.EventHandler(mnusSSTextBox_Opened);
			
			//Officially initialize the undo stack
            SetUndoPoint();
        }

        /// <summary>
        /// Runs each time the menu opens, so the enabled states match the stacks, the selection and
        /// the clipboard at that moment.
        /// </summary>
        private void mnusSSTextBox_Opened(System.Object sender, System.EventArgs e)
        {

            //'Set sensibility of context menu items
            mnuSSTextBoxUndo.Enabled = this.CanUndo();
            // Undo is enabled from the start, because SetupSSTextBox pushes the initial state.
            mnuSSTextBoxRedo.Enabled = this.CanRedo();
            mnuSSTextBoxCopy.Enabled = this.CanCopy();
            mnuSSTextBoxCut.Enabled = this.CanCut();
            mnuSSTextBoxPaste.Enabled = this.CanPaste();
        }

        /// <summary>
        /// UndoStack holds the states to go back to, newest on top; RedoStack holds the states that
        /// Undo replaced.
        /// </summary>
        Stack<UndoState> UndoStack = new Stack<UndoState>();
        Stack<UndoState> RedoStack = new Stack<UndoState>();
        /// <summary>
        /// Static, so it is shared by every SSTextBox: while one instance assigns Text inside Undo
        /// or Redo, any Undo or Redo call on any instance, for example from a TextChanged handler,
        /// returns false.
        /// </summary>
        static bool UndoCommandRunning = false;

        public class UndoState
        {
            public String CurrentString = "";
            public int SelectionStart = 0;
            public int SelectionLength = 0;

            public UndoState(String TheCurrentString, int TheSelectionStart, int TheSelectionLength)
            {
                CurrentString = TheCurrentString;
                SelectionStart = TheSelectionStart;
                SelectionLength = TheSelectionLength;
            }

        }

        /// <summary>
        /// Only pushes; callers that begin a new edit clear RedoStack themselves.
        /// </summary>
        public void SetUndoPoint()
        {
            UndoStack.Push(new UndoState(this.Text, this.SelectionStart, this.SelectionLength));
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            //'otherwise arrow keys erase selection.
            if (!e.Control)
            {
                //'spaces and returns are recorded when they're typed - UNLESS they follow another space
                //'this stops unnecessary repetitions for undo points which makes undoing far easier.
                if (//'spaces
                    e.KeyData == Keys.Space 
                    || //'tab key
                    e.KeyData == Keys.Tab 
                    || //'return
                    e.KeyData == Keys.Return)
                {
                    // KeyData carries modifier bits, so Shift+Space or Shift+Return never match
                    // the test above. The snapshot is taken in KeyDown, before the key's character
                    // is inserted: after typing "hi" and then Space, the pushed text is "hi".
                    if (!LastKeyWhiteSpace)
                    {
                        SetUndoPoint();
                        LastKeyWhiteSpace = true;
                        RedoStack.Clear();
                    }
                }
                //'a-z and 0-9 are recorded when they're typed
                else if ((e.KeyValue >= 48 && e.KeyValue <= 106 || (e.KeyValue >= 157 && e.KeyValue <= 177)))
                {
                    // Keys outside these code ranges, such as Backspace, Delete and the arrows,
                    // neither mark a word nor clear RedoStack, so deletions add no snapshot.
                    LastKeyWhiteSpace = false;
                    RedoStack.Clear();
                }
            }
            else
            {
                //undo - ctrl+z
                if ((e.Control == true && e.KeyCode == Keys.Z))
                {                	
                	// Each Control shortcut sets Handled and SuppressKeyPress, so no KeyPress
                	// follows and no character is inserted. Ctrl+V and Ctrl+X go through this
                	// class's Paste and Cut, so they record a snapshot.
                	Undo();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
				
				//redo - ctrl+y
                if ((e.Control == true && e.KeyCode == Keys.Y))
                {                	
                	Redo();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
				
                //select all
                if ((e.Control && e.KeyCode == Keys.A))
                {
                    this.SelectAll();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
				
                //'copy
                if ((e.Control == true && e.KeyCode == Keys.C))
                {
                    this.Copy();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
				
                //paste
                if ((e.Control && e.KeyCode == Keys.V))
                {
                    this.Paste();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                //'cut
                if ((e.Control == true && e.KeyCode == Keys.X))
                {
                    this.Cut();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }

            }
            // Called in every case, so KeyDown subscribers still receive the event, with Handled
            // already set for the shortcuts.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// These methods hide the TextBox ones rather than override them, so a call through a
        /// TextBox-typed reference runs the base version and records no snapshot.
        /// </summary>
        public new void Copy()
        {
            base.Copy();
        }

        public new void Cut()
        {
            // The snapshot is taken before base.Cut, so Undo brings the removed text back.
            this.SetUndoPoint();
            RedoStack.Clear();
            base.Cut();
        }

        public new void Paste()
        {
            this.SetUndoPoint();            
            RedoStack.Clear();
            base.Paste();
        }

        /// <summary>
        /// Example: setup pushes "", and typing "hi", Space and "yo" leaves "" and "hi" on
        /// UndoStack. Undo then pushes "hi yo" onto RedoStack and shows "hi"; a second Undo shows
        /// "". Returns true only when a state was restored.
        /// </summary>
        public bool Undo()
        {
            var tempresult = false;
            if (this.CanUndo())
            {
                if ((!UndoCommandRunning))
                {
                    UndoCommandRunning = true;
                    RedoStack.Push(new UndoState(this.Text, this.SelectionStart, this.SelectionLength));
                    UndoState TheUndo = UndoStack.Pop();
                    this.Text = TheUndo.CurrentString;
                    // The selection is restored after Text is set, so the saved indexes apply to
                    // the restored string; assigning Text here pushes no snapshot of its own.
                    this.SelectionStart = TheUndo.SelectionStart;
                    this.SelectionLength = TheUndo.SelectionLength;
                    UndoCommandRunning = false;
                    tempresult = true;
                }
            }
            return tempresult;
        }

        public bool Redo()
        {
            var tempresult = false;
            if (this.CanRedo())
            {
                if ((!UndoCommandRunning))
                {
                    UndoCommandRunning = true;
                    UndoStack.Push(new UndoState(this.Text, this.SelectionStart, this.SelectionLength));
                    UndoState TheRedo = RedoStack.Pop();
                    this.Text = TheRedo.CurrentString;
                    this.SelectionStart = TheRedo.SelectionStart;
                    this.SelectionLength = TheRedo.SelectionLength;
                    UndoCommandRunning = false;
                    tempresult = true;
                }
            }
            return tempresult;
        }

        public bool CanUndo()
        {
            return UndoStack.Count != 0;
        }

        public bool CanRedo()
        {
            return RedoStack.Count != 0;
        }

        public bool CanCopy()
        {
            return this.SelectionLength > 0;
        }

        public bool CanCut()
        {
            return this.SelectionLength > 0;
        }

        /// <summary>
        /// Checks for text only, so other clipboard formats leave Paste disabled.
        /// </summary>
        public bool CanPaste()
        {
            return Clipboard.ContainsText();
        }

        /// <summary>
        /// The menu handlers call this class's own methods, so menu edits record snapshots the same
        /// way the shortcuts do.
        /// </summary>
        private void mnuSSTextBoxCut_Click(object sender, System.EventArgs e)
        {
            this.Cut();
        }

        private void mnuSSTextBoxCopy_Click(object sender, System.EventArgs e)
        {
            this.Copy();
        }

        private void mnuSSTextBoxPaste_Click(object sender, System.EventArgs e)
        {
            this.Paste();
        }

        private void mnuSSTextBoxUndo_Click(object sender, System.EventArgs e)
        {
            this.Undo();
        }

        private void mnuSSTextBoxRedo_Click(object sender, System.EventArgs e)
        {
            this.Redo();
        }
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, which was created with it as its container, so
            // disposing components also disposes the menu.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code to keep Visual Studio Designer happy

#pragma warning disable 108

        private IContainer components;

        private ContextMenuStrip mnusSSTextBox;
        private ToolStripMenuItem mnuSSTextBoxCopy;
        private ToolStripMenuItem mnuSSTextBoxCut;
        private ToolStripMenuItem mnuSSTextBoxPaste;
        private ToolStripMenuItem mnuSSTextBoxUndo;
        private ToolStripMenuItem mnuSSTextBoxRedo;

        private ToolStripSeparator toolStripSeparator1;

#pragma warning restore 108
        /// <summary>
        /// Must run before SetupSSTextBox, which passes components to the ContextMenuStrip
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

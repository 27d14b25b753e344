using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DalvoVel
{
    /// <summary>
    /// A DataGridView that copies, cuts and pastes blocks of cells as tab separated text (as spreadsheets do).
    /// </summary>
    public class SSDataGridView : DataGridView
    {
        public void CopyDataGridViewCellsToClipboard()
        {
            if (this.SelectedCells.Count == 0) return;
            List<DataGridViewCell> cells = this.SelectedCells.Cast<DataGridViewCell>().ToList();
            int top = cells.Min(c => c.RowIndex), bottom = cells.Max(c => c.RowIndex);
            int left = cells.Min(c => c.ColumnIndex), right = cells.Max(c => c.ColumnIndex);
            StringBuilder sb = new StringBuilder();
            for (int r = top; r <= bottom; r++)
            {
                List<string> values = new List<string>();
                for (int c = left; c <= right; c++)
                {
                    DataGridViewCell cell = this[c, r];
                    values.Add(cell.Selected && cell.FormattedValue != null ? cell.FormattedValue.ToString() : "");
                }
                sb.Append(string.Join("\t", values) + "\r\n");
            }
            Clipboard.SetText(sb.ToString());
        }

        public void CutDataGridViewCellsToClipboard()
        {
            CopyDataGridViewCellsToClipboard();
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (!cell.ReadOnly)
                {
                    SetCellText(cell, "");
                }
            }
        }

        /// <summary>
        /// Pastes the clipboard table starting at the current cell, through the grid's own cell parsing.
        /// </summary>
        public void PasteDataGridViewCellsFromClipboard()
        {
            if (this.CurrentCell == null || !Clipboard.ContainsText()) return;
            string[,] table = SplitAsciiTable(Clipboard.GetText());
            int startCol = this.CurrentCell.ColumnIndex, startRow = this.CurrentCell.RowIndex;
            for (int r = 0; r <= table.GetUpperBound(1) && startRow + r < this.RowCount; r++)
            {
                if (this.Rows[startRow + r].IsNewRow) break;
                for (int c = 0; c <= table.GetUpperBound(0) && startCol + c < this.ColumnCount; c++)
                {
                    DataGridViewCell cell = this[startCol + c, startRow + r];
                    if (!cell.ReadOnly)
                    {
                        SetCellText(cell, table[c, r]);
                    }
                }
            }
        }

        /// <summary>
        /// Mono's grid commits a typed value without raising CellParsing, so a value the cell cannot take as typed
        /// ends here as a commit error. The CellParsing handlers then get the typed text, as .NET gives it them
        /// during the commit; a value they parse is stored, the edit ends and the grid keeps the focus.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if ((e.Context & DataGridViewDataErrorContexts.Commit) != 0 && IsCurrentCellInEditMode)
            {
                DataGridViewCellParsingEventArgs args = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, CurrentCell.EditedFormattedValue, CurrentCell.ValueType, CurrentCell.InheritedStyle);
                OnCellParsing(args);
                if (args.ParsingApplied)
                {
                    CancelEdit();
                    CurrentCell.Value = args.Value;
                    Focus();
                    return;
                }
            }
            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }

        /// <summary>
        /// Mono takes the cell to move to before it ends the edit, so a CellValueChanged handler that fills the rows
        /// again leaves it on a cell of a removed row. The edit is ended first, as .NET ends it before it moves, and
        /// the move is dropped where the rows no longer reach.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (rowIndex >= 0 && IsCurrentCellInEditMode && (columnIndex != CurrentCell.ColumnIndex || rowIndex != CurrentCell.RowIndex))
            {
                EndEdit();
                if (IsCurrentCellInEditMode || rowIndex >= RowCount || columnIndex >= ColumnCount) return false;
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        /// <summary>
        /// When a binding source gets a shorter list, Mono refills the rows at the old position before its currency manager
        /// moves into the new list, and fails on a row that is gone. The position is moved into the list first, as .NET does.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            BindingSource Source = DataSource as BindingSource;
            if (Source != null)
            {
                Source.CurrencyManager.MetaDataChanged -= KeepPositionInList;
                Source.CurrencyManager.MetaDataChanged += KeepPositionInList;
            }
            base.OnDataSourceChanged(e);
        }

        private static void KeepPositionInList(object sender, EventArgs e)
        {
            CurrencyManager Manager = (CurrencyManager)sender;
            if (Manager.Position >= Manager.Count) Manager.Refresh();
        }

        private void SetCellText(DataGridViewCell cell, string text)
        {
            DataGridViewCellParsingEventArgs args = new DataGridViewCellParsingEventArgs(cell.RowIndex, cell.ColumnIndex, text, cell.ValueType, cell.InheritedStyle);
            OnCellParsing(args);
            Type valueType = cell.OwningColumn.ValueType ?? cell.ValueType ?? typeof(string);
            try
            {
                cell.Value = args.ParsingApplied ? args.Value : cell.ParseFormattedValue(text, cell.InheritedStyle, null, TypeDescriptor.GetConverter(valueType));
            }
            catch (Exception)
            {
                // a value the cell cannot take is left as it was
            }
        }

        /// <summary>
        /// Splits tab separated text (rows on line breaks) into an array indexed [column, row]; short rows are
        /// padded with "".
        /// </summary>
        public static string[,] SplitAsciiTable(string Text)
        {
            List<string[]> rows = Text.Replace("\r\n", "\n").Split('\n').Select(r => r.TrimEnd('\r').Split('\t')).ToList();
            if (rows.Count > 0 && rows[rows.Count - 1].All(s => s == "")) rows.RemoveAt(rows.Count - 1);
            int cols = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
            string[,] ret = new string[cols, rows.Count];
            for (int r = 0; r < rows.Count; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    ret[c, r] = c < rows[r].Length ? rows[r][c] : "";
                }
            }
            return ret;
        }
    }
}

/*
 * The cell of ItemPickerColumn. It holds an ItemInfoNode and shows its name; it cannot be typed
 * into. A click or double-click opens the column's ItemPickerDialog on the current node, and when
 * the user confirms another node, that node becomes the cell's value and the column raises
 * NewItemSelected for this cell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;

namespace FFXII_IZJS_Editor.UserControls
{
    internal class ItemPickerCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(ItemInfoNode); }
        }

        /// <summary>
        /// No editing control: the value only changes through the dialog.
        /// </summary>
        public override Type EditType
        {
            get { return null; }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // A null value, such as a cleared slot, shows as an empty cell.
            ItemInfoNode node = value as ItemInfoNode;
            return node == null ? "" : node.Name;
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            base.OnClick(e);
            PickItem(e.RowIndex);
        }

        protected override void OnDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnDoubleClick(e);
            PickItem(e.RowIndex);
        }

        private void PickItem(int rowIndex)
        {
            if (rowIndex < 0)
                return;
            ItemPickerColumn column = (ItemPickerColumn)this.OwningColumn;
            // The row is reached through the grid, so a shared row is unshared before its value
            // changes.
            DataGridViewCell cell = this.DataGridView.Rows[rowIndex].Cells[column.Index];
            ItemInfoNode currentNode = cell.Value as ItemInfoNode;

            ItemPickerDialog dialog = column.ItemPickerDialog;
            dialog.SelectedNode = currentNode;
            if (dialog.ShowDialog(this.DataGridView.FindForm()) == DialogResult.OK &&
                dialog.SelectedNode != null && dialog.SelectedNode != currentNode)
            {
                cell.Value = dialog.SelectedNode;
                column.RaiseNewItemSelectedEvent(this, new DataGridViewCellEventArgs(column.Index, rowIndex));
            }
        }
    }
}

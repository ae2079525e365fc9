/*
 * A small dialog that lists ItemInfoNodes by name for the user to choose one. The caller sets
 * SelectedNode to the current node, shows the dialog modally and reads SelectedNode back when it
 * returns OK; one instance serves every pick of its list. A double-click on a name confirms it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;

namespace FFXII_IZJS_Editor
{
    internal partial class ItemPickerDialog : Form
    {
        public ItemPickerDialog(List<ItemInfoNode> nodes, string title)
        {
            InitializeComponent();
            this.Text = title;
            this.LBOX_ITEMS.DisplayMember = "Name";
            this.LBOX_ITEMS.Items.AddRange(nodes.ToArray());
        }

        /// <summary>
        /// Null, or a node that is not in the list, selects nothing.
        /// </summary>
        public ItemInfoNode SelectedNode
        {
            get { return (ItemInfoNode)this.LBOX_ITEMS.SelectedItem; }
            set { this.LBOX_ITEMS.SelectedIndex = value == null ? -1 : this.LBOX_ITEMS.Items.IndexOf(value); }
        }

        private void LBOX_ITEMS_DoubleClick(object sender, EventArgs e)
        {
            if (this.LBOX_ITEMS.SelectedIndex >= 0)
                this.DialogResult = DialogResult.OK;
        }
    }
}

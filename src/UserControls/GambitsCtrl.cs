/*
 * Edits one character's gambit settings through a grid of twelve fixed rows, each holding an
 * enabled checkbox, a condition and an action. The condition and action lists and their picker
 * dialogs are loaded once in the static constructor and shared by every instance. Every user
 * change is written straight to the Character fetched from Editor by CharacterInfo.ID.
 * RefreshData, KeyDown and UpdateGambitRow copy the character's values back into the cells,
 * turning stored IDs into list entries with ItemInfoNode.FindByID. Each handler returns early
 * while Editor is null, so Editor and CharacterInfo must be set before edits take effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.Properties;

namespace FFXII_IZJS_Editor.UserControls
{
    public class GambitsCtrl : EditorControlBase
    {
        /// <summary>
        /// Fixed row count of the grid; KeyDown also uses it to stop Ctrl+Down at the last slot,
        /// index 11.
        /// </summary>
        const int MAX_GAMBIT_SLOTS = 12;

        /// <summary>
        /// Indexes returned by Columns.Add in the constructor; COL_ACTIVATED is already column 0
        /// from InitializeComponent, so these come out as 1 for the condition and 2 for the action.
        /// </summary>
        readonly int INDEX_COL_CONDITION;
        readonly int INDEX_COL_ACTION;

        /// <summary>
        /// Static, so the XML resources are parsed once and the same node objects serve as cell
        /// values in every instance.
        /// </summary>
        private static List<ItemInfoNode> m_conditionList;
        private static List<ItemInfoNode> m_actionList;
        private static ItemPickerDialog m_ipdCondition;
        private static ItemPickerDialog m_ipdAction;

        /// <summary>
        /// Runs before the first instance is built, so the picker columns created in the instance
        /// constructor can take the shared dialogs.
        /// </summary>
        static GambitsCtrl()
        {
            m_conditionList  = ItemInfoNode.Load(Resources.XML_Gambits);
            m_actionList = ItemInfoNode.Load(Resources.XML_GambitActions);
            m_ipdCondition = new ItemPickerDialog(m_conditionList, "选择战术指令条件");
            m_ipdAction = new ItemPickerDialog(m_actionList, "选择战术指令动作");
        }

        public GambitsCtrl()
        {
            InitializeComponent();

            //Set-up the datagridview columns
            ItemPickerColumn cond = new ItemPickerColumn();
            cond.Name = "COL_CONDITION";
            cond.HeaderText = "Condition";
            cond.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cond.ItemPickerDialog = m_ipdCondition;
            cond.NewItemSelected += GambitCondition_NewItemSelected;
            // Added after InitializeComponent so they follow the checkbox column; the returned
            // indexes are kept because the handlers and refresh code address cells by them.
            INDEX_COL_CONDITION = DGV_GAMBITS.Columns.Add(cond);

            ItemPickerColumn act = new ItemPickerColumn();
            act.Name = "COL_ACTION";
            act.HeaderText = "Action";
            // 20 * 8 gives a fixed action width of 160 pixels, while the condition column takes
            // the remaining width through Fill.
            act.Width = 20 * 8;
            act.ItemPickerDialog = m_ipdAction;
            act.NewItemSelected += GambitAction_NewItemSelected;
            INDEX_COL_ACTION = DGV_GAMBITS.Columns.Add(act);

            //Set-up the datagridview rows
            DGV_GAMBITS.RowCount = MAX_GAMBIT_SLOTS;
        }

        protected override void Initialize()
        {
        }
        
        //called when needed
        public override void RefreshData()
        {
            // Without an editor there is no character to read, so the cells keep their current
            // values.
            if (Editor == null)
                return;
            Character character = Editor.GetCharacter(CharacterInfo.ID);

            int currRowIndex = -1;
            int currColumnIndex = -1;

            CHK_ENABLE_GAMBITS.Checked = character.AreGambitsEnabled;

            // Remembers the cell being edited so the loop below does not overwrite a value the
            // user is still changing.
            if (DGV_GAMBITS.IsCurrentCellInEditMode)
            {
                currRowIndex = DGV_GAMBITS.CurrentCell.RowIndex;
                currColumnIndex = DGV_GAMBITS.CurrentCell.ColumnIndex;
            }
            
            for (int gambitIndex = 0; gambitIndex < DGV_GAMBITS.RowCount; ++gambitIndex)
            {
                //refresh all rows except the one we are editing
                if (currRowIndex == gambitIndex)
                {
                    // The edited row gets every cell but the edited one updated below and is then
                    // skipped by continue.
                    if (currColumnIndex != 0)
                    {
                        object newValue = character.IsGambitSlotEnabled(gambitIndex);
                        DataGridViewCell cell = DGV_GAMBITS.Rows[gambitIndex].Cells[0];
                        if (cell.Value != newValue)
                            cell.Value = newValue;
                    }
                    if(currColumnIndex != INDEX_COL_CONDITION)
                    {
                        object newValue = character.GetGambitCondition(gambitIndex);
                        DataGridViewCell cell = DGV_GAMBITS.Rows[gambitIndex].Cells[INDEX_COL_CONDITION];
                        if(cell.Value == null || ((ItemInfoNode)cell.Value).ID != (int)newValue)
                            cell.Value = ItemInfoNode.FindByID(m_conditionList,(int) newValue);
                    }
                    if(currColumnIndex != INDEX_COL_ACTION)
                    {
                        object newValue = character.GetGambitAction(gambitIndex);
                        DataGridViewCell cell = DGV_GAMBITS.Rows[gambitIndex].Cells[INDEX_COL_ACTION];
                        if (cell.Value == null || ((ItemInfoNode)cell.Value).ID != (int)newValue)
                            cell.Value = ItemInfoNode.FindByID(m_actionList, (int)newValue);
                    }
                    continue;
                }
                
                object newActivatedValue = character.IsGambitSlotEnabled(gambitIndex);
                DataGridViewCell cellActivatedValue = DGV_GAMBITS.Rows[gambitIndex].Cells[0];
                if (cellActivatedValue.Value != newActivatedValue)
                    cellActivatedValue.Value = newActivatedValue;

                // For every other row each cell is reassigned only when the stored value differs;
                // condition and action cells hold ItemInfoNode entries, so they are compared by ID
                // and replaced with the matching list entry.
                object newConditionValue = character.GetGambitCondition(gambitIndex);
                DataGridViewCell cellConditionValue = DGV_GAMBITS.Rows[gambitIndex].Cells[INDEX_COL_CONDITION];
                if(cellConditionValue.Value == null || ((ItemInfoNode)cellConditionValue.Value).ID != (int)newConditionValue )
                    cellConditionValue.Value = ItemInfoNode.FindByID(m_conditionList, (int) newConditionValue);

                object newActionValue = character.GetGambitAction(gambitIndex);
                DataGridViewCell cellActionValue = DGV_GAMBITS.Rows[gambitIndex].Cells[INDEX_COL_ACTION];
                if (cellActionValue.Value == null || ((ItemInfoNode)cellActionValue.Value).ID != (int)newActionValue)
                    cellActionValue.Value = ItemInfoNode.FindByID(m_actionList, (int)newActionValue);
            }
        }

        public override void OnFormDeactivate()
        {
            // Commits any pending cell edit before the form loses focus, so no edit is left open
            // in the grid.
            DGV_GAMBITS.EndEdit();
        }

        #region properties
        internal CharacterInfo CharacterInfo { get; set; }
        #endregion

        #region private methods
        private void GambitsCtrl_Load(object sender, EventArgs e)
        {
            // The condition column filled the free width while the control was laid out; NotSet
            // makes it inherit the grid's column sizing mode, so Fill stops stretching it after
            // loading.
            DGV_GAMBITS.Columns[INDEX_COL_CONDITION].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
        }

        private void CHK_ENABLE_GAMBITS_Click(object sender, EventArgs e)
        {
            if (Editor == null)
                return;
            Character character = Editor.GetCharacter(CharacterInfo.ID);

            // Click is raised after the checkbox toggles, so Checked already holds the new state.
            character.AreGambitsEnabled = CHK_ENABLE_GAMBITS.Checked;
        }

        private void DGV_GAMBITS_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Editor == null || e.RowIndex < 0 || e.ColumnIndex != 0)
                return;
            // A checkbox cell's click arrives before its toggled value is committed; EndEdit
            // pushes the new state into Value so the cast below reads what the user just set.
            DGV_GAMBITS.EndEdit();

            Character character = Editor.GetCharacter(CharacterInfo.ID);

            // Only the enabled checkbox in column 0 reaches here; the guard drops header clicks
            // (row -1) and other columns.
            character.EnableGambitSlot(e.RowIndex, (bool)DGV_GAMBITS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        //---Condition
        private void GambitCondition_NewItemSelected(object sender, DataGridViewCellEventArgs e)
        {
            if (Editor == null)
                return;
            Character character = Editor.GetCharacter(CharacterInfo.ID);
            // Reads the ItemInfoNode now held by the cell and saves only its ID, using the row
            // index as the slot number.
            ItemInfoNode node = (ItemInfoNode)DGV_GAMBITS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

            character.SetGambitCondition(e.RowIndex, node.ID);
        }

        //---Action
        private void GambitAction_NewItemSelected(object sender, DataGridViewCellEventArgs e)
        {
            if (Editor == null)
                return;
            Character character = Editor.GetCharacter(CharacterInfo.ID);
            // Mirrors the condition handler for the action list.
            ItemInfoNode node = (ItemInfoNode)DGV_GAMBITS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

            character.SetGambitAction(e.RowIndex, node.ID);
        }

        private void DGV_GAMBITS_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift or plain keys fall through to
            // the grid's normal key handling.
            if (Editor == null || e.Modifiers != Keys.Control || DGV_GAMBITS.CurrentCell == null || DGV_GAMBITS.CurrentCell.RowIndex < 0)
                return;
            Character character = Editor.GetCharacter(CharacterInfo.ID);

            // -1 marks a row needing no refresh or selection; only the branch that matched sets
            // them.
            int row1 = -1;
            int row2 = -1;
            int rowToSelect = -1;

            // - Move Gambit Up -
            if (e.KeyCode == Keys.Up)
            {
                row1 = DGV_GAMBITS.CurrentCell.RowIndex;
                // Ctrl+Up on slot 0 has nowhere to go and returns before anything changes.
                if (row1 <= 0)
                    return;
                row2 = row1 - 1;
                // Example: Ctrl+Up on row 3 swaps slots 3 and 2, both rows are redrawn below and
                // the current cell moves to row 2 in the same column, so repeated presses keep
                // moving the same gambit. Handled stops the grid from also moving the selection,
                // except under Mono, whose grid handles the key anyway; the cell is therefore
                // selected once the grid is done with the key.
                ReplaceGambitSlots(character, row1, row2);

                //select moved cell
                rowToSelect = row2;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                row1 = DGV_GAMBITS.CurrentCell.RowIndex;
                // With twelve slots the last index is 11, so Ctrl+Down there returns unchanged.
                if (row1 >= MAX_GAMBIT_SLOTS - 1)
                    return;
                row2 = row1 + 1;
                ReplaceGambitSlots(character, row1, row2);

                //select moved cell
                rowToSelect = row2;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                row1 = DGV_GAMBITS.CurrentCell.RowIndex;
                // Ctrl+Delete disables the slot and writes ushort.MaxValue as both condition and
                // action; only row1 is set, so just this row is redrawn and the selection stays.
                character.EnableGambitSlot(row1,false);
                character.SetGambitCondition(row1, ushort.MaxValue);
                character.SetGambitAction(row1, ushort.MaxValue);
                e.Handled = true;
            }


            if(row1 != -1)
                UpdateGambitRow(character, row1);
            
            if(row2 != -1)
                UpdateGambitRow(character, row2);
          
            if(rowToSelect != -1)
            {
                DataGridViewCell cellToSelect = DGV_GAMBITS.Rows[rowToSelect].Cells[DGV_GAMBITS.CurrentCell.ColumnIndex];
                BeginInvoke((MethodInvoker)(() => DGV_GAMBITS.CurrentCell = cellToSelect));
            }
        }


        private void ReplaceGambitSlots(Character character, int gambitSlot1, int gambitSlot2)
        {
            // Slot 2's values are saved in locals first because the next three lines overwrite
            // them with slot 1's; the result is the same whichever slot is passed first.
            bool isGambitEnabled = character.IsGambitSlotEnabled(gambitSlot2);
            int condition = character.GetGambitCondition(gambitSlot2);
            int action = character.GetGambitAction(gambitSlot2);

            character.EnableGambitSlot(gambitSlot2, character.IsGambitSlotEnabled(gambitSlot1));
            character.SetGambitCondition(gambitSlot2, character.GetGambitCondition(gambitSlot1));
            character.SetGambitAction(gambitSlot2, character.GetGambitAction(gambitSlot1));

            character.EnableGambitSlot(gambitSlot1, isGambitEnabled);
            character.SetGambitCondition(gambitSlot1, condition);
            character.SetGambitAction(gambitSlot1, action);

        }

        /// <summary>
        /// Same per-row copy as RefreshData without the edit-in-progress check; KeyDown calls it
        /// only for the rows it just changed.
        /// </summary>
        private void UpdateGambitRow(Character character, int rowIndex)
        {
            object newActivatedValue = character.IsGambitSlotEnabled(rowIndex);
            DataGridViewCell cellActivatedValue = DGV_GAMBITS.Rows[rowIndex].Cells[0];
            if (cellActivatedValue.Value != newActivatedValue)
                cellActivatedValue.Value = newActivatedValue;

            object newConditionValue = character.GetGambitCondition(rowIndex);
            DataGridViewCell cellConditionValue = DGV_GAMBITS.Rows[rowIndex].Cells[INDEX_COL_CONDITION];
            if (cellConditionValue.Value == null || ((ItemInfoNode)cellConditionValue.Value).ID != (int)newConditionValue)
                cellConditionValue.Value = ItemInfoNode.FindByID(m_conditionList, (int)newConditionValue);

            object newActionValue = character.GetGambitAction(rowIndex);
            DataGridViewCell cellActionValue = DGV_GAMBITS.Rows[rowIndex].Cells[INDEX_COL_ACTION];
            if (cellActionValue.Value == null || ((ItemInfoNode)cellActionValue.Value).ID != (int)newActionValue)
                cellActionValue.Value = ItemInfoNode.FindByID(m_actionList, (int)newActionValue);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Two hint labels, the master checkbox and a grid holding only the checkbox column; the
        /// picker columns are appended later by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.CHK_ENABLE_GAMBITS = new System.Windows.Forms.CheckBox();
            this.DGV_GAMBITS = new System.Windows.Forms.DataGridView();
            this.COL_ACTIVATED = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_GAMBITS)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Verdana", 9F);
            label1.ForeColor = System.Drawing.Color.RoyalBlue;
            label1.Location = new System.Drawing.Point(3, 379);
            label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(394, 14);
            label1.TabIndex = 2;
            label1.Text = "按CTRL+UP和CTRL+DOWN改变战术指令";
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Verdana", 9F);
            label2.ForeColor = System.Drawing.Color.RoyalBlue;
            label2.Location = new System.Drawing.Point(3, 397);
            label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(235, 14);
            label2.TabIndex = 2;
            label2.Text = "按CTRL+DELETE可以清除战术指令";
            // 
            // CHK_ENABLE_GAMBITS
            // 
            this.CHK_ENABLE_GAMBITS.AutoSize = true;
            this.CHK_ENABLE_GAMBITS.Location = new System.Drawing.Point(6, 6);
            this.CHK_ENABLE_GAMBITS.Margin = new System.Windows.Forms.Padding(6, 6, 3, 3);
            this.CHK_ENABLE_GAMBITS.Name = "CHK_ENABLE_GAMBITS";
            this.CHK_ENABLE_GAMBITS.Size = new System.Drawing.Size(124, 18);
            this.CHK_ENABLE_GAMBITS.TabIndex = 0;
            this.CHK_ENABLE_GAMBITS.Text = "打开战术指令";
            this.CHK_ENABLE_GAMBITS.UseVisualStyleBackColor = true;
            this.CHK_ENABLE_GAMBITS.Click += new System.EventHandler(this.CHK_ENABLE_GAMBITS_Click);
            // 
            // DGV_GAMBITS
            // 
            this.DGV_GAMBITS.AllowUserToAddRows = false;
            this.DGV_GAMBITS.AllowUserToDeleteRows = false;
            this.DGV_GAMBITS.AllowUserToResizeRows = false;
            this.DGV_GAMBITS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 4);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_GAMBITS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_GAMBITS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_GAMBITS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_ACTIVATED});
            this.DGV_GAMBITS.Location = new System.Drawing.Point(4, 30);
            this.DGV_GAMBITS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 4);
            this.DGV_GAMBITS.Name = "DGV_GAMBITS";
            this.DGV_GAMBITS.RowHeadersVisible = false;
            this.DGV_GAMBITS.Size = new System.Drawing.Size(477, 345);
            this.DGV_GAMBITS.TabIndex = 1;
            this.DGV_GAMBITS.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_GAMBITS_CellContentClick);
            this.DGV_GAMBITS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV_GAMBITS_KeyDown);
            // 
            // COL_ACTIVATED
            // 
            this.COL_ACTIVATED.HeaderText = "";
            this.COL_ACTIVATED.Name = "COL_ACTIVATED";
            this.COL_ACTIVATED.Width = 24;
            // 
            // GambitsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.DGV_GAMBITS);
            this.Controls.Add(this.CHK_ENABLE_GAMBITS);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "GambitsCtrl";
            this.Size = new System.Drawing.Size(485, 415);
            this.Load += new System.EventHandler(this.GambitsCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_GAMBITS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Generated Stuff
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox CHK_ENABLE_GAMBITS;
        private System.Windows.Forms.DataGridView DGV_GAMBITS;
        private System.Windows.Forms.DataGridViewCheckBoxColumn COL_ACTIVATED;
        #endregion
    }

    /// <summary>
    /// Grid column whose cells are ItemPickerCell; it carries the dialog those cells use and lets
    /// the owning control hear about a new pick through NewItemSelected.
    /// </summary>
    internal class ItemPickerColumn : DataGridViewColumn
    {
        public ItemPickerColumn() : base(new ItemPickerCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }

        public ItemPickerDialog ItemPickerDialog { get; set; }

        public event DataGridViewCellEventHandler NewItemSelected;

        /// <summary>
        /// Forwards to the handlers attached to NewItemSelected; in GambitsCtrl each picker column
        /// gets one in the constructor.
        /// </summary>
        public void RaiseNewItemSelectedEvent(object sender, DataGridViewCellEventArgs e)
        {
            NewItemSelected(sender, e);
        }
    }
}

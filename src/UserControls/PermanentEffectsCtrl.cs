/*
 * Lists a character's permanent status effects from the embedded XML resource as check boxes, one
 * per bit of the character's permanent-effects bytes. When the editor is a MemoryEditor, a second
 * column marks effects frozen in the shared FreezeEffectItems. The freeze check box sets that
 * object's FreezingEnabled flag and the column's visibility, and RefreshData turns freezing off
 * whenever the editor is not a MemoryEditor. The content-click handler writes activation bits to
 * the character and adds or removes frozen entries, and double-click and Space both go through it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using FFXII_IZJS_Editor.Editor;
using System.Collections;

namespace FFXII_IZJS_Editor.UserControls
{
    public partial class PermanentEffectsCtrl : EditorControlBase
    {
        /// <summary>
        /// Columns by ordinal: 0 Index (key and bit position), 1 Activated, 2 Name, 3 Comment, 4
        /// the freeze flag. The flag shows only whether the index is in FreezeEffectItems, not the
        /// value held there.
        /// </summary>
        private DataTable m_dtStatusEffects;

        public PermanentEffectsCtrl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Initializes the permanent status effects custom control.
        /// </summary>
        protected override void Initialize()
        {
            m_dtStatusEffects = new DataTable();
            DataColumn[] keys = { m_dtStatusEffects.Columns.Add("Index", typeof(int)) };
            m_dtStatusEffects.PrimaryKey = keys;
            m_dtStatusEffects.Columns.Add("Activated", typeof(bool));
            m_dtStatusEffects.Columns.Add("Name");
            m_dtStatusEffects.Columns.Add("Comment");
            // Every row starts unfrozen; the freeze check box handler and RefreshData load the
            // real flags from FreezeEffectItems.
            m_dtStatusEffects.Columns.Add("冻结", typeof(bool));

            MemoryStream xmlStream = new MemoryStream(Properties.Resources.XML_StatusEffects);
            XPathDocument xmlDoc = new XPathDocument(xmlStream);
            xmlStream.Close();
            // Each Item here needs Index, Name and Comment attributes. The freeze flag does not
            // come from the XML.
            XPathNodeIterator xmlNodeIt = xmlDoc.CreateNavigator().Select("StatusEffects/Permanent/Item");
            while(xmlNodeIt.MoveNext()) {
                DataRow newRow = m_dtStatusEffects.NewRow();
                newRow[0] = xmlNodeIt.Current.SelectSingleNode("@Index").ValueAsInt;
                newRow[1] = false;
                newRow[2] = xmlNodeIt.Current.SelectSingleNode("@Name").Value;
                newRow[3] = xmlNodeIt.Current.SelectSingleNode("@Comment").Value;
                newRow[4] = false;
                m_dtStatusEffects.Rows.Add(newRow);
            }

            DGV_STATUS_EFFECTS.AutoGenerateColumns = false;
            DGV_STATUS_EFFECTS.DataSource = m_dtStatusEffects.DefaultView;
        }

        /// <summary>
        /// Refreshes the data on the current control.
        /// </summary>
        public override void RefreshData()
        {
            if(this.Editor == null) return;

            // Stays null outside a MemoryEditor; the row loop reads it only while the check box is
            // checked, and that branch forces it unchecked.
            FreezeEffectItems effectsToFreeze = null;
            if(!(this.Editor is MemoryEditor)) {
                // Resets only while the box is still enabled, on the first refresh after leaving a
                // MemoryEditor. The box is unchecked and the handler runs so that FreezingEnabled
                // becomes false and the freeze column is hidden.
                if(CHK_ENABLE_FREEZING.Enabled) {
                    CHK_ENABLE_FREEZING.Checked = false;
                    this.CHK_ENABLE_FREEZING_Click(null, EventArgs.Empty);
                }
                CHK_ENABLE_FREEZING.Enabled = false;
            } else {
                CHK_ENABLE_FREEZING.Enabled = true;
                effectsToFreeze = this.FreezeEffectItems;
                // Brings the check box in line with the stored FreezingEnabled, then runs the
                // handler to update the column's visibility and the row flags.
                if(CHK_ENABLE_FREEZING.Checked != effectsToFreeze.FreezingEnabled) {
                    CHK_ENABLE_FREEZING.Checked = effectsToFreeze.FreezingEnabled;
                    this.CHK_ENABLE_FREEZING_Click(null, EventArgs.Empty);
                }
            }

            Character character = this.Editor.GetCharacter(this.CharacterInfo.ID);
            byte[] effectsBytes = character.GetPermanentStatusEffects();
            BitArray effectsBits = new BitArray(effectsBytes);
            bool newValue;
            foreach(DataRow row in m_dtStatusEffects.Rows) {
                if(CHK_ENABLE_FREEZING.Checked) {
                    // While freezing is on, the flag mirrors whether the index is in
                    // FreezeEffectItems; while it is off, any set flag is cleared.
                    newValue = effectsToFreeze.IsEffectFreezed((int)row[0]);
                    if((bool)row[4] != newValue) row[4] = newValue;
                } else if((bool)row[4]) row[4] = false;
                // Same bit mapping as a BitArray built from bytes: Index 17 reads byte 2, mask
                // 0x02.
                newValue = effectsBits[(int)row[0]];
                if((bool)row[1] != newValue) row[1] = newValue;
            }
        }

        /// <summary>
        /// Handles the control's deactivation event. Required to ensure that any pending edits are committed prior to the control's deactivation.
        /// </summary>
        public override void OnFormDeactivate()
        {
            DGV_STATUS_EFFECTS.EndEdit();
        }

        /// <summary>
        /// Gets or sets the CharacterInfo for this control.
        /// </summary>
        internal CharacterInfo CharacterInfo { get; set; }

        /// <summary>
        /// Gets or sets the FreezeEffectItems for this control.
        /// </summary>
        internal FreezeEffectItems FreezeEffectItems { get; set; }

        private void PermanentEffectsCtrl_Load(object sender, EventArgs e)
        {
            this.COL_COMMENT.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            this.COL_FREEZE.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            // Runs the handler once at load so the freeze column starts hidden, matching the
            // unchecked box. FreezeEffectItems must be assigned before the control loads.
            this.CHK_ENABLE_FREEZING_Click(sender, e);
        }

        private void CHK_ENABLE_FREEZING_Click(object sender, EventArgs e)
        {
            FreezeEffectItems itemsToFreeze = this.FreezeEffectItems;
            // Writes the flag into the shared object, so switching it off stops UpdateEffects
            // without dropping the frozen entries.
            itemsToFreeze.FreezingEnabled = CHK_ENABLE_FREEZING.Checked;
            this.COL_FREEZE.Visible = CHK_ENABLE_FREEZING.Checked;

            bool newValue;
            foreach(DataRow row in m_dtStatusEffects.Rows) {
                if(CHK_ENABLE_FREEZING.Checked) {
                    newValue = itemsToFreeze.IsEffectFreezed((int)row[0]);
                    if((bool)row[4] != newValue) row[4] = newValue;
                } else if((bool)row[4]) row[4] = false;
            }
        }

        private void DGV_STATUS_EFFECTS_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if(this.Editor == null || e.RowIndex < 0) return;
            DGV_STATUS_EFFECTS.EndEdit();
            DataRowView row = (DataRowView)DGV_STATUS_EFFECTS.Rows[e.RowIndex].DataBoundItem;
            // Activation column: writes the bit to the character. If the effect is frozen, it also
            // updates the held value, so the freeze keeps the new state instead of the old one.
            if(e.ColumnIndex == this.COL_ACTIVATED.Index) {
                Character character = this.Editor.GetCharacter(this.CharacterInfo.ID);
                character.SetSinglePermanentStatusEffect((int)row[0], (bool)row[1]);
                if(CHK_ENABLE_FREEZING.Checked && (bool)row[4]) {
                    FreezeEffectItems.Freeze((int)row[0], (bool)row[1]);
                }
            } else if(e.ColumnIndex == this.COL_FREEZE.Index) {
                if((bool)row[4]) {
                    FreezeEffectItems.Freeze((int)row[0], (bool)row[1]);
                } else {
                    FreezeEffectItems.Unfreeze((int)row[0]);
                }
            }
        }

        private void DGV_STATUS_EFFECTS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex < 0) return;

            // Toggles Activated and goes through the column 0 path, so a freeze already held on
            // that row also takes the new value. On the Activated check box its own clicks have
            // already toggled it.
            if(e.ColumnIndex != 0)
                DGV_STATUS_EFFECTS.Rows[e.RowIndex].Cells[0].Value = !(bool)DGV_STATUS_EFFECTS.Rows[e.RowIndex].Cells[0].Value;
            this.DGV_STATUS_EFFECTS_CellContentClick(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
        }

        private void DGV_STATUS_EFFECTS_KeyUp(object sender, KeyEventArgs e)
        {
            // Skips both check box columns, ordinal 0 (Activated) and 3 (freeze), because the grid
            // handles Space there itself.
            if(DGV_STATUS_EFFECTS.CurrentCell == null || DGV_STATUS_EFFECTS.CurrentCell.RowIndex < 0 || DGV_STATUS_EFFECTS.CurrentCell.ColumnIndex == 0 || DGV_STATUS_EFFECTS.CurrentCell.ColumnIndex == 3) return;

            if(e.KeyCode == Keys.Space && !e.Control && !e.Alt && !e.Shift) {
                DGV_STATUS_EFFECTS.Rows[DGV_STATUS_EFFECTS.CurrentCell.RowIndex].Cells[0].Value = !(bool)DGV_STATUS_EFFECTS.Rows[DGV_STATUS_EFFECTS.CurrentCell.RowIndex].Cells[0].Value;
                this.DGV_STATUS_EFFECTS_CellContentClick(sender, new DataGridViewCellEventArgs(0, DGV_STATUS_EFFECTS.CurrentCell.RowIndex));
            }
        }
    }
}

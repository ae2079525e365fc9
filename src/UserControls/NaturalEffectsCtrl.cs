/*
 * Lists a character's natural status effects from the embedded XML resource and keeps a check box
 * per effect in step with one bit of the character's natural-effects bytes. Initialize builds a
 * DataTable from the resource once and binds the grid to its default view. RefreshData copies the
 * character's bits into the table, and a mouse click, a double-click or the Space key all end in
 * the content-click handler, which writes that row's bit back to the character. Every handler
 * reads the table by column ordinal, so the column order set in Initialize must not change.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Xml.XPath;
using FFXII_IZJS_Editor.Editor;

namespace FFXII_IZJS_Editor.UserControls
{
    public partial class NaturalEffectsCtrl : EditorControlBase
    {
        /// <summary>
        /// Columns by ordinal: 0 Index (primary key and bit position), 1 Activated, 2 Name, 3
        /// Comment, 4 IsUnknown.
        /// </summary>
        private DataTable m_dtNaturalEffects;
        /// <summary>
        /// Copy of the grid's default cell style with a crimson foreground, used for the Name cell
        /// of rows flagged as unknown.
        /// </summary>
        private DataGridViewCellStyle m_unknownCellStyle;

        public NaturalEffectsCtrl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it binds the table to the grid that
            // InitializeComponent creates.
            Initialize();
        }

        /// <summary>
        /// Initializes the natural effects custom control.
        /// </summary>
        protected override void Initialize()
        {
            m_dtNaturalEffects = new DataTable();
            // Index is the primary key, so two XML items with the same Index make Rows.Add throw a
            // ConstraintException.
            DataColumn[] keys = { m_dtNaturalEffects.Columns.Add("Index", typeof(int)) };
            m_dtNaturalEffects.PrimaryKey = keys;
            m_dtNaturalEffects.Columns.Add("Activated", typeof(bool));
            m_dtNaturalEffects.Columns.Add("Name");
            m_dtNaturalEffects.Columns.Add("Comment");
            m_dtNaturalEffects.Columns.Add("IsUnknown", typeof(bool));

            // The XPathDocument holds every node once it is built, so the stream can be closed
            // before the query runs.
            MemoryStream xmlStream = new MemoryStream(Properties.Resources.XML_StatusEffects);
            XPathDocument xmlDoc = new XPathDocument(xmlStream);
            xmlStream.Close();
            // Each Item must carry Index, Name, Comment and IsUnknown attributes, because
            // SelectSingleNode returns null for a missing one.
            XPathNodeIterator xmlNodeIt = xmlDoc.CreateNavigator().Select("StatusEffects/Natural/Item");
            while(xmlNodeIt.MoveNext()) {
                DataRow newRow = m_dtNaturalEffects.NewRow();
                newRow[0] = xmlNodeIt.Current.SelectSingleNode("@Index").ValueAsInt;
                newRow[1] = false;
                newRow[2] = xmlNodeIt.Current.SelectSingleNode("@Name").Value;
                newRow[3] = xmlNodeIt.Current.SelectSingleNode("@Comment").Value;
                // bool.Parse accepts only "true" or "false", in any letter case, and throws
                // FormatException for any other text.
                newRow[4] = bool.Parse(xmlNodeIt.Current.SelectSingleNode("@IsUnknown").Value);
                m_dtNaturalEffects.Rows.Add(newRow);
            }

            // Only the designer columns are shown, matched to the table by DataPropertyName, so
            // Index and IsUnknown stay hidden.
            DGV_NATURAL_EFFECTS.AutoGenerateColumns = false;
            // Binding to the DefaultView makes each grid row's DataBoundItem a DataRowView, which
            // the handlers below cast to.
            DGV_NATURAL_EFFECTS.DataSource = m_dtNaturalEffects.DefaultView;

            m_unknownCellStyle = new DataGridViewCellStyle(DGV_NATURAL_EFFECTS.DefaultCellStyle);
            m_unknownCellStyle.ForeColor = Color.Crimson;
        }

        /// <summary>
        /// Refreshes the data on the current control.
        /// </summary>
        public override void RefreshData()
        {
            if(this.Editor == null) return;

            Character character = this.Editor.GetCharacter(this.CharacterInfo.ID);
            byte[] effectsBytes = character.GetNaturalEffects();
            // BitArray maps bit k of byte n to position n*8+k, least significant bit first: Index
            // 10 reads byte 1, mask 0x04. Every Index must be below the byte count times 8.
            BitArray effectsBits = new BitArray(effectsBytes);
            foreach(DataRowView row in (DataView)DGV_NATURAL_EFFECTS.DataSource) {
                bool newVal = effectsBits[(int)row[0]];
                // Assigns only when the value differs, so unchanged rows raise no change events.
                if((bool)row[1] != newVal) row[1] = newVal;
            }
        }

        /// <summary>
        /// Handles the control's deactivation event. Required to ensure that any pending edits are committed prior to the control's deactivation.
        /// </summary>
        public override void OnFormDeactivate()
        {
            // Pushes a check box edit that is still pending into the table before the control
            // loses focus.
            DGV_NATURAL_EFFECTS.EndEdit();
        }

        /// <summary>
        /// Gets or sets the CharacterInfo for this control.
        /// </summary>
        internal CharacterInfo CharacterInfo { get; set; }

        private void NaturalEffectsCtrl_Load(object sender, EventArgs e)
        {
            // Comment fills the width at design time; after load it stops filling and keeps the
            // width it has.
            this.COL_COMMENT.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
        }

        private void DGV_NATURAL_EFFECTS_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if(e.RowIndex < 0) return;

            DataGridViewRow row = DGV_NATURAL_EFFECTS.Rows[e.RowIndex];
            bool isUnknown = (bool)((DataRowView)row.DataBoundItem)[4];
            // The style is set but never reset, which holds because IsUnknown is written only in
            // Initialize.
            if(isUnknown) row.Cells[this.COL_NAME.Index].Style = m_unknownCellStyle;
        }

        private void DGV_NATURAL_EFFECTS_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Fires for content clicks in any column and always writes the row's current Activated
            // value, so a click on the Name text rewrites the same bit.
            if(this.Editor == null || e.RowIndex < 0) return;
            // A clicked check box keeps its new state pending until the edit ends; without this,
            // row[1] would still hold the value from before the click.
            DGV_NATURAL_EFFECTS.EndEdit();
            Character character = this.Editor.GetCharacter(this.CharacterInfo.ID);
            DataRowView row = (DataRowView)DGV_NATURAL_EFFECTS.Rows[e.RowIndex].DataBoundItem;
            // Writes only this row's bit to the character.
            character.SetSingleNaturalEffect((int)row[0], (bool)row[1]);
        }

        private void DGV_NATURAL_EFFECTS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex < 0) return;

            // Toggles the Activated cell of the double-clicked row, then runs the click handler
            // with column 0 so that the new value reaches the character. On that check box its
            // own clicks have already toggled it.
            if(e.ColumnIndex != 0)
                DGV_NATURAL_EFFECTS.Rows[e.RowIndex].Cells[0].Value = !(bool)DGV_NATURAL_EFFECTS.Rows[e.RowIndex].Cells[0].Value;
            this.DGV_NATURAL_EFFECTS_CellContentClick(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
        }

        private void DGV_NATURAL_EFFECTS_KeyUp(object sender, KeyEventArgs e)
        {
            // Skips the check box column, since the grid's check box cell handles Space there
            // itself.
            if(DGV_NATURAL_EFFECTS.CurrentCell == null || DGV_NATURAL_EFFECTS.CurrentCell.RowIndex < 0 || DGV_NATURAL_EFFECTS.CurrentCell.ColumnIndex == 0) return;

            // Only a bare Space toggles; any Ctrl, Alt or Shift modifier leaves the row alone.
            if(e.KeyCode == Keys.Space && !e.Control && !e.Alt && !e.Shift) {
                DGV_NATURAL_EFFECTS.Rows[DGV_NATURAL_EFFECTS.CurrentCell.RowIndex].Cells[0].Value = !(bool)DGV_NATURAL_EFFECTS.Rows[DGV_NATURAL_EFFECTS.CurrentCell.RowIndex].Cells[0].Value;
                this.DGV_NATURAL_EFFECTS_CellContentClick(sender, new DataGridViewCellEventArgs(0, DGV_NATURAL_EFFECTS.CurrentCell.RowIndex));
            }
        }
    }
}

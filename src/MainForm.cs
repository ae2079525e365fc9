/*
 * The main window. The navigation tree on the left holds a node per editor panel, each character's
 * four panels grouped under the character; the panel of the selected node fills the right side,
 * one at a time, and BackgroundCtrl shows while nothing is open and on nodes that are not editors.
 * m_editor is the editor every panel reads: a SaveFileEditor for an opened save, or a MemoryEditor
 * on a running game whose gil address was confirmed in GilAddressCtrl. While it is a MemoryEditor,
 * a timer refreshes the shown panel and applies the frozen status effects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.Properties;
using FFXII_IZJS_Editor.UserControls;

namespace FFXII_IZJS_Editor
{
    public partial class MainForm : Form
    {
        #region Fields
        /// <summary>
        /// The editor every panel reads through EditorControlBase.Editor; null while nothing is
        /// open.
        /// </summary>
        internal EditorBase m_editor;

        private StatusEffectsFreezer m_statusEffectsFreezer = new StatusEffectsFreezer();

        /// <summary>
        /// The panel shown now: an editor panel, BackgroundCtrl or GilAddressCtrl.
        /// </summary>
        private UserControl m_currentCtrl;
        #endregion

        #region Constructor
        public MainForm()
        {
            InitializeComponent();
            InitializeNavigation();

            MNU_GOTO_NEXT_EDITOR.Checked = Config.GotoNextEditor;
            MNU_EXPAND_NODES_ON_CLICK.Checked = Config.ExpandNodesOnClick;
            SetEditor(null);
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Each editor node keeps its panel in Tag and, for the item, equipment and activatable
        /// panels, the ItemType or DataType name in Name; a character node keeps its CharacterInfo.
        /// </summary>
        private void InitializeNavigation()
        {
            TreeNodeCollection nodes = TV_NAVIGATION.Nodes;
            AddEditorNode(nodes, "常规", "", CTRL_GENERAL);
            AddEditorNode(nodes, "物品", ItemType.Item.ToString(), CTRL_CONSUMABLE_ITEMS);
            AddEditorNode(nodes, "战利品", ItemType.Loot.ToString(), CTRL_CONSUMABLE_ITEMS);
            AddEditorNode(nodes, "武器", ItemType.武器.ToString(), CTRL_EQUIPMENT);
            AddEditorNode(nodes, "防具", ItemType.防.ToString(), CTRL_EQUIPMENT);
            AddEditorNode(nodes, "饰品", ItemType.Accessory.ToString(), CTRL_EQUIPMENT);
            AddEditorNode(nodes, "弹矢", ItemType.弹矢.ToString(), CTRL_EQUIPMENT);
            AddEditorNode(nodes, "魔法", ActivatableItemsCtrl.DataSourceType.魔法.ToString(), CTRL_ACTIVATABLE_ITEMS);
            AddEditorNode(nodes, "技能", ActivatableItemsCtrl.DataSourceType.技能.ToString(), CTRL_ACTIVATABLE_ITEMS);
            AddEditorNode(nodes, "地图", ActivatableItemsCtrl.DataSourceType.图.ToString(), CTRL_ACTIVATABLE_ITEMS);
            AddEditorNode(nodes, "关键道具", ActivatableItemsCtrl.DataSourceType.KeyItems.ToString(), CTRL_ACTIVATABLE_ITEMS);
            AddEditorNode(nodes, "怪物图鉴", "", CTRL_BESTIARY);
            AddEditorNode(nodes, "空贼之窝", "", CTRL_SKY_PIRATES_DEN);
            AddEditorNode(nodes, "交易市场", "", CTRL_BAZAAR_GOODS);

            foreach (CharacterInfo charInfo in CharacterInfo.CharacterInfoList)
            {
                TreeNode charNode = nodes.Add(charInfo.Name);
                charNode.Tag = charInfo;
                AddEditorNode(charNode.Nodes, "战术指令", "", CTRL_GAMBITS);
                AddEditorNode(charNode.Nodes, "永久状态", "", CTRL_PERMANENT_EFFECTS);
                AddEditorNode(charNode.Nodes, "自然状态", "", CTRL_NATURAL_EFFECTS);
                AddEditorNode(charNode.Nodes, "临时状态", "", CTRL_TEMPORARY_EFFECTS);
            }
        }

        private static void AddEditorNode(TreeNodeCollection nodes, string text, string name, EditorControlBase editorCtrl)
        {
            nodes.Add(name, text).Tag = editorCtrl;
        }

        /// <summary>
        /// Selects the first editor node after the selected one, in the order the tree shows them.
        /// </summary>
        private void SelectNextEditor()
        {
            if (m_editor == null) return;

            TreeNode node = TV_NAVIGATION.SelectedNode;
            do
            {
                if (node == null)
                    node = TV_NAVIGATION.Nodes[0];
                else if (node.Nodes.Count > 0)
                    node = node.Nodes[0];
                else
                {
                    while (node != null && node.NextNode == null)
                        node = node.Parent;
                    // Past the last node there is no next editor, and the selection stays.
                    if (node == null) return;
                    node = node.NextNode;
                }
            } while (!(node.Tag is EditorControlBase));

            TV_NAVIGATION.SelectedNode = node;
        }

        private void ShowEditor(TreeNode node)
        {
            EditorControlBase editorCtrl = node.Tag as EditorControlBase;
            if (editorCtrl == null)
            {
                if (Config.GotoNextEditor)
                    SelectNextEditor();
                else
                    ShowControl(CTRL_BACKGROUND);
                return;
            }

            DeactivateCurrentEditor();

            CharacterInfo charInfo = node.Parent == null ? null : (CharacterInfo)node.Parent.Tag;
            if (editorCtrl is ConsumableItemsCtrl)
            {
                CTRL_CONSUMABLE_ITEMS.ItemType = (ItemType)Enum.Parse(typeof(ItemType), node.Name);
                CTRL_CONSUMABLE_ITEMS.UpdateControls();
            }
            else if (editorCtrl is EquipmentCtrl)
            {
                CTRL_EQUIPMENT.ItemType = (ItemType)Enum.Parse(typeof(ItemType), node.Name);
                CTRL_EQUIPMENT.UpdateControls();
            }
            else if (editorCtrl is ActivatableItemsCtrl)
            {
                CTRL_ACTIVATABLE_ITEMS.DataType = (ActivatableItemsCtrl.DataSourceType)Enum.Parse(typeof(ActivatableItemsCtrl.DataSourceType), node.Name);
                CTRL_ACTIVATABLE_ITEMS.UpdateControls();
            }
            else if (editorCtrl is GambitsCtrl)
                CTRL_GAMBITS.CharacterInfo = charInfo;
            else if (editorCtrl is PermanentEffectsCtrl)
            {
                // The freeze items must be set before the panel first loads.
                CTRL_PERMANENT_EFFECTS.CharacterInfo = charInfo;
                CTRL_PERMANENT_EFFECTS.FreezeEffectItems = m_statusEffectsFreezer[(int)charInfo.ID];
            }
            else if (editorCtrl is NaturalEffectsCtrl)
                CTRL_NATURAL_EFFECTS.CharacterInfo = charInfo;
            else if (editorCtrl is TemporaryEffectsCtrl)
                CTRL_TEMPORARY_EFFECTS.CharacterInfo = charInfo;

            editorCtrl.RefreshData();
            ShowControl(editorCtrl);
        }

        private void ShowControl(UserControl ctrl)
        {
            if (m_currentCtrl == ctrl) return;

            ctrl.Visible = true;
            if (m_currentCtrl != null)
                m_currentCtrl.Visible = false;
            m_currentCtrl = ctrl;
        }

        private void DeactivateCurrentEditor()
        {
            EditorControlBase editorCtrl = m_currentCtrl as EditorControlBase;
            if (editorCtrl != null)
                editorCtrl.OnFormDeactivate();
        }
        #endregion

        #region Editor
        private void SetEditor(EditorBase editor)
        {
            m_editor = editor;
            TMR_REFRESH.Enabled = editor is MemoryEditor;
            TV_NAVIGATION.Visible = editor != null;
            TV_NAVIGATION.SelectedNode = null;
            MNU_SAVE.Enabled = MNU_SAVE_AS.Enabled = editor is SaveFileEditor;
            MNU_CLOSE.Enabled = editor != null;
            ShowControl(CTRL_BACKGROUND);
            // Under Mono a hidden panel keeps the focus, and its focused box would keep its text
            // through the next RefreshData and write it into the new editor on Leave.
            ActiveControl = CTRL_BACKGROUND;
        }

        /// <summary>
        /// Asks whether to save a changed save file, then closes the editor; false when the user
        /// cancels.
        /// </summary>
        private bool CloseEditor()
        {
            DeactivateCurrentEditor();
            SaveFileEditor saveFileEditor = m_editor as SaveFileEditor;
            if (saveFileEditor != null && saveFileEditor.HasChanges)
            {
                switch (MessageBox.Show("存档 \"" + saveFileEditor.FileName + "\" 已修改, 是否保存?",
                                        Resources.STR_DEFAULT_CAPTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        saveFileEditor.Save(saveFileEditor.FileName);
                        break;
                    case DialogResult.Cancel:
                        return false;
                }
            }
            SetEditor(null);
            return true;
        }

        internal void OpenSaveFile(string filename)
        {
            if (!CloseEditor()) return;

            try
            {
                SetEditor(new SaveFileEditor(filename));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void SaveFile(string filename)
        {
            DeactivateCurrentEditor();
            ((SaveFileEditor)m_editor).Save(filename);
        }

        /// <summary>
        /// Lists the running processes, the one last opened chosen first, and shows GilAddressCtrl
        /// for the process picked.
        /// </summary>
        private void OpenProcess()
        {
            Process[] processes = Process.GetProcesses();
            List<ItemInfoNode> processNodes = new List<ItemInfoNode>();
            ItemInfoNode lastOpenedNode = null;
            foreach (Process process in processes)
            {
                string processName;
                try
                {
                    processName = process.ProcessName;
                }
                catch (InvalidOperationException)
                {
                    // The process ended after the list was taken.
                    continue;
                }
                ItemInfoNode node = new ItemInfoNode(process.Id, processName + " (" + process.Id + ")");
                processNodes.Add(node);
                if (lastOpenedNode == null && processName == Config.LastOpenedProcess)
                    lastOpenedNode = node;
            }
            processNodes.Sort((node1, node2) => string.Compare(node1.Name, node2.Name, StringComparison.CurrentCultureIgnoreCase));

            using (ItemPickerDialog dialog = new ItemPickerDialog(processNodes, "选择进程"))
            {
                dialog.SelectedNode = lastOpenedNode;
                if (dialog.ShowDialog(this) == DialogResult.OK && dialog.SelectedNode != null)
                    SelectProcess(Array.Find(processes, process => process.Id == dialog.SelectedNode.ID));
            }
        }

        internal void SelectProcess(Process process)
        {
            CTRL_GIL_ADDRESS.SelectedProcessMemory = new ProcessMemory(process);
            // Setting the address also reads the check values from the process.
            CTRL_GIL_ADDRESS.GilAddress = Config.GilAddress;
            ShowControl(CTRL_GIL_ADDRESS);
        }
        #endregion

        #region Event Handlers
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CloseEditor())
                e.Cancel = true;
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            DeactivateCurrentEditor();
        }

        private void TV_NAVIGATION_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowEditor(e.Node);
        }

        private void TV_NAVIGATION_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click on the plus/minus sign is left to the tree, which toggles the node itself.
            if (Config.ExpandNodesOnClick && e.Node.Nodes.Count > 0 &&
                TV_NAVIGATION.HitTest(e.Location).Location != TreeViewHitTestLocations.PlusMinus)
                e.Node.Expand();
        }

        private void LNK_GOTO_NEXT_EDITOR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectNextEditor();
        }

        private void MNU_OPEN_Click(object sender, EventArgs e)
        {
            if (DLG_OPEN.ShowDialog(this) == DialogResult.OK)
                OpenSaveFile(DLG_OPEN.FileName);
        }

        private void MNU_OPEN_PROCESS_Click(object sender, EventArgs e)
        {
            if (CloseEditor())
                OpenProcess();
        }

        private void MNU_SAVE_Click(object sender, EventArgs e)
        {
            SaveFile(((SaveFileEditor)m_editor).FileName);
        }

        private void MNU_SAVE_AS_Click(object sender, EventArgs e)
        {
            DLG_SAVE.FileName = ((SaveFileEditor)m_editor).FileName;
            if (DLG_SAVE.ShowDialog(this) == DialogResult.OK)
                SaveFile(DLG_SAVE.FileName);
        }

        private void MNU_CLOSE_Click(object sender, EventArgs e)
        {
            CloseEditor();
        }

        private void MNU_EXIT_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MNU_GOTO_NEXT_EDITOR_Click(object sender, EventArgs e)
        {
            Config.GotoNextEditor = MNU_GOTO_NEXT_EDITOR.Checked;
            Config.Save();
        }

        private void MNU_EXPAND_NODES_ON_CLICK_Click(object sender, EventArgs e)
        {
            Config.ExpandNodesOnClick = MNU_EXPAND_NODES_ON_CLICK.Checked;
            Config.Save();
        }

        private void MNU_ABOUT_Click(object sender, EventArgs e)
        {
            using (AboutBox aboutBox = new AboutBox())
                aboutBox.ShowDialog(this);
        }

        private void CTRL_GIL_ADDRESS_BTN_OK_Click(object sender, EventArgs e)
        {
            ProcessMemory processMemory = CTRL_GIL_ADDRESS.SelectedProcessMemory;
            int gilAddress = CTRL_GIL_ADDRESS.GilAddress;
            if (!GilAddressSearcher.ValidateGilAddress(processMemory, gilAddress) ||
                !GilAddressSearcher.ValidateCharacterArray(processMemory, gilAddress))
            {
                MessageBox.Show("金钱地址 0x" + gilAddress.ToString("X8") + " 无效. 请查找或输入正确的地址.",
                                Resources.STR_DEFAULT_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Config.GilAddress = gilAddress;
            Config.LastOpenedProcess = processMemory.ProcessName;
            Config.Save();
            SetEditor(new MemoryEditor(processMemory, gilAddress));
        }

        private void CTRL_GIL_ADDRESS_BTN_CANCEL_Click(object sender, EventArgs e)
        {
            ShowControl(CTRL_BACKGROUND);
        }

        private void CTRL_GIL_ADDRESS_BTN_OPEN_PROCESS_Click(object sender, EventArgs e)
        {
            OpenProcess();
        }

        private void TMR_REFRESH_Tick(object sender, EventArgs e)
        {
            MemoryEditor memoryEditor = m_editor as MemoryEditor;
            if (memoryEditor == null) return;

            // The frozen effects are written first, so the panel shows them as held.
            m_statusEffectsFreezer.UpdateStatusEffects(memoryEditor);
            EditorControlBase editorCtrl = m_currentCtrl as EditorControlBase;
            if (editorCtrl != null)
                editorCtrl.RefreshData();
        }
        #endregion
    }
}

/*
 * The main window: its start, its navigation options kept in the settings file, and the about
 * box.
 */
using System.Linq;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.UserControls;
using Xunit;
using static FFXII_IZJS_Editor.Tests.TestSupport;

namespace FFXII_IZJS_Editor.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartShowsTheBackgroundAndTheTreeOnceASaveIsOpen()
        {
            // A new form has no editor, so SetEditor(null) hides the tree and shows the background
            // panel.
            using (MainForm form = NewMainForm())
            {
                TreeView tree = Get<TreeView>(form, "TV_NAVIGATION");
                Assert.False(tree.Visible);
                Assert.True(Get<BackgroundCtrl>(form, "CTRL_BACKGROUND").Visible);
                // InitializeNavigation adds 14 top-level panel nodes and one node per character.
                Assert.Equal(14 + CharacterInfo.CharacterInfoList.Count, tree.Nodes.Count);
                Assert.Equal(new[] { "战术指令", "永久状态", "自然状态", "临时状态" },
                             FindNode(form, "梵").Nodes.Cast<TreeNode>().Select(node => node.Text));

                // Opening a save installs a SaveFileEditor, and the tree becomes visible.
                form.OpenSaveFile(CopyOfData("sample.sav"));
                Assert.True(tree.Visible);
                Assert.IsType<GeneralCtrl>(Select(form, "常规"));
            }
        }

        [Fact]
        public void ABoxThatHeldTheFocusShowsAndSavesTheNextSavesOwnValue()
        {
            string second = CopyOfData("sample.sav");
            // The second save is given its own gil of 2222, so a stale value left in the box would
            // show up.
            SaveFileEditor editor = new SaveFileEditor(second);
            editor.Miscellaneous.Gil = 2222;
            editor.Save(second);
            using (MainForm form = OpenMainForm(CopyOfData("sample.sav")))
            {
                TextBox gil = Get<TextBox>(Select(form, "常规"), "EDT_GIL");
                // SetEditor moves the focus off the hidden box. Otherwise the box's Leave could
                // write the first save's text into the second editor.
                gil.Focus();
                form.OpenSaveFile(second);
                Select(form, "常规");
                Assert.Equal("2222", gil.Text);
                form.SaveFile(second);
                Assert.Equal(2222, new SaveFileEditor(second).Miscellaneous.Gil);
            }
        }

        [Fact]
        public void OptionsAreKeptInTheSettingsFileAcrossARestart()
        {
            bool gotoNextEditor = Config.GotoNextEditor, expandNodesOnClick = Config.ExpandNodesOnClick;
            using (MainForm form = NewMainForm())
            {
                // Each click flips the checked state, and the menu handlers store it in Config and
                // save the file.
                Get<ToolStripMenuItem>(form, "MNU_GOTO_NEXT_EDITOR").PerformClick();
                Get<ToolStripMenuItem>(form, "MNU_EXPAND_NODES_ON_CLICK").PerformClick();
            }
            // The settings are reloaded from the file, and the new form's constructor copies them
            // into the menu checks.
            ReloadConfig();
            using (MainForm form = NewMainForm())
            {
                Assert.Equal(!gotoNextEditor, Get<ToolStripMenuItem>(form, "MNU_GOTO_NEXT_EDITOR").Checked);
                Assert.Equal(!expandNodesOnClick, Get<ToolStripMenuItem>(form, "MNU_EXPAND_NODES_ON_CLICK").Checked);
            }
        }

        [Fact]
        public void NodesThatAreNoEditorsGoOnToTheNextEditorWhenTheOptionIsOn()
        {
            using (MainForm form = OpenMainForm(CopyOfData("sample.sav")))
            {
                TreeView tree = Get<TreeView>(form, "TV_NAVIGATION");
                Config.GotoNextEditor = true;
                // A character node holds CharacterInfo, not a panel. With the option on,
                // SelectNextEditor descends to the character's first child.
                Assert.IsType<GambitsCtrl>(Select(form, "梵"));
                Assert.Same(FindNode(form, "战术指令", "梵"), tree.SelectedNode);

                Config.GotoNextEditor = false;
                // With the option off, a non-editor node shows the background panel, and the link
                // still moves on to the next editor.
                Assert.IsType<BackgroundCtrl>(Select(form, "巴尔弗雷亚"));
                Call(form, "LNK_GOTO_NEXT_EDITOR_LinkClicked", null, null);
                Assert.Same(FindNode(form, "战术指令", "巴尔弗雷亚"), tree.SelectedNode);

                // From a character's last panel the next editor is the next character's first.
                Select(form, "临时状态", "巴尔弗雷亚");
                // The last child has no next sibling, so the walk climbs to the character and
                // moves to the next character's first child.
                Call(form, "LNK_GOTO_NEXT_EDITOR_LinkClicked", null, null);
                Assert.Same(FindNode(form, "战术指令", "芙兰"), tree.SelectedNode);
            }
        }

        [Fact]
        public void AClickExpandsANodeOnlyWhenTheOptionIsOn()
        {
            using (MainForm form = OpenMainForm(CopyOfData("sample.sav")))
            {
                TreeView tree = Get<TreeView>(form, "TV_NAVIGATION");
                foreach (bool expandNodesOnClick in new[] { false, true })
                {
                    Config.ExpandNodesOnClick = expandNodesOnClick;
                    // A different character is used in each pass, so each node starts collapsed.
                    TreeNode node = FindNode(form, expandNodesOnClick ? "巴修" : "阿西娅");
                    Call(form, "TV_NAVIGATION_NodeMouseClick", tree,
                         new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X + 4, node.Bounds.Y + 4));
                    Assert.Equal(expandNodesOnClick, node.IsExpanded);
                }
            }
        }

        [Fact]
        public void AboutOpensAndCloses()
        {
            using (MainForm form = NewMainForm())
            {
                Form shown = null;
                AnswerDialogs(1, dialog => { shown = dialog; Click(dialog, "BTN_OK_Click"); });
                Click(form, "MNU_ABOUT_Click");
                Assert.IsType<AboutBox>(shown);
                Assert.Equal(DialogResult.OK, shown.DialogResult);
                // The using block around ShowDialog disposes the box once it closes.
                Assert.True(shown.IsDisposed);
            }
        }
    }
}

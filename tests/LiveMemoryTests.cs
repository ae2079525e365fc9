/*
 * Editing a running game: the main window attaches to the emulator stand-in, finds and checks the
 * gil address, and then edits and refreshes the stand-in's memory and holds frozen status effects
 * there.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.UserControls;
using Xunit;
using static FFXII_IZJS_Editor.Tests.TestSupport;

namespace FFXII_IZJS_Editor.Tests
{
    public class LiveMemoryTests
    {
        /// <summary>
        /// Only the gil address and this offset are used to reach a character's data: the permanent
        /// effects byte sits at GilAddress + OFFSET_VAAN + 0x90.
        /// </summary>
        private const int OFFSET_VAAN = 8708;

        /// <summary>
        /// SelectProcess loads the saved Config.GilAddress into the address panel, and the panel's
        /// default button replaces it. The form's OK handler then checks the address and the
        /// character array before it installs a MemoryEditor and enables the refresh timer.
        /// </summary>
        private static void AttachAndConfirm(MainForm form, Emulator emulator)
        {
            form.SelectProcess(emulator.Process);
            GilAddressCtrl gilAddressCtrl = Get<GilAddressCtrl>(form, "CTRL_GIL_ADDRESS");
            Click(gilAddressCtrl, "BTN_DEFAULT_Click");
            Click(form, "CTRL_GIL_ADDRESS_BTN_OK_Click");
        }

        [Fact]
        public void AttachFindsTheGilAddressAndOkRefusesAWrongOne()
        {
            using (Emulator emulator = new Emulator(CopyOfData("sample.sav")))
            using (MainForm form = NewMainForm())
            {
                // The process list comes with a process of the name last opened chosen; another
                // emulator may run beside this one, so the one started here is then picked.
                Config.LastOpenedProcess = emulator.Process.ProcessName;
                // chosen records the node the picker preselected. OpenProcess names each node
                // "name (id)", so the prefix check at the assert shows the last opened process
                // name was matched.
                string chosen = null;
                AnswerDialogs(1, dialog =>
                {
                    ItemPickerDialog picker = (ItemPickerDialog)dialog;
                    chosen = picker.SelectedNode.Name;
                    // Several processes can share the name, so the test picks its own emulator by
                    // process ID rather than keeping the preselected node.
                    picker.SelectedNode = Get<ListBox>(picker, "LBOX_ITEMS").Items.Cast<ItemInfoNode>().First(node => node.ID == emulator.Process.Id);
                    dialog.DialogResult = DialogResult.OK;
                });
                Click(form, "MNU_OPEN_PROCESS_Click");
                Assert.StartsWith(emulator.Process.ProcessName + " (", chosen);
                GilAddressCtrl gilAddressCtrl = Get<GilAddressCtrl>(form, "CTRL_GIL_ADDRESS");
                Assert.True(gilAddressCtrl.Visible);

                // An address four bytes off fails validation. The OK handler shows the error box,
                // which is answered here, and returns before SetEditor, so no editor is installed.
                gilAddressCtrl.GilAddress = Emulator.GilAddress + 4;
                AnswerDialog(DialogResult.OK);
                Click(form, "CTRL_GIL_ADDRESS_BTN_OK_Click");
                Assert.Null(form.m_editor);

                // Find shows two messages: that it searches, and what it found.
                AnswerDialogs(2, box => box.DialogResult = DialogResult.OK);
                // Find should put the address back to Emulator.GilAddress. The panel's three boxes
                // then show the values read from the emulator at that address.
                Click(gilAddressCtrl, "BTN_FIND_Click");
                Assert.Equal(Emulator.GilAddress, gilAddressCtrl.GilAddress);
                Assert.Equal(new[] { "12345", "6789", "500" },
                             new[] { "EDT_GIL", "EDT_STEPS", "EDT_CLAN_POINTS" }.Select(name => Get<TextBox>(gilAddressCtrl, name).Text));

                // Only a confirmed address is stored in Config, together with the process name
                // that OpenProcess preselects next time.
                Click(form, "CTRL_GIL_ADDRESS_BTN_OK_Click");
                Assert.IsType<MemoryEditor>(form.m_editor);
                Assert.True(Get<TreeView>(form, "TV_NAVIGATION").Visible);
                Assert.Equal(Emulator.GilAddress, Config.GilAddress);
                Assert.Equal(emulator.Process.ProcessName, Config.LastOpenedProcess);
            }
        }

        [Fact]
        public void PanelsEditTheGameAndTheTimerRefreshesThem()
        {
            using (Emulator emulator = new Emulator(CopyOfData("sample.sav")))
            using (MainForm form = NewMainForm())
            {
                AttachAndConfirm(form, emulator);
                GeneralCtrl general = (GeneralCtrl)Select(form, "常规");
                TextBox gil = Get<TextBox>(general, "EDT_GIL");
                // Leave writes the box's text straight into the emulator's memory through the
                // MemoryEditor.
                gil.Text = "4242";
                Click(general, "EDT_GIL_Leave");
                Assert.Equal(4242, emulator.ReadInt32(Emulator.GilAddress));

                // When the game changes the value itself, a timer tick runs RefreshData on the
                // shown panel and brings the new value in.
                emulator.Write(Emulator.GilAddress, BitConverter.GetBytes(777));
                Click(form, "TMR_REFRESH_Tick");
                Assert.Equal("777", gil.Text);
            }
        }

        [Fact]
        public void FrozenPermanentEffectsAreHeldInTheGame()
        {
            using (Emulator emulator = new Emulator(CopyOfData("sample.sav")))
            using (MainForm form = NewMainForm())
            {
                AttachAndConfirm(form, emulator);
                // The panel node sits under the character node. ShowEditor sets CharacterInfo and
                // hands over the freezer's item list for that character's ID.
                PermanentEffectsCtrl permanent = (PermanentEffectsCtrl)Select(form, "永久状态", "梵");
                CheckBox freezing = Get<CheckBox>(permanent, "CHK_ENABLE_FREEZING");
                Assert.True(freezing.Enabled);
                freezing.Checked = true;
                Click(permanent, "CHK_ENABLE_FREEZING_Click");
                DataGridView grid = Get<DataGridView>(permanent, "DGV_STATUS_EFFECTS");
                DataGridViewRow poison = Row(grid, 2);
                // A click on the freeze cell marks the row at index 2 as held.
                ClickCell(grid, Get<DataGridViewColumn>(permanent, "COL_FREEZE").Index, poison.Index);

                int effects = Emulator.GilAddress + OFFSET_VAAN + 0x90;
                emulator.Write(effects, new byte[] { 0x01 });
                // The tick writes the frozen effects before it refreshes the panel. The game's
                // 0x01 stays and 0x04 is added, giving 0x05, and the grid shows the effect as set.
                Click(form, "TMR_REFRESH_Tick");
                Assert.Equal(0x05, emulator.Read(effects, 1)[0]);
                Assert.True((bool)poison.Cells[0].Value);

                // With freezing off the game's value stays.
                freezing.Checked = false;
                // With freezing switched off, a value the game writes survives a tick untouched.
                Click(permanent, "CHK_ENABLE_FREEZING_Click");
                emulator.Write(effects, new byte[] { 0x00 });
                Click(form, "TMR_REFRESH_Tick");
                Assert.Equal(0x00, emulator.Read(effects, 1)[0]);
            }
        }
    }
}

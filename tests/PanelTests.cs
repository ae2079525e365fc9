/*
 * Each editor panel, reached through the main window's tree with a save open, edits the right
 * bytes of that save. Edits go through the panels' own handlers, and are checked after the save is
 * written and opened again.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;
using FFXII_IZJS_Editor.UserControls;
using Xunit;
using static FFXII_IZJS_Editor.Tests.TestSupport;

namespace FFXII_IZJS_Editor.Tests
{
    public class PanelTests
    {
        /// <summary>
        /// xUnit builds a new PanelTests for each test, so this field is set afresh from CopyOfData
        /// for every test.
        /// </summary>
        private readonly string m_path = CopyOfData("sample.sav");

        /// <summary>
        /// Writes through the form's own save path, then reads the file into a new SaveFileEditor,
        /// so asserts on the result see only the bytes that reached the file, not the form's
        /// in-memory editor.
        /// </summary>
        private SaveFileEditor SaveAndReopen(MainForm form)
        {
            form.SaveFile(m_path);
            return new SaveFileEditor(m_path);
        }

        private static void DoubleClickRow(UserControl ctrl, string handler, DataGridViewRow row)
        {
            // The grid itself is passed as sender and column 1 is always used, so a handler that
            // reads only the row index sees a double-click on that row.
            Call(ctrl, handler, row.DataGridView, new DataGridViewCellEventArgs(1, row.Index));
        }

        #region General

        [Fact]
        public void GeneralEditsGilClanPointsPlayTimeWeakModeAndEspers()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                GeneralCtrl general = (GeneralCtrl)Select(form, "常规");
                TextBox gil = Get<TextBox>(general, "EDT_GIL");
                Assert.Equal("12345", gil.Text);
                Assert.Equal(new[] { "1", "02", "03" },
                             new[] { "EDT_TIME_HOURS", "EDT_TIME_MINS", "EDT_TIME_SECS" }.Select(name => Get<TextBox>(general, name).Text));

                // A gil of 123456789 is expected to be cut to 99999999 once the leave handler
                // runs, and that bounded value is what the reopened save holds.
                gil.Text = "123456789";
                Click(general, "EDT_GIL_Leave");
                Assert.Equal("99999999", gil.Text);
                Get<TextBox>(general, "EDT_CLAN_POINTS").Text = "42";
                Click(general, "EDT_CLAN_POINTS_Leave");
                Get<TextBox>(general, "EDT_TIME_HOURS").Text = "10";
                // Minutes are bounded as soon as the text is set, with no leave handler called: 75
                // shows as 59, which is why the stored time uses 59.
                Get<TextBox>(general, "EDT_TIME_MINS").Text = "75";
                Assert.Equal("59", Get<TextBox>(general, "EDT_TIME_MINS").Text);
                Get<CheckBox>(general, "CHK_WEAK_MODE").Checked = true;
                // Checked is set first and the click handler called after it, since calling the
                // handler directly does not flip the box.
                Click(general, "CHK_WEAK_MODE_Click");
                // The second esper box is expected to set two quickening bits, 18 and 19, as the
                // last two asserts check.
                CheckBox esper = Get<System.Collections.Generic.List<CheckBox>>(general, "m_EsperCheckBoxes")[1];
                esper.Checked = true;
                Call(general, "EsperCheckBox_Click", esper, EventArgs.Empty);

                Miscellaneous misc = SaveAndReopen(form).Miscellaneous;
                Assert.Equal(99999999, misc.Gil);
                Assert.Equal(42, misc.ClanPoints);
                // Hours 10, minutes 59 and the unchanged seconds field of 03 give (10*60+59)*60+3
                // = 39543 seconds, and the stored time is that figure times 60, 2372580.
                Assert.Equal(((10 * 60 + 59) * 60 + 3) * 60, misc.GameTime);
                Assert.True(misc.WeakMode);
                Assert.True(misc.GetQuickeningEsperBit(18));
                Assert.True(misc.GetQuickeningEsperBit(19));
            }
        }

        [Fact]
        public void PartySlotsSwapWithSmartEditingAndAreSetAsTheyAreWithout()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                GeneralCtrl general = (GeneralCtrl)Select(form, "常规");
                var slots = Get<System.Collections.Generic.List<ComboBox>>(general, "m_PartyComboBoxes");
                // This is the form's live editor, not a reopened file, so each assert below sees a
                // handler's effect at once without saving.
                Miscellaneous misc = form.m_editor.Miscellaneous;

                // Basch, a reserve member, takes Vaan's place, Vaan his, and leads the party.
                slots[0].SelectedValue = CharacterID.Basch;
                Call(general, "PartyComboBox_SelectionChangeCommitted", slots[0], EventArgs.Empty);
                Assert.Equal((int)CharacterID.Basch, misc.GetCharacterIdAtSlot(0));
                Assert.Equal((int)CharacterID.Vaan, misc.GetCharacterIdAtSlot(4));
                Assert.Equal(CharacterID.Vaan, slots[4].SelectedValue);
                Assert.Equal((int)CharacterID.Basch, misc.PartyLeaderID);

                // Emptying an active slot moves its member to the first free reserve slot.
                slots[1].SelectedValue = CharacterID.None;
                Call(general, "PartyComboBox_SelectionChangeCommitted", slots[1], EventArgs.Empty);
                Assert.Equal((int)CharacterID.None, misc.GetCharacterIdAtSlot(1));
                // Balthier, taken out of slot 1, is expected in slot 7, the first free reserve
                // slot in this save.
                Assert.Equal((int)CharacterID.Balthier, misc.GetCharacterIdAtSlot(7));

                // With smart editing off the slot is set as chosen, with no swap, so Basch ends up
                // in both slot 0 and slot 2.
                Get<CheckBox>(general, "CHK_SMART_EDITING").Checked = false;
                slots[2].SelectedValue = CharacterID.Basch;
                Call(general, "PartyComboBox_SelectionChangeCommitted", slots[2], EventArgs.Empty);
                Assert.Equal((int)CharacterID.Basch, misc.GetCharacterIdAtSlot(0));
                Assert.Equal((int)CharacterID.Basch, misc.GetCharacterIdAtSlot(2));
            }
        }

        [Fact]
        public void AllGambitsAndAllTeleportsAreActivated()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                GeneralCtrl general = (GeneralCtrl)Select(form, "常规");
                // Both buttons run before one save, so a single reopened file checks both results.
                Click(general, "BTN_GAMBITS_Click");
                Click(general, "BTN_TELEPORTS_Click");

                SaveFileEditor saved = SaveAndReopen(form);
                GambitList gambits = saved.GambitList;
                gambits.Acquire();
                // The 255 gambits run from 0x6000 to 0x60FE, the first and last IDs checked next.
                Assert.Equal(255, gambits.Count);
                Assert.True(gambits.Exists(0x6000) && gambits.Exists(0x60FE));
                // Two ushort entries, at 0xDEA and 24 entries (48 bytes) further on, are checked
                // against the values the teleport button is expected to write.
                Assert.Equal(32832, saved.ReadUShort(0xDEA));
                Assert.Equal(32837, saved.ReadUShort(0xDEA + 24 * 2));
            }
        }

        #endregion

        #region Items, equipment, activatable items

        [Fact]
        public void ItemsAndLootAreAddedEditedAndRemoved()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                ConsumableItemsCtrl items = (ConsumableItemsCtrl)Select(form, "物品");
                DataGridView grid = Get<DataGridView>(items, "DGV_ITEMS");
                ListBox list = Get<ListBox>(items, "LBOX_ITEMS");
                Assert.Equal(4, list.Items.Count);
                // Column 1 holds quantities; the save starts with two items, quantities 5 and 2.
                Assert.Equal(new[] { 5, 2 }, grid.Rows.Cast<DataGridViewRow>().Select(row => (int)row.Cells[1].Value));

                list.SelectedValue = 1;
                Click(items, "BTN_ADD_Click");
                DataGridViewRow added = Row(grid, 1);
                ((DataRowView)added.DataBoundItem)[4] = 150;
                Call(items, "DGV_ITEMS_CellEndEdit", grid, new DataGridViewCellEventArgs(1, added.Index));
                Assert.Equal(99, added.Cells[1].Value);
                // A typed 0, committed by a click on another row, is kept at 1.
                ClickCell(grid, 1, Row(grid, 3).Index);
                // EditingControl is non-null only while a cell is being edited, so the ClickCell
                // above is expected to have begun the edit; clicking the added row's first cell
                // commits the typed text.
                grid.EditingControl.Text = "0";
                ClickCell(grid, 0, added.Index);
                Assert.Equal(1, Row(grid, 3).Cells[1].Value);
                grid.ClearSelection();
                // Only row 0 is selected, so the delete handler removes just that one item.
                Row(grid, 0).Selected = true;
                Click(items, "BTN_DEL_Click");

                ConsumableItems saved = SaveAndReopen(form).ItemList;
                saved.Acquire();
                // With item 0 gone the list is repacked: item 3 moves to slot 0 and the added item
                // 1 follows in slot 1.
                Assert.Equal(new[] { 3, 1 }, new[] { saved.GetID(0), saved.GetID(1) });
                // Quantities are read by item ID: item 1 keeps the bounded 99 and item 3 the 1
                // left from the typed 0.
                Assert.Equal(new[] { 99, 1 }, new[] { saved.GetQuantity(1), saved.GetQuantity(3) });
                Assert.False(saved.Exists(0));

                // These add-all and delete-all checks run on the live grid after the save, so they
                // do not reach the reopened file above.
                Click(items, "BTN_ADD_ALL_Click");
                Assert.Equal(4, grid.Rows.Count);
                Click(items, "BTN_DEL_ALL_Click");
                Assert.Equal(0, grid.Rows.Count);

                ConsumableItemsCtrl loot = (ConsumableItemsCtrl)Select(form, "战利品");
                // list and grid are still the controls fetched from the items panel, so the test
                // expects the loot node to refill those same controls: three loot entries to pick
                // and a row for 8192 with quantity 7.
                Assert.Equal(3, list.Items.Count);
                Assert.Equal(7, (int)Row(grid, 8192).Cells[1].Value);
                list.SelectedValue = 8194;
                Click(loot, "BTN_ADD_Click");
                ConsumableItems savedLoot = SaveAndReopen(form).LootList;
                savedLoot.Acquire();
                // The saved loot holds 8192 and the added 8194, a count of 2.
                Assert.Equal(2, savedLoot.Count);
                Assert.True(savedLoot.Exists(8194));
            }
        }

        [Fact]
        public void EquipmentIsFilteredByGroupAddedEditedAndRemoved()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                EquipmentCtrl weapons = (EquipmentCtrl)Select(form, "武器");
                ComboBox filter = Get<ComboBox>(weapons, "CMB_FILTER");
                ListBox list = Get<ListBox>(weapons, "LBOX_EQUIPMENT");
                DataGridView grid = Get<DataGridView>(weapons, "DGV_EQUIPMENT");
                Assert.Equal(new[] { " -", "剑", "弓" }, filter.Items.Cast<DataRowView>().Select(row => (string)row["Group"]));
                Assert.Equal(5, list.Items.Count);

                // Filter index 0, " -", shows all five entries; index 2 narrows the list to two.
                filter.SelectedIndex = 2;
                Assert.Equal(2, list.Items.Count);
                // Add all works on the filtered list, and the saved list then starts with those
                // entries, 4165 and 4166.
                Click(weapons, "BTN_ADD_ALL_Click");
                DataGridViewRow bow = Row(grid, 4166);
                ((DataRowView)bow.DataBoundItem)[4] = 7;
                Call(weapons, "DGV_EQUIPMENT_CellEndEdit", grid, new DataGridViewCellEventArgs(1, bow.Index));
                grid.ClearSelection();
                Row(grid, 4097).Selected = true;
                Click(weapons, "BTN_DEL_Click");

                EquipmentItems saved = SaveAndReopen(form).WeaponList;
                saved.Acquire();
                // With 4097 deleted, the repacked list starts with the two added entries.
                Assert.Equal(new[] { 4165, 4166 }, new[] { saved.GetID(0), saved.GetID(1) });
                Assert.Equal(7, saved.GetQuantity(4166));
                Assert.False(saved.Exists(4097));
                Click(weapons, "BTN_DEL_ALL_Click");
                Assert.Equal(0, grid.Rows.Count);

                EquipmentCtrl armour = (EquipmentCtrl)Select(form, "防具");
                // filter is the control fetched from the weapons panel, now holding the armour
                // groups, so the equipment nodes are expected to share one EquipmentCtrl.
                Assert.Equal(new[] { " -", "头盔", "铠甲" }, filter.Items.Cast<DataRowView>().Select(row => (string)row["Group"]));
                list.SelectedValue = 4341;
                Click(armour, "BTN_ADD_Click");
                Select(form, "饰品");
                // Here the filter holds only its " -" entry and the list two items.
                Assert.Equal(1, filter.Items.Count);
                Assert.Equal(2, list.Items.Count);
                Select(form, "弹矢");
                Assert.Equal(3, list.Items.Count);
                // The save comes after the node changed twice, and the armour add still reaches
                // the file.
                EquipmentItems savedArmour = SaveAndReopen(form).ArmorList;
                savedArmour.Acquire();
                Assert.True(savedArmour.Exists(4341));
            }
        }

        [Fact]
        public void MagicksTechnicksMapsAndKeyItemsAreToggledAndActivated()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                ActivatableItemsCtrl magicks = (ActivatableItemsCtrl)Select(form, "魔法");
                DataGridView grid = Get<DataGridView>(magicks, "DGV_ITEMS");
                // Column 0 holds each row's checkbox state; only the first of the four magicks
                // starts set.
                Assert.Equal(new[] { true, false, false, false }, grid.Rows.Cast<DataGridViewRow>().Select(row => (bool)row.Cells[0].Value));

                // The double-click clears 12288, which was set, and Space on the current row sets
                // 12290, so both act as toggles, as the reopened list shows.
                DoubleClickRow(magicks, "DGV_ITEMS_CellDoubleClick", Row(grid, 12288));
                grid.CurrentCell = Row(grid, 12290).Cells[1];
                Call(magicks, "DGV_ITEMS_KeyUp", grid, new KeyEventArgs(Keys.Space));
                MagickList magickList = SaveAndReopen(form).MagickList;
                magickList.Acquire();
                Assert.False(magickList.Exists(12288));
                Assert.True(magickList.Exists(12290));
                Click(magicks, "BTN_ACTIVATE_ALL_Click");
                // Activate all is checked here on the grid; it reaches the file only with the
                // later save, which finds all four magicks.
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), row => Assert.True((bool)row.Cells[0].Value));

                ActivatableItemsCtrl technicks = (ActivatableItemsCtrl)Select(form, "技能");
                // grid is still the magicks grid, so the test expects the technicks node to reuse
                // that control, and clicking row 16385's checkbox sets a technick.
                ClickCell(grid, 0, Row(grid, 16385).Index);
                Select(form, "地图");
                // The handler is called on the technicks control while the maps node is shown,
                // again expecting one ActivatableItemsCtrl to serve each of these nodes.
                DoubleClickRow(technicks, "DGV_ITEMS_CellDoubleClick", Row(grid, 32951));
                ActivatableItemsCtrl keyItems = (ActivatableItemsCtrl)Select(form, "关键道具");
                Assert.Equal("开启所有关键道具", Get<Button>(keyItems, "BTN_ACTIVATE_ALL").Text);
                Click(keyItems, "BTN_ACTIVATE_ALL_Click");

                SaveFileEditor saved = SaveAndReopen(form);
                saved.MagickList.Acquire();
                Assert.Equal(4, saved.MagickList.Count);
                saved.TechnickList.Acquire();
                Assert.True(saved.TechnickList.Exists(16385));
                saved.KeyItemList.Acquire();
                // Map 32951, set by the double-click, and key items 32768 to 32770 are set while
                // map 32950 stays clear, so activating all key items does not set map entries even
                // though both are read from KeyItemList.
                Assert.Equal(new[] { true, false, true, true, true },
                             new[] { 32951, 32950, 32768, 32769, 32770 }.Select(saved.KeyItemList.Exists));
            }
        }

        #endregion

        #region A character's gambits and status effects

        [Fact]
        public void GambitsArePickedEnabledMovedAndCleared()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                GambitsCtrl gambits = (GambitsCtrl)Select(form, "战术指令", "梵");
                DataGridView grid = Get<DataGridView>(gambits, "DGV_GAMBITS");
                int condition = Get<int>(gambits, "INDEX_COL_CONDITION"), action = Get<int>(gambits, "INDEX_COL_ACTION");
                // FormattedValue is the text the grid shows, so these asserts compare display
                // strings rather than stored IDs.
                Func<int, int, string> shown = (column, row) => (string)grid[column, row].FormattedValue;
                Assert.Equal(new[] { "敌人: 距离最近", "攻击", "同伴: HP < 70%", "治疗", "", "" },
                             new[] { shown(condition, 0), shown(action, 0), shown(condition, 1), shown(action, 1), shown(condition, 2), shown(action, 2) });

                // Slot 2 is empty: a click picks its condition, a double-click its action.
                AnswerDialogs(2, dialog => { Get<ListBox>(dialog, "LBOX_ITEMS").SelectedIndex = 3; dialog.DialogResult = DialogResult.OK; });
                // AnswerDialogs expects two dialogs, one from this click and one from the
                // double-click; each picks list index 3 and closes with OK.
                Call(grid, "OnCellClick", new DataGridViewCellEventArgs(condition, 2));
                Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(action, 2));
                // The column 0 click enables the slot once both halves are set.
                ClickCell(grid, 0, 2);

                Character vaan = form.m_editor.GetCharacter(CharacterID.Vaan);
                // Index 3 picks condition 3 in one dialog and action 12290 in the other, so list
                // index and stored ID match only for conditions.
                Assert.Equal(new[] { 3, 12290 }, new[] { vaan.GetGambitCondition(2), vaan.GetGambitAction(2) });
                Assert.True(vaan.IsGambitSlotEnabled(2));

                // Keys go through the grid's own key handling, the queued work done between them.
                Action<Keys> press = key => { Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | key)); Application.DoEvents(); };
                // Ctrl+Up twice moves slot 2's gambit two slots up, Ctrl+Down then one slot down.
                grid.CurrentCell = grid[condition, 2];
                press(Keys.Up);
                press(Keys.Up);
                // After two moves up the picked gambit sits in row 0.
                Assert.Equal("自身: HP < 50%", shown(condition, 0));
                press(Keys.Down);
                // The current cell follows the gambit down, to row 1.
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.Equal(new[] { "敌人: 距离最近", "自身: HP < 50%", "同伴: HP < 70%" },
                             new[] { shown(condition, 0), shown(condition, 1), shown(condition, 2) });

                grid.CurrentCell = grid[condition, 2];
                // Delete empties slot 2, which by now holds the gambit that started in slot 1.
                press(Keys.Delete);
                Assert.Equal("", shown(condition, 2));
                Get<CheckBox>(gambits, "CHK_ENABLE_GAMBITS").Checked = false;
                Click(gambits, "CHK_ENABLE_GAMBITS_Click");

                Character saved = SaveAndReopen(form).GetCharacter(CharacterID.Vaan);
                Assert.False(saved.AreGambitsEnabled);
                // Slot 0's gambit is stored as condition 0 and action 0, and the emptied slot as
                // 0xFFFF in both.
                Assert.Equal(new[] { 0, 0, 3, 12290, 0xFFFF, 0xFFFF },
                             new[] { saved.GetGambitCondition(0), saved.GetGambitAction(0), saved.GetGambitCondition(1),
                                     saved.GetGambitAction(1), saved.GetGambitCondition(2), saved.GetGambitAction(2) });
                // The enabled flags follow the moves: slot 1 keeps the picked gambit's flag and
                // the cleared slot 2 is off.
                Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(saved.IsGambitSlotEnabled));
            }
        }

        [Fact]
        public void StatusEffectsAreToggledAndDurationsEdited()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                PermanentEffectsCtrl permanent = (PermanentEffectsCtrl)Select(form, "永久状态", "梵");
                DataGridView grid = Get<DataGridView>(permanent, "DGV_STATUS_EFFECTS");
                // Row 2 starts set and the freezing checkbox starts disabled.
                Assert.True((bool)Row(grid, 2).Cells[0].Value);
                Assert.False(Get<CheckBox>(permanent, "CHK_ENABLE_FREEZING").Enabled);
                DoubleClickRow(permanent, "DGV_STATUS_EFFECTS_CellDoubleClick", Row(grid, 8));
                ClickCell(grid, 0, Row(grid, 3).Index);

                NaturalEffectsCtrl natural = (NaturalEffectsCtrl)Select(form, "自然状态", "梵");
                grid = Get<DataGridView>(natural, "DGV_NATURAL_EFFECTS");
                grid.CurrentCell = Row(grid, 1).Cells[1];
                Call(natural, "DGV_NATURAL_EFFECTS_KeyUp", grid, new KeyEventArgs(Keys.Space));
                ClickCell(grid, 0, Row(grid, 9).Index);

                TemporaryEffectsCtrl temporary = (TemporaryEffectsCtrl)Select(form, "临时状态", "梵");
                grid = Get<DataGridView>(temporary, "DGV_STATUS_EFFECTS");
                ClickCell(grid, 0, Row(grid, 1).Index);
                // Enabling row 1 fills in a duration of 42000 in column 2.
                Assert.Equal(42000, Row(grid, 1).Cells[2].Value);
                DoubleClickRow(temporary, "DGV_STATUS_EFFECTS_CellDoubleClick", Row(grid, 3));
                DataGridViewRow shield = Row(grid, 0);
                ((DataRowView)shield.DataBoundItem)[4] = 600;
                Call(temporary, "DGV_STATUS_EFFECTS_CellEndEdit", grid, new DataGridViewCellEventArgs(2, shield.Index));

                // Another character's panels show that character's own record.
                Select(form, "永久状态", "巴尔弗雷亚");
                // permanent is the control fetched for Vaan, now showing the other character's
                // record, with no effect set.
                Assert.All(Get<DataGridView>(permanent, "DGV_STATUS_EFFECTS").Rows.Cast<DataGridViewRow>(),
                           row => Assert.False((bool)row.Cells[0].Value));

                Character vaan = SaveAndReopen(form).GetCharacter(CharacterID.Vaan);
                // Rows 2 and 3 give bits 2 and 3 of the first byte, 0x0C, and row 8 bit 0 of the
                // second, 0x01, so row n maps to bit n.
                Assert.Equal(new byte[] { 0x0C, 0x01, 0, 0 }, vaan.GetPermanentStatusEffects());
                // 0x03 holds bits 0 and 1, bit 1 from row 1's Space; row 9 gives bit 1 of the
                // second byte, 0x02.
                Assert.Equal(new byte[] { 0x03, 0x02, 0, 0 }, vaan.GetNaturalEffects());
                int[] durations;
                // 0x0B holds bits 0, 1 and 3; durations follow the same row order, row 0's 600
                // first, row 1's 42000 next, and row 3's stays 0.
                Assert.Equal(new byte[] { 0x0B, 0, 0, 0 }, vaan.GetTempStatusEffectArrays(out durations));
                Assert.Equal(new[] { 600, 42000, 0, 0 }, durations.Take(4));
            }
        }

        #endregion

        #region Bestiary, sky pirate's den, bazaar goods

        [Fact]
        public void BestiaryIsFilteredByCategoryAndKillCountsEdited()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                BestiaryCtrl bestiary = (BestiaryCtrl)Select(form, "怪物图鉴");
                DataGridView grid = Get<DataGridView>(bestiary, "DGV_BESTIARY");
                // Column 1 holds kill counts; the first four rows show 3, 0, 0 and 0.
                Assert.Equal(new[] { 3, 0, 0, 0 }, grid.Rows.Cast<DataGridViewRow>().Select(row => (int)row.Cells[1].Value));
                Get<ComboBox>(bestiary, "CMB_FILTER").SelectedIndex = 2;
                Assert.Equal(new[] { "秃鹫", "巨鸟" }, grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value));

                DataGridViewRow vulture = Row(grid, 2);
                ((DataRowView)vulture.DataBoundItem)[4] = 10;
                Call(bestiary, "DGV_BESTIARY_CellEndEdit", grid, new DataGridViewCellEventArgs(1, vulture.Index));
                // A cleared cell keeps the stored count.
                ((DataRowView)vulture.DataBoundItem)[4] = DBNull.Value;
                Call(bestiary, "DGV_BESTIARY_CellEndEdit", grid, new DataGridViewCellEventArgs(1, vulture.Index));
                Assert.Equal(10, vulture.Cells[1].Value);

                // A count changed while its row is filtered out shows once the filter is cleared.
                bestiary.Editor.Miscellaneous.SetFoeKilledCount(0, 5);
                // The count is written straight to the editor, not through the grid, so
                // RefreshData is what brings it into the panel's table before the filter is
                // cleared.
                bestiary.RefreshData();
                Get<ComboBox>(bestiary, "CMB_FILTER").SelectedIndex = 0;
                Assert.Equal(5, Row(grid, 0).Cells[1].Value);

                SaveFileEditor saved = SaveAndReopen(form);
                Assert.Equal(10, saved.Miscellaneous.GetFoeKilledCount(2));
                // The stored byte is 11 for a count of 10, since counts are stored plus one.
                Assert.Equal(11, saved.ReadByte(0xB5FC + 2));
            }
        }

        [Fact]
        public void SkyPiratesDenFigurinesAreToggledAndAllActivated()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                SkyPiratesDenCtrl den = (SkyPiratesDenCtrl)Select(form, "空贼之窝");
                DataGridView grid = Get<DataGridView>(den, "DGV_SKY_PIRATES_DEN");
                DoubleClickRow(den, "DGV_SKY_PIRATES_DEN_CellDoubleClick", Row(grid, 1));
                // Each step saves and reads the int at 0xBA3C, so its bits show the rows after
                // every toggle, row n as bit n; the double-click on row 1 leaves 0.
                Assert.Equal(0, SaveAndReopen(form).ReadInt32(0xBA3C));

                grid.CurrentCell = Row(grid, 2).Cells[1];
                Call(den, "DGV_SKY_PIRATES_DEN_KeyUp", grid, new KeyEventArgs(Keys.Space));
                Assert.Equal(0x4, SaveAndReopen(form).ReadInt32(0xBA3C));
                ClickCell(grid, 0, Row(grid, 0).Index);
                // Row 0's checkbox adds bit 0: 0x4 | 0x1 = 0x5.
                Assert.Equal(0x5, SaveAndReopen(form).ReadInt32(0xBA3C));
                Click(den, "BTN_ACTIVATE_ALL_Click");
                // Activate all sets the bits of all three rows, 0x7.
                Assert.Equal(0x7, SaveAndReopen(form).ReadInt32(0xBA3C));
            }
        }

        [Fact]
        public void BazaarGoodsAreActivatedAndUnlocked()
        {
            using (MainForm form = OpenMainForm(m_path))
            {
                BazaarGoodsCtrl bazaar = (BazaarGoodsCtrl)Select(form, "交易市场");
                DataGridView grid = Get<DataGridView>(bazaar, "DGV_BAZAAR_GOODS");
                // The unlocked column is found by its index in the grid, not a fixed number.
                int unlocked = Get<DataGridViewColumn>(bazaar, "COL_UNLOCKED").Index;
                ClickCell(grid, unlocked, Row(grid, 1).Index);
                DoubleClickRow(bazaar, "DGV_BAZAAR_GOODS_CellDoubleClick", Row(grid, 1));
                DoubleClickRow(bazaar, "DGV_BAZAAR_GOODS_CellDoubleClick", Row(grid, 0));

                Miscellaneous misc = SaveAndReopen(form).Miscellaneous;
                Assert.Equal((BazaarItemStates)0, misc.GetBazaarItemStates(0));
                // Row 1 ends activated and unlocked, from the unlocked click and the double-click;
                // row 0's double-click leaves it with no flags.
                Assert.Equal(BazaarItemStates.Activated | BazaarItemStates.Unlocked, misc.GetBazaarItemStates(1));
            }
        }

        #endregion
    }
}

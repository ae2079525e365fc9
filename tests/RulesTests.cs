/*
 * The rules the editor rests on, where a fault would not show in a panel's simple path: how lists
 * are repacked and quantities bounded, how kill counts and the party are stored, how the settings
 * file is read, and that a process that cannot be opened is not edited.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using FFXII_IZJS_Editor.Editor;
using Xunit;
using static FFXII_IZJS_Editor.Tests.TestSupport;

namespace FFXII_IZJS_Editor.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// xUnit builds a new RulesTests for each test, so each test edits its own SaveFileEditor.
        /// </summary>
        private readonly SaveFileEditor m_editor = new SaveFileEditor(CopyOfData("sample.sav"));

        [Fact]
        public void RemovingSeveralItemsRepacksTheListAndClearsTheirQuantities()
        {
            ItemList items = m_editor.ItemList;
            items.Acquire();
            // Add and Remove take item IDs: the list starts as 0, 3, and adding 1 and 2, then
            // removing 0 and 2, leaves 3, 1 repacked at the front with 0xFFFF after.
            items.Add(new[] { 1, 2 });
            items.Remove(new[] { 0, 2 });
            items.ApplyChanges();

            items.Acquire();
            Assert.Equal(2, items.Count);
            Assert.Equal(new[] { 3, 1, 0xFFFF }, new[] { items.GetID(0), items.GetID(1), items.GetID(2) });
            // Quantities are indexed by ID: the removed items 0 and 2 read 0, the added item 1
            // reads 1, and item 3 keeps its 2.
            Assert.Equal(new[] { 0, 1, 0, 2 }, new[] { 0, 1, 2, 3 }.Select(items.GetQuantity));
        }

        [Fact]
        public void AddingAnItemKeepsItsQuantityBetweenOneAndNinetyNine()
        {
            ItemList items = m_editor.ItemList;
            items.Acquire();
            items.SetQuantity(2, 0);
            // Adding item 2, whose quantity was set to 0, raises it to 1, and the second Add of
            // the same ID leaves the count at 3.
            items.Add(2);
            items.Add(2);
            Assert.Equal(3, items.Count);
            Assert.Equal(1, items.GetQuantity(2));
            // The raw write puts 150 in the word the test expects for item 0's quantity, and
            // Acquire reloads it; Add(0) on an item already listed bounds it to 99.
            m_editor.WriteUShort(0x211C, 150);
            items.Acquire();
            items.Add(0);
            Assert.Equal(99, items.GetQuantity(0));
        }

        [Fact]
        public void EquipmentQuantityKeepsTheEquippedCountWithinIt()
        {
            WeaponList weapons = m_editor.WeaponList;
            weapons.Acquire();
            weapons.SetQuantity(4097, 5);
            weapons.SetEquippedQuantity(4097, 2);
            // Lowering the quantity to 1 pulls the equipped count of 2 down with it.
            weapons.SetQuantity(4097, 1);
            Assert.Equal(1, weapons.GetEquippedQuantity(4097));
            weapons.ApplyChanges();
            Assert.Equal(0x0401, m_editor.ReadUShort(0x6922));
        }

        [Fact]
        public void KillCountsAreStoredPlusOneAndBounded()
        {
            Miscellaneous misc = m_editor.Miscellaneous;
            // Each case is the count set, the byte stored and the count read back: 1 stores 2, 300
            // is bounded to byte 255 and read as 254, and 0 or -5 store 0 and read 0.
            int[][] cases = { new[] { 0, 0, 0 }, new[] { 1, 2, 1 }, new[] { 300, 255, 254 }, new[] { -5, 0, 0 } };
            foreach (int[] c in cases)
            {
                misc.SetFoeKilledCount(3, c[0]);
                Assert.Equal(c[1], m_editor.ReadByte(0xB5FC + 3));
                Assert.Equal(c[2], misc.GetFoeKilledCount(3));
            }
        }

        [Fact]
        public void SmartPartyEditingKeepsOneActiveMemberAndAValidLeader()
        {
            Miscellaneous misc = m_editor.Miscellaneous;
            // Emptying slots 0, 1 and 2 with smart editing on still leaves Vaan in slot 0, so one
            // member stays active.
            misc.SetCharacterIdAtSlot(1, (int)CharacterID.None, true);
            misc.SetCharacterIdAtSlot(2, (int)CharacterID.None, true);
            misc.SetCharacterIdAtSlot(0, (int)CharacterID.None, true);
            Assert.Equal((int)CharacterID.Vaan, misc.GetCharacterIdAtSlot(0));

            misc.PartyLeaderID = (int)CharacterID.Fran;
            // FixPartyLeader gets the nine ushorts read from 0x7BA0 and is expected to replace the
            // Fran leader with Vaan.
            misc.FixPartyLeader(m_editor.ReadUShortArray(0x7BA0, 9));
            Assert.Equal((int)CharacterID.Vaan, misc.PartyLeaderID);
        }

        [Fact]
        public void SettingsFileValuesAreReadAsBareHexAndOneOrTrue()
        {
            string path = ConfigPath;
            string[][] cases =
            {
                new[] { "2054AA08", "TRUE", "1", "2054AA08", "True", "True" },
                new[] { "0x2054AA08", "yes", "0", "00000000", "False", "False" },
            };
            try
            {
                // Each case writes a whole settings file and reloads it: bare hex is read, a 0x
                // prefix gives 0, "TRUE" and "1" read true, "yes" and "0" false.
                foreach (string[] c in cases)
                {
                    File.WriteAllText(path, "<Config><LastOpenedProcess Value=\"ps2emu\" /><GilAddress Value=\"" + c[0] +
                                            "\" /><GotoNextEditor Value=\"" + c[1] + "\" /><ExpandNodesOnClick Value=\"" + c[2] + "\" /></Config>");
                    ReloadConfig();
                    Assert.Equal(new[] { c[3], c[4], c[5] },
                                 new[] { Config.GilAddress.ToString("X8"), Config.GotoNextEditor.ToString(), Config.ExpandNodesOnClick.ToString() });
                }
                // A file that is not XML, or has no Config element, gives the defaults through the
                // start's repair.
                foreach (string bad in new[] { "<Config><GilAddress", "<Settings />" })
                {
                    File.WriteAllText(path, bad);
                    ReloadConfig();
                    // RepairConfig is private and static, so it is reached by reflection and
                    // called with no arguments.
                    typeof(Config).GetMethod("RepairConfig", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                    Assert.Equal("2054AA08", Config.GilAddress.ToString("X8"));
                }
            }
            finally
            {
                // The file is deleted and the settings reloaded even when an assert fails, so
                // later tests do not read this test's file.
                File.Delete(path);
                ReloadConfig();
            }
        }

        [Fact]
        public void AProcessThatCannotBeOpenedIsNotEdited()
        {
            // The process is listed, its name read, while it runs, and gone when it is opened.
            Process process = Process.Start(new ProcessStartInfo("sleep", "10") { UseShellExecute = false });
            Assert.NotEmpty(process.ProcessName);
            process.Kill();
            process.WaitForExit();
            // The process is wrapped after it has exited; CanReadWriteMemory reports false and
            // MemoryEditor refuses it with ArgumentNullException.
            ProcessMemory processMemory = new ProcessMemory(process);
            Assert.False(processMemory.CanReadWriteMemory);
            Assert.Throws<ArgumentNullException>(() => new MemoryEditor(processMemory, 0x2054AA08));
        }
    }
}

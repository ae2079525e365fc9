/*
 * Opening a save in each container, saving it with its checksum rewritten, and refusing files
 * that are not FFXII saves.
 */
using System;
using System.IO;
using System.IO.Hashing;
using System.Windows.Forms;
using FFXII_IZJS_Editor.Editor;
using Xunit;
using static FFXII_IZJS_Editor.Tests.TestSupport;

namespace FFXII_IZJS_Editor.Tests
{
    /// <summary>
    /// Checks that save files open, save and reject correctly, working on fresh copies of the
    /// sample data. Each container format opens with 12345 Gil, and an edit keeps after saving and
    /// reopening, with the checksum recomputed into both the first word and the word eight bytes
    /// from the end. Non-save contents, raw files failing the format check, misnamed containers and
    /// a damaged MAX file must each throw. The window tests drive Save, Save As and the close
    /// prompt, answering modal dialogs from a timer that is armed before the call that shows them.
    /// </summary>
    public class SaveFileTests
    {
        [Theory]
        [InlineData("sample.sav")]
        [InlineData("sample.psu")]
        [InlineData("sample.cbs")]
        [InlineData("sample.max")]
        public void SaveRewritesChecksumAndContainerAndReopensWithTheEdit(string fileName)
        {
            string path = CopyOfData(fileName);
            SaveFileEditor editor = new SaveFileEditor(path);
            Assert.Equal(12345, editor.Miscellaneous.Gil);
            // The stored checksum is the first little-endian 32-bit word; keeping the old one
            // shows later that saving really rewrote it.
            uint oldChecksum = BitConverter.ToUInt32(Get<byte[]>(editor, "m_binSaveGame"), 0);

            editor.Miscellaneous.Gil = 54321;
            Assert.True(editor.HasChanges);
            editor.Save(path);
            Assert.False(editor.HasChanges);

            SaveFileEditor reopened = new SaveFileEditor(path);
            Assert.Equal(54321, reopened.Miscellaneous.Gil);
            byte[] save = Get<byte[]>(reopened, "m_binSaveGame");
            // CRC-32 over everything between the 8-byte header and the 8-byte trailer; for a
            // 57344-byte save that is offsets 8 to 57335, 57328 bytes.
            uint checksum = Crc32.HashToUInt32(new ReadOnlySpan<byte>(save, 8, save.Length - 16));
            Assert.NotEqual(oldChecksum, checksum);
            Assert.Equal(checksum, BitConverter.ToUInt32(save, 0));
            Assert.Equal(checksum, BitConverter.ToUInt32(save, save.Length - 8));
        }

        [Theory]
        [InlineData("notsave.psu")]
        [InlineData("notsave.cbs")]
        [InlineData("notsave.max")]
        public void ContainerHoldingAnotherFileIsRefused(string fileName)
        {
            ArgumentException ex = Assert.Throws<ArgumentException>(() => new SaveFileEditor(CopyOfData(fileName)));
            // Contains rather than Equal, so other text around the refusal phrase does not fail
            // the test.
            Assert.Contains("不是最终幻想12国际版存档", ex.Message);
        }

        [Theory]
        [InlineData(-1, 4, 1)]          // one byte short of 56 KiB, with header and trailer intact
        [InlineData(0, 4, 2)]           // second word not 1
        [InlineData(0, -8, 0x55)]       // trailer checksum differs from the first word
        [InlineData(0, -4, 1)]          // last word not 0
        public void RawFileFailingTheFormatCheckIsRefused(int lengthChange, int index, byte value)
        {
            string path = CopyOfData("sample.sav");
            byte[] save = File.ReadAllBytes(path);
            // Zero-filled 57344 + lengthChange bytes keep only the sample's header and trailer, so
            // each case breaks exactly one rule of the check.
            byte[] bytes = new byte[56 * 1024 + lengthChange];
            Buffer.BlockCopy(save, 0, bytes, 0, 8);
            Buffer.BlockCopy(save, save.Length - 8, bytes, bytes.Length - 8, 8);
            // A negative index counts from the end: -8 on 57344 bytes is offset 57336, the
            // trailer's checksum word.
            bytes[index < 0 ? bytes.Length + index : index] = value;
            File.WriteAllBytes(path, bytes);
            Assert.Throws<ArgumentException>(() => new SaveFileEditor(path));
        }

        [Theory]
        [InlineData(".cbs", "不支持的CodeBreaker存档格式")]
        [InlineData(".max", "不支持的Action Replay MAX存档格式")]
        public void FileThatIsNoContainerOfItsKindIsRefused(string extension, string message)
        {
            string path = CopyOfData("sample.sav");
            // A raw save under a container extension makes the loader try that container's reader
            // on it.
            string renamed = Path.ChangeExtension(path, extension);
            File.Move(path, renamed);
            // ThrowsAny leaves the exception type open, while the message must match exactly.
            Assert.Equal(message, Assert.ThrowsAny<Exception>(() => new SaveFileEditor(renamed)).Message);
        }

        [Fact]
        public void MaxFileWithAWrongChecksumIsRefused()
        {
            string path = CopyOfData("sample.max");
            byte[] max = File.ReadAllBytes(path);
            // Flipping every bit of the last byte makes the file disagree with its checksum.
            max[max.Length - 1] ^= 0xFF;
            File.WriteAllBytes(path, max);
            Assert.Equal("Action Replay MAX存档校验值错误", Assert.ThrowsAny<Exception>(() => new SaveFileEditor(path)).Message);
        }

        [Fact]
        public void MainWindowSavesSavesAsAndAsksAboutUnsavedEditsOnClose()
        {
            string path = CopyOfData("sample.sav");
            string copy = Path.ChangeExtension(path, ".copy");
            using (MainForm form = OpenMainForm(path))
            {
                form.m_editor.Miscellaneous.Gil = 1;
                form.SaveFile(copy);
                Assert.Equal(1, new SaveFileEditor(copy).Miscellaneous.Gil);
                // Save As leaves the opened file as it was.
                Assert.Equal(12345, new SaveFileEditor(path).Miscellaneous.Gil);

                form.m_editor.Miscellaneous.Gil = 2;
                Click(form, "MNU_SAVE_Click");
                Assert.Equal(2, new SaveFileEditor(path).Miscellaneous.Gil);

                form.m_editor.Miscellaneous.Gil = 3;
                // The prompt is modal, so the answer must be armed before Close; Cancel keeps the
                // window and its editor.
                AnswerDialog(DialogResult.Cancel);
                form.Close();
                Assert.True(form.Visible);
                Assert.NotNull(form.m_editor);

                // Yes saves the pending edit to the opened path before the window closes.
                AnswerDialog(DialogResult.Yes);
                form.Close();
                Assert.Equal(3, new SaveFileEditor(path).Miscellaneous.Gil);
            }
        }

        [Fact]
        public void MainWindowShowsTheMessageOfAFileItRefuses()
        {
            using (MainForm form = NewMainForm())
            {
                Form shown = null;
                // Records the one dialog shown and dismisses it so OpenSaveFile can return.
                AnswerDialogs(1, box => { shown = box; box.DialogResult = DialogResult.OK; });
                form.OpenSaveFile(CopyOfData("notsave.psu"));
                Assert.NotNull(shown);
                // A refused file leaves no editor open.
                Assert.Null(form.m_editor);
            }
        }
    }
}

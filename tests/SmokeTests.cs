using System.IO;
using Xunit;
namespace FFXII_IZJS_Editor.Tests
{
    public class SmokeTests
    {
        [Theory]
        [InlineData("sample.sav")]
        [InlineData("sample.psu")]
        [InlineData("sample.cbs")]
        [InlineData("sample.max")]
        public void Opens(string name)
        {
            string copy = Path.Combine(Path.GetTempPath(), "t_" + name);
            File.Copy(Path.Combine("data", name), copy, true);
            var editor = new Editor.SaveFileEditor(copy);
            Assert.Equal(12345, editor.Miscellaneous.Gil);
            editor.Miscellaneous.Gil = 777;
            editor.Save(copy);
            var again = new Editor.SaveFileEditor(copy);
            Assert.Equal(777, again.Miscellaneous.Gil);
        }
    }
}

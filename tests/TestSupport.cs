/*
 * What the tests share: fresh copies of the saves made for the tests (data/), the main window with
 * a save open, reflection access to the program's private controls and handlers, answers to the
 * modal dialogs the program shows, and the emulator stand-in as a child process.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FFXII_IZJS_Editor.UserControls;

namespace FFXII_IZJS_Editor.Tests
{
    internal static class TestSupport
    {
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string ConfigPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

        static TestSupport()
        {
            // Config keeps its file beside the running exe, here the test host; it goes to a
            // file of this run instead.
            RuntimeHelpers.RunClassConstructor(typeof(Config).TypeHandle);
            typeof(Config).GetField("m_configPath", ANY).SetValue(null, ConfigPath);
        }

        /// <summary>
        /// A copy of data/sample{extension} (or another data file) in a folder of its own.
        /// </summary>
        public static string CopyOfData(string fileName)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            File.Copy(Path.Combine(BinDir, "data", fileName), path);
            return path;
        }

        public static MainForm NewMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static MainForm OpenMainForm(string savePath)
        {
            MainForm form = NewMainForm();
            form.OpenSaveFile(savePath);
            return form;
        }

        /// <summary>
        /// Reads Config's file again, as a new start of the program would.
        /// </summary>
        public static void ReloadConfig()
        {
            foreach (string field in new[] { "m_xmlConfig", "m_lastOpenedProcess", "m_gilAddress", "m_gotoNextEditor", "m_expandNodesOnClick" })
                typeof(Config).GetField(field, ANY).SetValue(null, null);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, ANY).GetValue(target);
        }

        /// <summary>
        /// Calls a private method, such as an event handler, as the control's own event would.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, ANY).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static TreeNode FindNode(MainForm form, string text, string parentText = null)
        {
            TreeNodeCollection nodes = Get<TreeView>(form, "TV_NAVIGATION").Nodes;
            if (parentText != null)
                nodes = Find(nodes, parentText).Nodes;
            return Find(nodes, text);
        }

        private static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
                if (node.Text == text) return node;
            throw new ArgumentException("no node " + text);
        }

        /// <summary>
        /// Selects a node of the navigation tree and returns the panel the form then shows.
        /// </summary>
        public static UserControl Select(MainForm form, string text, string parentText = null)
        {
            Get<TreeView>(form, "TV_NAVIGATION").SelectedNode = FindNode(form, text, parentText);
            Application.DoEvents();
            return Get<UserControl>(form, "m_currentCtrl");
        }

        public static DataGridViewRow Row(DataGridView grid, int id)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if ((int)((System.Data.DataRowView)row.DataBoundItem)[0] == id) return row;
            throw new ArgumentException("no row " + id);
        }

        /// <summary>
        /// Clicks the middle of a shown cell through the grid's own mouse handling, as the user
        /// would.
        /// </summary>
        public static void ClickCell(DataGridView grid, int column, int row)
        {
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                Call(grid, handler, e);
        }

        /// <summary>
        /// Answers the next count modal dialogs shown on this thread, such as a message box, while
        /// the call that shows them runs.
        /// </summary>
        public static void AnswerDialogs(int count, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (!form.Modal || !form.Visible) continue;
                    if (--count == 0) timer.Dispose();
                    answer(form);
                    return;
                }
            };
            timer.Start();
        }

        public static void AnswerDialog(DialogResult result)
        {
            AnswerDialogs(1, form => form.DialogResult = result);
        }
    }

    /// <summary>
    /// The emulator stand-in holding a save; its memory is read and written here through
    /// /proc/PID/mem, apart from the program's own code.
    /// </summary>
    internal sealed class Emulator : IDisposable
    {
        public const int GilAddress = 0x2054AA08;

        public Emulator(string savePath)
        {
            Process = Process.Start(new ProcessStartInfo(Path.Combine(TestSupport.BinDir, "ps2emu"), "\"" + savePath + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // It prints a line once its memory holds the save.
            Process.StandardOutput.ReadLine();
        }

        public Process Process { get; private set; }

        public byte[] Read(int address, int length)
        {
            byte[] bytes = new byte[length];
            using (FileStream memory = new FileStream("/proc/" + Process.Id + "/mem", FileMode.Open, FileAccess.Read))
            {
                memory.Position = address;
                memory.Read(bytes, 0, length);
            }
            return bytes;
        }

        public int ReadInt32(int address)
        {
            return BitConverter.ToInt32(Read(address, 4), 0);
        }

        public void Write(int address, byte[] bytes)
        {
            using (FileStream memory = new FileStream("/proc/" + Process.Id + "/mem", FileMode.Open, FileAccess.Write))
            {
                memory.Position = address;
                memory.Write(bytes, 0, bytes.Length);
            }
        }

        public void Dispose()
        {
            Process.Kill();
            Process.WaitForExit();
        }
    }
}

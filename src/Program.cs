/*
 * Starts the main form with two error paths: exceptions raised on the UI thread go to
 * Application_ThreadException, and anything thrown while building MainForm or otherwise escaping
 * Application.Run is caught in Main. Both show the resource message with the exception text, then
 * end the application.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace FFXII_IZJS_Editor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // Both calls must come before any form is created; CatchException sends UI-thread
                // exceptions to the handler instead of the default dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Properties.Resources.STR_MSG_APP_ERROR, ex.Message),
                                "错误",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                               );
                Application.Exit();
            }
        }

        private static void Application_ThreadException(Object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(string.Format(Properties.Resources.STR_MSG_APP_ERROR, e.Exception.Message),
                            "错误",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                           );
            Application.Exit();
        }
    }
}

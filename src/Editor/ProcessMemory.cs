/*
 * A handle on another process, opened through kernel32's OpenProcess with the access that reading,
 * writing and querying its memory need. A zero handle means the process could not be opened, and
 * CanReadWriteMemory then reports false. The handle is closed when the object is collected.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace FFXII_IZJS_Editor.Editor
{
    internal class ProcessMemory
    {
        #region Constants
        private const int PROCESS_VM_OPERATION = 0x0008;
        private const int PROCESS_VM_READ = 0x0010;
        private const int PROCESS_VM_WRITE = 0x0020;
        private const int PROCESS_QUERY_INFORMATION = 0x0400;
        #endregion

        #region Private Fields
        private IntPtr m_processHandle;
        private string m_processName;
        #endregion

        #region Public Constructors
        public ProcessMemory(Process process)
        {
            m_processName = process.ProcessName;
            m_processHandle = OpenProcess(PROCESS_VM_OPERATION | PROCESS_VM_READ | PROCESS_VM_WRITE | PROCESS_QUERY_INFORMATION,
                                          false, process.Id);
        }

        ~ProcessMemory()
        {
            if (m_processHandle != IntPtr.Zero)
                CloseHandle(m_processHandle);
        }
        #endregion

        #region Properties
        public IntPtr ProcessHandle
        {
            get { return m_processHandle; }
        }

        public bool CanReadWriteMemory
        {
            get { return m_processHandle != IntPtr.Zero; }
        }

        public string ProcessName
        {
            get { return m_processName; }
        }
        #endregion

        #region External
        [DllImport("KERNEL32.DLL")]
        private static extern IntPtr OpenProcess(int dwDesiredAccess, bool bInheritHandle, int dwProcessId);

        [DllImport("KERNEL32.DLL")]
        private static extern bool CloseHandle(IntPtr hObject);
        #endregion
    }
}

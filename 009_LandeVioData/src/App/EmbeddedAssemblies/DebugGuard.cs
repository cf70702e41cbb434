namespace App.EmbeddedAssemblies
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    ///  Detects attached debuggers.
    /// </summary>
    internal sealed class DebugGuard
    {
        internal const uint ProcessQueryInformation = 1024u;
        internal const uint ProcessDupHandle = 64u;
        internal const int NoInheritHandle = 0;

        /// <summary>
        /// Static flag written by the window enumeration callback, so concurrent checks share and
        /// overwrite it.
        /// </summary>
        private static bool debuggerWindowFound;

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError(uint errorCode);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int CloseHandle(IntPtr handle);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess(uint desiredAccess, int inheritHandle, uint processId);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint GetCurrentProcessId();

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string fileName);

        /// <summary>
        /// Several GetProcAddress imports share one entry point, each declaring a different
        /// delegate return type so the function pointer is marshalled straight to the matching
        /// signature.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern QueryProcessInfoDelegate GetProcAddressQueryProcessInfo(IntPtr module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern QueryDebugPortDelegate GetProcAddressQueryDebugPort(IntPtr module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern CheckRemoteDebuggerPresentDelegate GetProcAddressCheckRemoteDebugger(IntPtr module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern IsDebuggerPresentDelegate GetProcAddressIsDebuggerPresent(IntPtr module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern OutputDebugStringDelegate GetProcAddressOutputDebugString(IntPtr module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern EnumWindowsDelegate GetProcAddressEnumWindows(IntPtr module, string procName);

        /// <summary>
        /// Returns the number of characters copied, or zero on failure, in which case the buffer
        /// stays empty.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        internal static extern int GetClassName(IntPtr wnd, StringBuilder className, int maxCount);

        #region Public Methods and Operators

        /// <summary>
        ///  The check for debuggers.
        /// </summary>
        internal static void ThrowIfDebugged()
        {
            // Any positive result aborts the caller with a plain Exception; a negative result
            // returns without effect.
            if (IsDebuggerDetected())
            {
                throw new Exception(ResourceStrings.GetString(3748));
            }
        }

        /// <summary>
        ///  The debugger check.
        /// </summary>
        /// <returns> The <see cref="bool" /> . </returns>
        internal static bool IsDebuggerDetected()
        {
            // The checks run cheapest first and return on the first hit. Any unexpected exception
            // ends the whole check as "not detected".
            try
            {
                if (Debugger.IsAttached)
                {
                    return true;
                }

                var num = LoadLibrary(ResourceStrings.GetString(3892));
                var isDebuggerPresent = GetProcAddressIsDebuggerPresent(num, ResourceStrings.GetString(3917));
                // A null delegate means the export was not found, so this check is skipped rather
                // than treated as a hit.
                if (isDebuggerPresent != null)
                {
                    if (isDebuggerPresent() != 0)
                    {
                        return true;
                    }
                }

                var thisProcessId = GetCurrentProcessId();
                // The handle is only needed for the remote-debugger query. The finally block
                // closes it even when that query returns early.
                var hProcess = OpenProcess(ProcessQueryInformation, 0, thisProcessId);
                if (hProcess != IntPtr.Zero)
                {
                    try
                    {
                        // The export is looked up in the module loaded above, so that library must
                        // stay loaded until here.
                        var pDN = GetProcAddressCheckRemoteDebugger(num, ResourceStrings.GetString(3952));
                        if (pDN != null)
                        {
                            var value = 0;
                            // Reports a hit only when the call itself succeeds (nonzero) and the
                            // output flag is set.
                            if (pDN(hProcess, ref value) != 0 && value != 0)
                            {
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        CloseHandle(hProcess);
                    }
                }

                var flag = false;
                try
                {
                    // Closing a handle value the process never opened normally just fails with an
                    // error code. An exception here is taken as a sign that a debugger is
                    // attached.
                    CloseHandle(new IntPtr(0x12345678));
                }
                catch
                {
                    flag = true;
                }

                if (flag)
                {
                    return true;
                }

                try
                {
                    var handle = LoadLibrary(ResourceStrings.GetString(4005));
                    var enumWindows = GetProcAddressEnumWindows(handle, ResourceStrings.GetString(4026));
                    if (enumWindows != null)
                    {
                        // The flag is reset before every enumeration so a result from an earlier
                        // run cannot leak into this one.
                        debuggerWindowFound = false;
                        // Enumeration runs synchronously; the callback sets the flag before this
                        // call returns.
                        enumWindows(new EnumWindowsCallback(EnumWindowsHandler), IntPtr.Zero);
                        if (debuggerWindowFound)
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }

            return false;
        }

        #endregion

        /// <summary>
        /// The debugger window handler.
        /// </summary>
        /// <param name="wnd">
        /// The wnd.
        /// </param>
        /// <param name="lParam">
        /// The l param.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private static int EnumWindowsHandler(IntPtr wnd, IntPtr lParam)
        {
            // The array holds a single class name; more entries would each be compared the same
            // way.
            string[] debuggingFragment = {
                                             ResourceStrings.GetString(3733)
            };
            var str = GetWindowClassName(wnd);
            foreach (var str2 in debuggingFragment)
            {
                // Compares the whole class name ignoring case, not a substring, so only an exact
                // match counts.
                if (string.Compare(str, str2, true) == 0)
                {
                    debuggerWindowFound = true;
                    // Returning zero stops the window enumeration early once a match is found.
                    return 0;
                }
            }

            // Returning nonzero continues the enumeration to the next window.
            return 1;
        }

        /// <summary>
        /// The get class name.
        /// </summary>
        /// <param name="wnd">
        /// The wnd.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal static string GetWindowClassName(IntPtr wnd)
        {
            // A 260-character buffer; class names longer than that are cut off.
            var word = new StringBuilder(260);
            // The return value is unused; a failed call yields an empty string, which matches no
            // entry.
            var num = GetClassName(wnd, word, word.Capacity);
            return word.ToString();
        }

        /// <summary>
        /// The basic process information.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal sealed class ProcessBasicInformation
        {
            /// <summary>
            /// Field order and pointer-sized fields must follow the native layout, because the
            /// struct is marshalled sequentially.
            /// </summary>
            internal IntPtr Reserved1;
            internal IntPtr PebBaseAddress;
            internal IntPtr Reserved2;
            internal IntPtr Reserved3;
            internal IntPtr UniqueProcessId;
            internal IntPtr InheritedFromUniqueProcessId;
        }

        internal delegate int EnumWindowsDelegate(EnumWindowsCallback lpEnumFunc, IntPtr lParam);

        internal delegate int IsDebuggerPresentDelegate();

        internal delegate void OutputDebugStringDelegate([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);

        internal delegate int EnumWindowsCallback(IntPtr wnd, IntPtr lParam);

        internal delegate int QueryDebugPortDelegate(IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);

        internal delegate int QueryProcessInfoDelegate(IntPtr ProcessHandle, int ProcessInformationClass, ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);

        internal delegate int CheckRemoteDebuggerPresentDelegate(IntPtr hProcess, ref int pbDebuggerPresent);
    }
}

/*
 * Wraps the native window, GDI and shell calls the program makes in static methods with the native
 * signatures. Each wrapper checks IsWindows and either forwards to the private Native imports or
 * imitates the call with Windows Forms objects found by handle through Control.FromHandle. The
 * imitation keeps its own state in static tables: format bits per list view column, icons handed
 * out by handle, and made-up memory device contexts with their selected bitmaps. Calls that pair
 * up on Windows must pair up here too: CreateCompatibleDC with DeleteDC, SHGetFileInfo icons with
 * DestroyIcon, and SetRedraw off with on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelnoTia.Windows.PInvokes
{
    /// <summary>
    /// user32/gdi32/shell32 calls used by the program. On NT they go to Windows; elsewhere (Mono)
    /// there is no user32/shell32, so each call gives the same effect through Windows Forms,
    /// System.Drawing and Microsoft.Win32.Registry.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Only PlatformID.Win32NT counts; every other platform takes the imitated path. The value
        /// is checked on each call, not cached.
        /// </summary>
        static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        #region Constants, enums and structures

        /// <summary>
        /// Used with UpdateLayeredWindow and BLENDFUNCTION. Off Windows only SourceConstantAlpha of
        /// the blend is read.
        /// </summary>
        public const int WS_EX_LAYERED = 0x00080000;
        public const int ULW_ALPHA = 0x00000002;
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;

        /// <summary>
        /// The imitation compares msg, mask and fmt against these same numbers, so they must keep
        /// their native values.
        /// </summary>
        public const int WM_SETREDRAW = 0x000B;
        public const int LVM_GETHEADER = 0x101F;
        public const int HDM_GETITEM = 0x120B;
        public const int HDM_SETITEM = 0x120C;
        public const int HDI_FORMAT = 0x0004;
        public const int HDF_SORTDOWN = 0x0200;
        public const int HDF_SORTUP = 0x0400;

        public enum WindowMessages : int
        {
            WM_DESTROY = 0x0002,
            WM_CLOSE = 0x0010,
        }

        /// <summary>
        /// Typed aliases of the constants above, so callers can pass either form.
        /// </summary>
        public enum HeaderItemMask : int
        {
            Format = HDI_FORMAT,
        }

        public enum HeaderItemMessages : int
        {
            HDM_GETITEMW = HDM_GETITEM,
            HDM_SETITEMW = HDM_SETITEM,
        }

        [Flags]
        public enum HeaderItemFormat : int
        {
            HDF_SORTDOWN = Win32.HDF_SORTDOWN,
            HDF_SORTUP = Win32.HDF_SORTUP,
        }

        /// <summary>
        /// Each style has a long MB_ name and a short alias with the same value. Off Windows,
        /// dwStyle is split into buttons (bits 0–3), icon (bits 4–7) and default button (bits
        /// 8–11); MB_SETFOREGROUND lies outside all three and does nothing there.
        /// </summary>
        [Flags]
        public enum MSGBOX_FLAGS : uint
        {
            MB_OK = 0x00000000, OK = MB_OK,
            MB_OKCANCEL = 0x00000001, OKCANCEL = MB_OKCANCEL,
            MB_ABORTRETRYIGNORE = 0x00000002, ABORTRETRYIGNORE = MB_ABORTRETRYIGNORE,
            MB_YESNOCANCEL = 0x00000003, YESNOCANCEL = MB_YESNOCANCEL,
            MB_YESNO = 0x00000004, YESNO = MB_YESNO,
            MB_RETRYCANCEL = 0x00000005, RETRYCANCEL = MB_RETRYCANCEL,
            MB_STOP = 0x00000010, ICONHAND = MB_STOP,
            MB_QUESTION = 0x00000020, ICONQUESTION = MB_QUESTION,
            MB_WARNING = 0x00000030, ICONEXCLAMATION = MB_WARNING,
            MB_INFORMATION = 0x00000040, ICONASTERISK = MB_INFORMATION,
            MB_DEFBUTTON1 = 0x00000000, DEFBUTTON1 = MB_DEFBUTTON1,
            MB_DEFBUTTON2 = 0x00000100, DEFBUTTON2 = MB_DEFBUTTON2,
            MB_DEFBUTTON3 = 0x00000200, DEFBUTTON3 = MB_DEFBUTTON3,
            MB_SETFOREGROUND = 0x00010000, SETFOREGROUND = MB_SETFOREGROUND,
        }

        /// <summary>
        /// Flags for uFlags of SHGetFileInfo. The imitation acts on SMALLICON, USEFILEATTRIBUTES,
        /// ICON, DISPLAYNAME and TYPENAME.
        /// </summary>
        [Flags]
        public enum FILE_INFO_FLAGS : uint
        {
            SHGFI_SMALLICON = 0x000000001,
            SHGFI_OPENICON = 0x000000002,
            SHGFI_USEFILEATTRIBUTES = 0x000000010,
            SHGFI_ADDOVERLAYS = 0x000000020,
            SHGFI_ICON = 0x000000100,
            SHGFI_DISPLAYNAME = 0x000000200,
            SHGFI_TYPENAME = 0x000000400,
        }

        /// <summary>
        /// Of these, only DIRECTORY is tested by the imitation.
        /// </summary>
        [Flags]
        public enum FILE_ATTRIBUTES : uint
        {
            DIRECTORY = 0x00000010,
            NORMAL = 0x00000080,
        }

        /// <summary>
        /// Passed by reference to native code, so field order, types and CharSet must stay as
        /// declared. The native call needs cbSize set to the marshalled size; the imitation reads
        /// only hwndOwner, lpszText, lpszCaption and dwStyle.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MSGBOXPARAMS
        {
            public uint cbSize;
            public IntPtr hwndOwner;
            public IntPtr hInstance;
            public string lpszText;
            public string lpszCaption;
            public uint dwStyle;
            public IntPtr lpszIcon;
            public IntPtr dwContextHelpId;
            public IntPtr lpfnMsgBoxCallback;
            public uint dwLanguageId;
        }

        /// <summary>
        /// Off Windows only mask is read, and only fmt is read or written.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct HDITEM
        {
            public int mask;
            public int cxy;
            public IntPtr pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public IntPtr lParam;
            public int iImage;
            public int iOrder;
            public uint type;
            public IntPtr pvFilter;
        }

        /// <summary>
        /// Both strings are inline fixed buffers of 260 and 80 characters, matching the native
        /// structure's size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShellFileInfo
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
            public POINT(int x, int y) { this.x = x; this.y = y; }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SIZE
        {
            public int cx;
            public int cy;
            public SIZE(int cx, int cy) { this.cx = cx; this.cy = cy; }
        }

        /// <summary>
        /// Pack 1 keeps the four bytes together with no padding, as a 4-byte native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        #endregion

        #region Native entry points (Windows only)

        /// <summary>
        /// Kept private so that every call goes through a wrapper below, which picks the native or
        /// the imitated path.
        /// </summary>
        static class Native
        {
            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            public static extern int MessageBoxIndirect(ref MSGBOXPARAMS lpMsgBoxParams);
            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
            [DllImport("user32.dll")]
            public static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);
            [DllImport("user32.dll")]
            public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
            /// <summary>
            /// The same SendMessage export declared again with lParam as ref HDITEM, so the
            /// structure is marshalled in and copied back out.
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            public static extern IntPtr SendMessageITEM(IntPtr hWnd, int msg, IntPtr wParam, ref HDITEM lParam);
            [DllImport("user32.dll")]
            public static extern bool SetForegroundWindow(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern bool GetKeyboardState(byte[] lpKeyState);
            [DllImport("user32.dll")]
            public static extern int ToAscii(int uVirtKey, int uScanCode, byte[] lpbKeyState, byte[] lpwTransKey, int fuState);
            [DllImport("user32.dll")]
            public static extern bool DestroyIcon(IntPtr hIcon);
            [DllImport("user32.dll")]
            public static extern IntPtr GetDC(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
            [DllImport("user32.dll")]
            public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc, ref POINT pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);
            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
            [DllImport("gdi32.dll")]
            public static extern bool DeleteDC(IntPtr hdc);
            [DllImport("gdi32.dll")]
            public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
            [DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr hObject);
            [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
            public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref ShellFileInfo psfi, uint cbFileInfo, uint uFlags);
        }

        #endregion

        #region Message boxes and windows

        /// <summary>
        /// Shows the box described by the parameters and returns the DialogResult number of the
        /// button pressed. Off Windows the style bits are turned back into MessageBox.Show's enums.
        /// </summary>
        public static int MessageBoxIndirect(ref MSGBOXPARAMS lpMsgBoxParams)
        {
            if (IsWindows)
                return Native.MessageBoxIndirect(ref lpMsgBoxParams);

            // Example: dwStyle 0x24 gives buttons 4 (YesNo), icon 0x20 (Question) and default
            // button 0 (Button1). The MB_ numbers equal the Windows Forms enum values, so plain
            // casts are enough.
            uint style = lpMsgBoxParams.dwStyle;
            MessageBoxButtons buttons = (MessageBoxButtons)(style & 0x0F);
            MessageBoxIcon icon = (MessageBoxIcon)(style & 0xF0);
            MessageBoxDefaultButton defaultButton = (MessageBoxDefaultButton)(style & 0xF00);
            // A handle that is not a Windows Forms control gives a null owner, so the box shows
            // without an owner.
            IWin32Window owner = lpMsgBoxParams.hwndOwner == IntPtr.Zero ? null : Control.FromHandle(lpMsgBoxParams.hwndOwner);

            // The DialogResult numbers equal the native IDOK, IDYES and similar codes, so both
            // paths return the same values.
            return (int)MessageBox.Show(owner, lpMsgBoxParams.lpszText, lpMsgBoxParams.lpszCaption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Off Windows the open forms are searched: class "#32770" (the dialog class) matches the
        /// framework's own dialogs such as message boxes, a null class matches any form.
        /// </summary>
        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            if (IsWindows)
                return Native.FindWindow(lpClassName, lpWindowName);

            // With no handle to skip, the first visible match is returned.
            Form form = FindForm(lpClassName, lpWindowName, IntPtr.Zero);
            return form == null ? IntPtr.Zero : form.Handle;
        }

        /// <summary>
        /// Finds the next top-level window after hwndChildAfter (zero: the first), so a loop can
        /// visit every matching window once. Off Windows the open forms are searched as in
        /// FindWindow.
        /// </summary>
        public static IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow)
        {
            if (IsWindows)
                return Native.FindWindowEx(hwndParent, hwndChildAfter, lpszClass, lpszWindow);

            // Passing each result back as hwndChildAfter walks the forms in Application.OpenForms
            // order.
            Form form = FindForm(lpszClass, lpszWindow, hwndChildAfter);
            return form == null ? IntPtr.Zero : form.Handle;
        }

        /// <summary>
        /// When after is non-zero, forms are skipped up to and including the one with that handle,
        /// and matching starts with the next; if no open form has that handle, the result is null.
        /// Hidden or disposed forms never match, and a null title matches any.
        /// </summary>
        static Form FindForm(string className, string title, IntPtr after)
        {
            bool past = after == IntPtr.Zero;
            foreach (Form form in Application.OpenForms)
            {
                if (!past)
                {
                    // IsHandleCreated is tested first, so reading Handle never forces a handle
                    // onto a form that has none.
                    past = form.IsHandleCreated && form.Handle == after;
                    continue;
                }
                if (form.IsDisposed || !form.Visible)
                    continue;
                if (className == "#32770" && form.GetType().Assembly != typeof(Form).Assembly)
                    continue;
                if (title == null || form.Text == title)
                    return form;
            }
            return null;
        }

        /// <summary>
        /// Off Windows WM_CLOSE and WM_DESTROY close the form; other messages are not handled.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (IsWindows)
                return Native.PostMessage(hWnd, msg, wParam, lParam);

            Form form = Control.FromHandle(hWnd) as Form;
            // Anything other than a form receiving WM_CLOSE or WM_DESTROY returns false. Both
            // messages close the form in the same way.
            if (form == null || (msg != (int)WindowMessages.WM_CLOSE && msg != (int)WindowMessages.WM_DESTROY))
                return false;

            // Hide keeps the form off screen even when a FormClosing handler cancels the close.
            // The IsDisposed check covers a form that is already gone by the time the posted call
            // runs.
            MethodInvoker close = delegate
            {
                if (!form.IsDisposed)
                {
                    form.Close();
                    form.Hide();
                }
            };
            // A form must be touched on its own thread. BeginInvoke also keeps the call
            // asynchronous, like a real post; on the form's own thread it closes at once.
            if (form.InvokeRequired)
                form.BeginInvoke(close);
            else
                close();
            return true;
        }

        /// <summary>
        /// Brings the window with the given title to the front; false when there is none.
        /// </summary>
        public static bool ActiveWindowByName(string className, string windowName)
        {
            if (IsWindows)
            {
                IntPtr hWnd = Native.FindWindow(className, windowName);
                // SetForegroundWindow runs only when a window was found, so a zero handle gives
                // false without a second native call.
                return hWnd != IntPtr.Zero && Native.SetForegroundWindow(hWnd);
            }

            Form form = FindForm(className, windowName, IntPtr.Zero);
            if (form == null)
                return false;
            // Form.Activate brings the form to the front and gives it focus.
            form.Activate();
            return true;
        }

        /// <summary>
        /// Controls whose layout SetRedraw has suspended. The set keeps repeated off or on calls
        /// from unbalancing SuspendLayout and ResumeLayout.
        /// </summary>
        static readonly HashSet<Control> redrawOff = new HashSet<Control>();

        /// <summary>
        /// Turns drawing of a control off and on (WM_SETREDRAW). Off Windows the control's layout is
        /// suspended while off and it is laid out and repainted when turned on again.
        /// </summary>
        public static void SetRedraw(IntPtr hWnd, bool redraw)
        {
            if (IsWindows)
            {
                Native.SendMessage(hWnd, WM_SETREDRAW, new IntPtr(redraw ? 1 : 0), IntPtr.Zero);
                return;
            }

            // A handle that is not a Windows Forms control is ignored.
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return;
            lock (redrawOff)
            {
                // Example: off, off, on suspends once and resumes once, and an on with no earlier
                // off does nothing. The lock guards the shared set.
                if (!redraw && redrawOff.Add(control))
                {
                    control.SuspendLayout();
                }
                else if (redraw && redrawOff.Remove(control))
                {
                    control.ResumeLayout(true);
                    control.Invalidate(true);
                }
            }
        }

        #endregion

        #region List view header sort arrows

        /// <summary>
        /// Header item format bits per list view column, kept off Windows where the list view
        /// draws its own header.
        /// </summary>
        static readonly ConditionalWeakTable<ListView, Dictionary<int, int>> headerFormats = new ConditionalWeakTable<ListView, Dictionary<int, int>>();

        /// <summary>
        /// Both marks are two characters long, so removing SortUpMark.Length characters strips
        /// either one.
        /// </summary>
        const string SortUpMark = " \u25B2";
        const string SortDownMark = " \u25BC";

        /// <summary>
        /// Goes through the SendMessage wrapper, so off Windows the list view's own handle comes
        /// back and SendMessageITEM accepts it as the header.
        /// </summary>
        public static IntPtr GetListViewHeader(IntPtr listViewHandle)
        {
            return SendMessage(listViewHandle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Off Windows only LVM_GETHEADER is answered; the list view itself stands for its header.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (IsWindows)
                return Native.SendMessage(hWnd, msg, wParam, lParam);

            // Any other message or control gives zero, which reads as failure.
            if (msg == LVM_GETHEADER && Control.FromHandle(hWnd) is ListView)
                return hWnd;
            return IntPtr.Zero;
        }

        /// <summary>
        /// HDM_GETITEM/HDM_SETITEM on a header. Off Windows the format bits are kept per column
        /// and the sort arrow is shown as a mark after the column's text.
        /// </summary>
        public static IntPtr SendMessageITEM(IntPtr hWnd, int msg, IntPtr wParam, ref HDITEM lParam)
        {
            if (IsWindows)
                return Native.SendMessageITEM(hWnd, msg, wParam, ref lParam);

            ListView listView = Control.FromHandle(hWnd) as ListView;
            int column = wParam.ToInt32();
            // A handle that is not a list view, a column out of range, or a mask without
            // HDI_FORMAT returns zero and leaves lParam untouched.
            if (listView == null || column < 0 || column >= listView.Columns.Count || (lParam.mask & HDI_FORMAT) == 0)
                return IntPtr.Zero;

            // Created on first use for each list view. ConditionalWeakTable holds its key weakly,
            // so the entry goes away with the list view.
            Dictionary<int, int> formats = headerFormats.GetOrCreateValue(listView);
            if (msg == HDM_GETITEM)
            {
                int fmt;
                // A column that was never set reports its TextAlign. HorizontalAlignment's Left 0,
                // Right 1 and Center 2 equal the header's native left, right and centre format
                // values.
                if (!formats.TryGetValue(column, out fmt))
                    fmt = (int)listView.Columns[column].TextAlign;
                lParam.fmt = fmt;
                return new IntPtr(1);
            }
            if (msg == HDM_SETITEM)
            {
                // Later HDM_GETITEM calls for this column return this stored value.
                formats[column] = lParam.fmt;
                ColumnHeader header = listView.Columns[column];
                string text = header.Text ?? string.Empty;
                // Any earlier mark is stripped before the new one is added, so marks never pile
                // up. Example: "Name" set with HDF_SORTUP becomes "Name" plus SortUpMark; set
                // again with HDF_SORTDOWN it loses that mark and gains SortDownMark; with neither
                // bit it goes back to "Name".
                if (text.EndsWith(SortUpMark) || text.EndsWith(SortDownMark))
                    text = text.Substring(0, text.Length - SortUpMark.Length);
                // If both bits are set, the up mark wins.
                if ((lParam.fmt & HDF_SORTUP) != 0)
                    text += SortUpMark;
                else if ((lParam.fmt & HDF_SORTDOWN) != 0)
                    text += SortDownMark;
                header.Text = text;
                return new IntPtr(1);
            }
            return IntPtr.Zero;
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// Off Windows the state of Shift, Control, Alt and Caps Lock is filled in from Windows Forms.
        /// </summary>
        public static bool GetKeyboardState(byte[] lpKeyState)
        {
            if (IsWindows)
                return Native.GetKeyboardState(lpKeyState);

            // Every other key reads as up and not toggled. The array is indexed by virtual key
            // code, so it needs at least 21 entries here (CapsLock is 20); the native call fills
            // 256.
            Array.Clear(lpKeyState, 0, lpKeyState.Length);
            Keys modifiers = Control.ModifierKeys;
            // The high bit 0x80 marks a key as down and the low bit 0x01 marks a toggle key as on;
            // ToAscii tests these same bits.
            if ((modifiers & Keys.Shift) != 0) lpKeyState[(int)Keys.ShiftKey] = 0x80;
            if ((modifiers & Keys.Control) != 0) lpKeyState[(int)Keys.ControlKey] = 0x80;
            if ((modifiers & Keys.Alt) != 0) lpKeyState[(int)Keys.Menu] = 0x80;
            if (Control.IsKeyLocked(Keys.CapsLock)) lpKeyState[(int)Keys.CapsLock] = 0x01;
            return true;
        }

        /// <summary>
        /// Translates a virtual key into a character for a US keyboard layout off Windows. Returns
        /// 1 when one character was written, else 0.
        /// </summary>
        public static int ToAscii(int uVirtKey, int uScanCode, byte[] lpbKeyState, byte[] lpwTransKey, int fuState)
        {
            if (IsWindows)
                return Native.ToAscii(uVirtKey, uScanCode, lpbKeyState, lpwTransKey, fuState);

            // Only the Shift, CapsLock, Control and Menu entries of lpbKeyState are read.
            bool shift = (lpbKeyState[(int)Keys.ShiftKey] & 0x80) != 0;
            bool caps = (lpbKeyState[(int)Keys.CapsLock] & 0x01) != 0;
            // With Control or Alt held, no character is produced at all.
            if ((lpbKeyState[(int)Keys.ControlKey] & 0x80) != 0 || (lpbKeyState[(int)Keys.Menu] & 0x80) != 0)
                return 0;

            char c = '\0';
            Keys key = (Keys)uVirtKey;
            // Keys values equal virtual key codes, so the offset from Keys.A gives the letter.
            // Shift and Caps Lock cancel each other: Shift+C with Caps Lock on gives 'c'.
            if (key >= Keys.A && key <= Keys.Z)
                c = (char)((shift ^ caps ? 'A' : 'a') + (key - Keys.A));
            else if (key >= Keys.D0 && key <= Keys.D9)
                c = shift ? ")!@#$%^&*("[key - Keys.D0] : (char)('0' + (key - Keys.D0));
            else if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                c = (char)('0' + (key - Keys.NumPad0));
            else
            {
                switch (key)
                {
                    case Keys.Space: c = ' '; break;
                    case Keys.Enter: c = '\r'; break;
                    case Keys.Tab: c = '\t'; break;
                    case Keys.Back: c = '\b'; break;
                    case Keys.Escape: c = (char)27; break;
                    case Keys.Multiply: c = '*'; break;
                    case Keys.Add: c = '+'; break;
                    case Keys.Subtract: c = '-'; break;
                    case Keys.Decimal: c = '.'; break;
                    case Keys.Divide: c = '/'; break;
                    case Keys.OemSemicolon: c = shift ? ':' : ';'; break;
                    case Keys.Oemplus: c = shift ? '+' : '='; break;
                    case Keys.Oemcomma: c = shift ? '<' : ','; break;
                    case Keys.OemMinus: c = shift ? '_' : '-'; break;
                    case Keys.OemPeriod: c = shift ? '>' : '.'; break;
                    case Keys.OemQuestion: c = shift ? '?' : '/'; break;
                    case Keys.Oemtilde: c = shift ? '~' : '`'; break;
                    case Keys.OemOpenBrackets: c = shift ? '{' : '['; break;
                    case Keys.OemPipe: c = shift ? '|' : '\\'; break;
                    case Keys.OemCloseBrackets: c = shift ? '}' : ']'; break;
                    case Keys.OemQuotes: c = shift ? '"' : '\''; break;
                }
            }
            // A key with no mapping writes nothing and returns 0.
            if (c == '\0')
                return 0;
            // Only the first byte is written; every character produced is below 128, so it fits in
            // one byte.
            lpwTransKey[0] = (byte)c;
            return 1;
        }

        #endregion

        #region Shell file information

        /// <summary>
        /// Icons handed out off Windows, kept alive until DestroyIcon releases their handle.
        /// </summary>
        static readonly Dictionary<IntPtr, Icon> shellIcons = new Dictionary<IntPtr, Icon>();

        /// <summary>
        /// Off Windows: the icon comes from Icon.ExtractAssociatedIcon for an existing file (else
        /// the system's default icon), the type name from the ProgID registered for the extension
        /// in HKEY_CLASSES_ROOT (else "EXT File", or "File folder" for folders).
        /// </summary>
        public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref ShellFileInfo psfi, uint cbFileInfo, uint uFlags)
        {
            if (IsWindows)
                return Native.SHGetFileInfo(pszPath, dwFileAttributes, ref psfi, cbFileInfo, uFlags);

            FILE_INFO_FLAGS flags = (FILE_INFO_FLAGS)uFlags;
            // With SHGFI_USEFILEATTRIBUTES the path need not exist: the answer comes from the name
            // and dwFileAttributes alone, and no file icon is extracted.
            bool useAttributes = (flags & FILE_INFO_FLAGS.SHGFI_USEFILEATTRIBUTES) != 0;
            // A folder asked for by its attribute is answered even where the path (say C:\Windows)
            // is not found here.
            bool isFolder = (dwFileAttributes & (uint)FILE_ATTRIBUTES.DIRECTORY) != 0 || (!useAttributes && Directory.Exists(pszPath));
            // A path that does not exist, asked for without that flag, fails with zero.
            if (!useAttributes && !isFolder && !File.Exists(pszPath))
                return IntPtr.Zero;

            // Example: "report.TXT" gives ".TXT", which the type lookup turns into "TXT File" when
            // the registry has no entry.
            string extension = isFolder ? string.Empty : (Path.GetExtension(pszPath) ?? string.Empty);
            // A name that starts with a dot but has no extension from GetExtension is used whole
            // as the extension.
            if (extension.Length == 0 && !isFolder && pszPath != null && pszPath.StartsWith("."))
                extension = pszPath;

            if ((flags & FILE_INFO_FLAGS.SHGFI_DISPLAYNAME) != 0)
                psfi.szDisplayName = Path.GetFileName((pszPath ?? string.Empty).TrimEnd('/', '\\'));

            if ((flags & FILE_INFO_FLAGS.SHGFI_TYPENAME) != 0)
                psfi.szTypeName = isFolder ? "File folder" : GetTypeName(extension);

            if ((flags & FILE_INFO_FLAGS.SHGFI_ICON) != 0)
            {
                Icon icon = null;
                if (!isFolder && !useAttributes)
                {
                    try { icon = Icon.ExtractAssociatedIcon(pszPath); }
                    catch (Exception) { }
                }
                // Folders, attribute-only requests and files whose icon cannot be read get a stock
                // system icon.
                if (icon == null)
                    icon = isFolder ? SystemIcons.Application : SystemIcons.WinLogo;
                // Only the width is used, for both sides, so the icon always comes out square.
                int size = (flags & FILE_INFO_FLAGS.SHGFI_SMALLICON) != 0 ? SystemInformation.SmallIconSize.Width : SystemInformation.IconSize.Width;
                // new Icon with a size picks the closest image the source holds. When that still
                // differs from the size asked for, the image is scaled through a bitmap to the
                // exact size.
                icon = new Icon(icon, size, size);
                if (icon.Width != size)
                {
                    using (Bitmap bitmap = new Bitmap(icon.ToBitmap(), size, size))
                        icon = Icon.FromHandle(bitmap.GetHicon());
                }
                // The icon is stored under its handle so that DestroyIcon can find and dispose it.
                // Until then, the dictionary keeps it from being collected.
                lock (shellIcons)
                {
                    psfi.hIcon = icon.Handle;
                    shellIcons[psfi.hIcon] = icon;
                }
            }
            // Any non-zero result means success.
            return new IntPtr(1);
        }

        /// <summary>
        /// The ProgID's description, looked up per user first and then machine-wide (Mono keeps
        /// HKEY_CLASSES_ROOT apart from the two Software\Classes keys).
        /// </summary>
        static string GetTypeName(string extension)
        {
            // Folders never get here; a name with no extension gets the plain "File".
            if (extension.Length == 0)
                return "File";
            Microsoft.Win32.RegistryKey[] roots = new Microsoft.Win32.RegistryKey[] { Microsoft.Win32.Registry.CurrentUser, Microsoft.Win32.Registry.LocalMachine };
            foreach (Microsoft.Win32.RegistryKey root in roots)
            {
                try
                {
                    using (Microsoft.Win32.RegistryKey classes = root.OpenSubKey(@"Software\Classes"))
                    {
                        // A root without Software\Classes, or one that throws when read, is passed
                        // over for the next.
                        string typeName = classes == null ? null : GetTypeName(classes, extension);
                        if (!string.IsNullOrEmpty(typeName))
                            return typeName;
                    }
                }
                catch (Exception) { }
            }
            // HKEY_CLASSES_ROOT is tried only after both per-user and machine-wide lookups give
            // nothing.
            try
            {
                string typeName = GetTypeName(Microsoft.Win32.Registry.ClassesRoot, extension);
                if (!string.IsNullOrEmpty(typeName))
                    return typeName;
            }
            catch (Exception) { }
            // The last fallback, for example ".tar" becomes "TAR File".
            return extension.TrimStart('.').ToUpperInvariant() + " File";
        }

        /// <summary>
        /// Makes two reads: the extension key's default value names a ProgID, and that ProgID key's
        /// default value is the description. A missing key or empty value at either step gives
        /// null, so the caller tries the next root.
        /// </summary>
        static string GetTypeName(Microsoft.Win32.RegistryKey classes, string extension)
        {
            using (Microsoft.Win32.RegistryKey extKey = classes.OpenSubKey(extension))
            {
                string progId = extKey == null ? null : extKey.GetValue(null) as string;
                if (string.IsNullOrEmpty(progId))
                    return null;
                using (Microsoft.Win32.RegistryKey progKey = classes.OpenSubKey(progId))
                    return progKey == null ? null : progKey.GetValue(null) as string;
            }
        }

        public static bool DestroyIcon(IntPtr hIcon)
        {
            if (IsWindows)
                return Native.DestroyIcon(hIcon);

            Icon icon;
            lock (shellIcons)
            {
                // A handle not handed out by SHGetFileInfo, or one already destroyed, gives false.
                // The entry is removed under the lock and the icon is disposed outside it.
                if (!shellIcons.TryGetValue(hIcon, out icon))
                    return false;
                shellIcons.Remove(hIcon);
            }
            icon.Dispose();
            return true;
        }

        #endregion

        #region Layered windows

        /// <summary>
        /// A memory device context off Windows: only the bitmap selected into it is kept.
        /// </summary>
        class MemoryDC
        {
            public IntPtr Bitmap;
        }

        /// <summary>
        /// Made-up device contexts keyed by handle. lastDC only counts up, so a handle is not
        /// handed out twice while its count lasts.
        /// </summary>
        static readonly Dictionary<IntPtr, MemoryDC> memoryDCs = new Dictionary<IntPtr, MemoryDC>();
        static int lastDC;

        public static IntPtr GetDC(IntPtr hWnd)
        {
            if (IsWindows)
                return Native.GetDC(hWnd);
            // A placeholder for the window's DC. Memory DC handles count up from 1, so -1 is never
            // a key in memoryDCs and SelectObject and UpdateLayeredWindow reject it.
            return new IntPtr(-1);
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            if (IsWindows)
                return Native.ReleaseDC(hWnd, hDC);
            // Nothing is held, so releasing always reports success.
            return 1;
        }

        public static IntPtr CreateCompatibleDC(IntPtr hDC)
        {
            if (IsWindows)
                return Native.CreateCompatibleDC(hDC);
            lock (memoryDCs)
            {
                // Pre-increment makes the first handle 1, never zero, since zero would read as
                // failure.
                IntPtr handle = new IntPtr(++lastDC);
                memoryDCs[handle] = new MemoryDC();
                return handle;
            }
        }

        public static bool DeleteDC(IntPtr hdc)
        {
            if (IsWindows)
                return Native.DeleteDC(hdc);
            // Returns false for an unknown or already deleted handle. The selected bitmap is not
            // freed here; DeleteObject does that.
            lock (memoryDCs)
                return memoryDCs.Remove(hdc);
        }

        public static IntPtr SelectObject(IntPtr hDC, IntPtr hObject)
        {
            if (IsWindows)
                return Native.SelectObject(hDC, hObject);
            lock (memoryDCs)
            {
                MemoryDC dc;
                if (!memoryDCs.TryGetValue(hDC, out dc))
                    return IntPtr.Zero;
                // The previous bitmap is returned so the caller can select it back before deleting
                // the DC, just as with GDI.
                IntPtr old = dc.Bitmap;
                dc.Bitmap = hObject;
                return old;
            }
        }

        /// <summary>
        /// GDI+ export used only off Windows. A status of 0 means success.
        /// </summary>
        [DllImport("gdiplus.dll")]
        static extern int GdipDisposeImage(IntPtr image);

        /// <summary>
        /// Off Windows a bitmap handle from Bitmap.GetHbitmap is a GDI+ image, freed here.
        /// </summary>
        public static bool DeleteObject(IntPtr hObject)
        {
            if (IsWindows)
                return Native.DeleteObject(hObject);
            // A zero handle returns false without calling GDI+.
            return hObject != IntPtr.Zero && GdipDisposeImage(hObject) == 0;
        }

        /// <summary>
        /// Off Windows the form shows the bitmap selected into hdcSrc as its background, at the
        /// given place and size, with the constant alpha as the form's opacity.
        /// </summary>
        public static bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc, ref POINT pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags)
        {
            if (IsWindows)
                return Native.UpdateLayeredWindow(hwnd, hdcDst, ref pptDst, ref psize, hdcSrc, ref pprSrc, crKey, ref pblend, dwFlags);

            Form form = Control.FromHandle(hwnd) as Form;
            MemoryDC dc;
            lock (memoryDCs)
                memoryDCs.TryGetValue(hdcSrc, out dc);
            // Fails unless hwnd is a form and hdcSrc is a DC from CreateCompatibleDC with a bitmap
            // selected into it.
            if (form == null || dc == null || dc.Bitmap == IntPtr.Zero)
                return false;

            Bitmap background;
            // The image made from the handle is copied into a new Bitmap and then disposed, so the
            // form's background does not rely on the handle the caller later deletes.
            using (Image image = Image.FromHbitmap(dc.Bitmap))
                background = new Bitmap(image);
            // The old background is disposed only after the new one is in place, so the form never
            // holds a disposed image.
            Image old = form.BackgroundImage;
            form.BackgroundImage = background;
            if (old != null)
                old.Dispose();
            form.Location = new Point(pptDst.x, pptDst.y);
            form.ClientSize = new Size(psize.cx, psize.cy);
            // Example: alpha 255 gives opacity 1.0, and 128 gives about 0.5.
            form.Opacity = pblend.SourceConstantAlpha / 255.0;
            return true;
        }

        #endregion
    }
}

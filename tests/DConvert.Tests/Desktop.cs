using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DConvert.Tests
{
    /// <summary>
    /// What a user does on the X display to a program of its own process: press a key, give a window the keys, ask a
    /// window to close (as a window manager's close button does, with WM_DELETE_WINDOW; Xvfb has no window manager).
    /// </summary>
    public static class Desktop
    {
        public static string Xdotool(string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>The id of the visible window of that exact title, or null.</summary>
        public static string Window(string title)
        {
            var ids = Xdotool($"search --onlyvisible --name \"^{title}$\"");
            return ids.Length == 0 ? null : ids.Split('\n')[0];
        }

        /// <summary>
        /// Gives the window the keys and makes it the active window, as a window manager does once a dialog has closed
        /// (Mono takes the keys back when the active window that the manager names changes).
        /// </summary>
        public static void Focus(IntPtr window)
        {
            var display = XOpenDisplay(null);
            var active = XInternAtom(display, "_NET_ACTIVE_WINDOW", false);
            XSetInputFocus(display, window, 1, IntPtr.Zero);
            // Mono reads the property once it gets the change: it sees none, then the window.
            foreach (var value in new[] { IntPtr.Zero, window })
            {
                XChangeProperty(display, XDefaultRootWindow(display), active, new IntPtr(33), 32, 0, new[] { value }, 1); // XA_WINDOW, PropModeReplace
                XFlush(display);
                System.Threading.Thread.Sleep(300);
            }
            XCloseDisplay(display);
        }

        public static void Close(string windowId)
        {
            var display = XOpenDisplay(null);
            try
            {
                var message = new XClientMessageEvent
                {
                    type = 33, // ClientMessage
                    window = new IntPtr(long.Parse(windowId)),
                    message_type = XInternAtom(display, "WM_PROTOCOLS", false),
                    format = 32,
                    data0 = XInternAtom(display, "WM_DELETE_WINDOW", false),
                };
                XSendEvent(display, message.window, false, IntPtr.Zero, ref message);
                XFlush(display);
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct XClientMessageEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display;
            public IntPtr window;
            public IntPtr message_type;
            public int format;
            public IntPtr data0, data1, data2, data3, data4;
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XClientMessageEvent message);
        [DllImport("libX11.so.6")] private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int elements);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
    }
}

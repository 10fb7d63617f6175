/*
 * Declares the user32 calls that read and restore a window's placement, with structs laid out in
 * the same field order as their Win32 counterparts so that they marshal as is.
 */
using System;
using System.Runtime.InteropServices;

namespace BriteLix
{
    /// <summary>
    /// Public, so that XmlSerializer can store WINDOWPLACEMENT in the settings.
    /// </summary>
    public static class WinAPI
    {
        [DllImport("user32.dll")]
        public static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll")]
        public static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPLACEMENT
        {
            /// <summary>
            /// Must hold the struct's size, 44 bytes (three ints, two 8-byte POINTs and one 16-byte
            /// RECT), before either call.
            /// </summary>
            public int length;
            public int flags;
            public int showCmd;
            public POINT minPosition;
            public POINT maxPosition;
            /// <summary>
            /// The bounds of the window in its restored state.
            /// </summary>
            public RECT normalPosition;
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}

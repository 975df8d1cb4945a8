using System.Runtime.InteropServices;

namespace TaldaFen
{
    /// <summary>
    /// User32 GetLastInputInfo's structure: cbSize is the struct size, dwTime the tick count of
    /// the last input.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LASTINPUTINFO
    {
        public uint cbSize;
        public uint dwTime;
    }

}

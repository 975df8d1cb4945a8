/*
 * Reads, through the Win32 GetLastInputInfo call, the system tick count at the last keyboard or
 * mouse input. GetIdleTime turns it into milliseconds since then, and GetLastInputTime returns the
 * raw tick value.
 */
using System;
using System.Runtime.InteropServices;


namespace TaldaFen
{
    public class IdleTimeFinder
    {
        [return: MarshalAs(UnmanagedType.Bool)]
        [DllImport("User32.dll", SetLastError = true)]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        public static uint GetIdleTime()
        {
            LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
            // cbSize must hold the struct size before the call.
            lastInputInfo.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(lastInputInfo);
            GetLastInputInfo(ref lastInputInfo);
            // Both values are unsigned 32-bit, so the subtraction stays right after TickCount
            // wraps: now 5 and last input 0xFFFFFFFB give 10.
            return ((uint)Environment.TickCount - lastInputInfo.dwTime);
        }

        public static long GetLastInputTime()
        {
            LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
            lastInputInfo.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(lastInputInfo);
            if (!GetLastInputInfo(ref lastInputInfo))
            {
                // The message is the Win32 error code of the failed call.
                throw new Exception(Marshal.GetLastWin32Error().ToString());
            }
            else
            {
                return lastInputInfo.dwTime;
            }
        }

    }

}

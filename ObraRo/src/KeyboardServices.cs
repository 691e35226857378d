/*
 * Converts a virtual key and scan code into the character it produces under the current keyboard
 * state, returning '\0' when no single character results or the call fails.
 */
using System;
using MelnoTia.Windows.PInvokes;

namespace ObraRo
{
    public static class KeyboardServices
    {
        public static char GetAsciiCharacter(Int32 uVirtKey, Int32 uScanCode)
        {
            try 
            {
                byte[] baKeyBoardState = new byte[256];
                byte[] achar = new byte[2];

                Win32.GetKeyboardState(baKeyBoardState);

                // Only a result of 1, meaning one character was written into achar, is accepted.
                if (Win32.ToAscii(uVirtKey, uScanCode, baKeyBoardState, achar, 0) == 1)
                {
                    return (char)achar[0];
                }
            }
            catch (Exception x)
            {
                KSLLogging.Log(x);
            }
            return '\0';
        }
    }
}

/*
 * Loads the sun.io byte-to-char and char-to-byte converter types for a fixed set of code pages by
 * constructing one instance of each and discarding it. The set covers DOS and Windows code pages,
 * MS932 and MS936, and ISO-8859 parts 1 to 9 and 15. Creating an instance makes the runtime load
 * each type and run its static initialisation at call time. Failures are logged rather than
 * thrown, so the caller continues either way.
 */
using System;
using ObraRo;

namespace DashBoard
{
	public static class CodePagesLoader
	{
        public static void LoadCodePages()
        {
            // One try block covers every pair, so the first constructor that throws skips all the
            // pairs listed after it.
            try
            {
                // Each pair creates the decoder (ByteToChar) and the encoder (CharToByte) for the
                // same code page; neither object is kept.
                new sun.io.ByteToCharCp437();
                new sun.io.CharToByteCp437();

                new sun.io.ByteToCharCp737();
                new sun.io.CharToByteCp737();

                new sun.io.ByteToCharCp775();
                new sun.io.CharToByteCp775();

                new sun.io.ByteToCharCp850();
                new sun.io.CharToByteCp850();

                new sun.io.ByteToCharCp852();
                new sun.io.CharToByteCp852();

                new sun.io.ByteToCharCp855();
                new sun.io.CharToByteCp855();

                new sun.io.ByteToCharCp857();
                new sun.io.CharToByteCp857();

                new sun.io.ByteToCharCp858();
                new sun.io.CharToByteCp858();

                new sun.io.ByteToCharCp862();
                new sun.io.CharToByteCp862();

                new sun.io.ByteToCharCp866();
                new sun.io.CharToByteCp866();

                new sun.io.ByteToCharCp874();
                new sun.io.CharToByteCp874();

                // For 932 and 936 the MS-prefixed class names are used, while 949 and 950 use the
                // Cp names.
                new sun.io.ByteToCharMS932();
                new sun.io.CharToByteMS932();

                new sun.io.ByteToCharMS936();
                new sun.io.CharToByteMS936();

                new sun.io.ByteToCharCp949();
                new sun.io.CharToByteCp949();

                new sun.io.ByteToCharCp950();
                new sun.io.CharToByteCp950();

                new sun.io.ByteToCharCp1250();
                new sun.io.CharToByteCp1250();

                new sun.io.ByteToCharCp1251();
                new sun.io.CharToByteCp1251();

                new sun.io.ByteToCharCp1252();
                new sun.io.CharToByteCp1252();

                new sun.io.ByteToCharCp1253();
                new sun.io.CharToByteCp1253();

                new sun.io.ByteToCharCp1254();
                new sun.io.CharToByteCp1254();

                new sun.io.ByteToCharCp1255();
                new sun.io.CharToByteCp1255();

                new sun.io.ByteToCharCp1256();
                new sun.io.CharToByteCp1256();

                new sun.io.ByteToCharCp1257();
                new sun.io.CharToByteCp1257();

                new sun.io.ByteToCharCp1258();
                new sun.io.CharToByteCp1258();

                
                // The ISO-8859 set skips parts 10 to 14 and adds part 15.
                new sun.io.ByteToCharISO8859_1();
                new sun.io.CharToByteISO8859_1();
                
                new sun.io.ByteToCharISO8859_2();
                new sun.io.CharToByteISO8859_2();
                
                new sun.io.ByteToCharISO8859_3();
                new sun.io.CharToByteISO8859_3();
                
                new sun.io.ByteToCharISO8859_4();
                new sun.io.CharToByteISO8859_4();
                
                new sun.io.ByteToCharISO8859_5();
                new sun.io.CharToByteISO8859_5();
                
                new sun.io.ByteToCharISO8859_6();
                new sun.io.CharToByteISO8859_6();
                
                new sun.io.ByteToCharISO8859_7();
                new sun.io.CharToByteISO8859_7();
                
                new sun.io.ByteToCharISO8859_8();
                new sun.io.CharToByteISO8859_8();
                
                new sun.io.ByteToCharISO8859_9();
                new sun.io.CharToByteISO8859_9();
                
                new sun.io.ByteToCharISO8859_15();
                new sun.io.CharToByteISO8859_15();
            }
            catch (Exception ex)
            {
                // The heading line and the exception are logged as two separate entries. The
                // method then returns normally, and the code pages constructed before the failure
                // stay loaded.
                Logging.Log("Failed to load code pages:");
                Logging.Log(ex);
            }
        }
    }
}

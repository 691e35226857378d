// Stand-in for the java.io input streams of the Java class library as IKVM exposed them to
// .NET: only what the program calls (a byte-array stream handed to the plan readers).
namespace java.io
{
    public abstract class InputStream
    {
        /// <summary>The next byte (0-255), or -1 at the end.</summary>
        public abstract int read();

        /// <summary>The rest of the stream as a .NET stream, for the readers in this library.</summary>
        internal System.IO.Stream ToStream()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            for (int b = read(); b != -1; b = read())
                ms.WriteByte((byte)b);
            ms.Position = 0;
            return ms;
        }
    }

    public class ByteArrayInputStream : InputStream
    {
        private readonly byte[] buf;
        private int pos;
        public ByteArrayInputStream(byte[] buf) { this.buf = buf; }
        public override int read() { return pos < buf.Length ? buf[pos++] : -1; }
    }
}

// Stand-in for java.awt.Color of the Java class library as IKVM exposed it to .NET: the colour
// of a Gantt bar style.
namespace java.awt
{
    public class Color
    {
        private readonly int r, g, b, a;
        public int getRed() { return r; }
        public int getGreen() { return g; }
        public int getBlue() { return b; }
        public int getAlpha() { return a; }
    }
}

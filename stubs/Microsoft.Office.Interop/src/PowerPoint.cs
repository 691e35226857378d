// Stand-in for PowerPoint automation (Microsoft.Office.Interop.PowerPoint, with the MsoTriState of
// Microsoft.Office.Core): there is no PowerPoint here, so the application is a small in-memory host.
// Every ApplicationClass sees the same presentations, whose slides keep their titles and the text
// written into their tables, so they can be read back; nothing is drawn, and SaveAs records the
// file name only.
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;

    public enum PpSlideLayout
    {
        ppLayoutTitleOnly = 11
    }

    public enum PpSaveAsFileType
    {
        ppSaveAsDefault = 11
    }

    public class Application
    {
        private static readonly Presentations presentations = new Presentations();

        public MsoTriState Visible { get; set; }

        public Presentations Presentations
        {
            get { return presentations; }
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Presentations
    {
        private readonly List<Presentation> items = new List<Presentation>();

        public int Count
        {
            get { lock (items) { return items.Count; } }
        }

        public Presentation this[int index]
        {
            get { lock (items) { return items[index - 1]; } }
        }

        /// <summary>
        /// WithWindow is ignored and no window is opened, whereas PowerPoint shows the new
        /// presentation in a window when it is msoTrue.
        /// </summary>
        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            Presentation presentation = new Presentation();
            lock (items)
            {
                items.Add(presentation);
            }
            return presentation;
        }
    }

    public class Presentation
    {
        private readonly Slides slides = new Slides();

        public Slides Slides
        {
            get { return slides; }
        }

        public string FullName { get; private set; }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoFalse)
        {
            FullName = FileName;
        }
    }

    public class Slides
    {
        private readonly List<Slide> items = new List<Slide>();

        public int Count
        {
            get { return items.Count; }
        }

        public Slide this[int index]
        {
            get { return items[index - 1]; }
        }

        /// <summary>
        /// Inserts a slide at the 1-based Index; the title-only layout gives it a title shape.
        /// </summary>
        public Slide Add(int Index, PpSlideLayout Layout)
        {
            // Layout is ignored: every slide gets the one title shape that Shapes creates, whereas
            // PowerPoint builds the placeholders of the layout it is given.
            Slide slide = new Slide();
            items.Insert(Index - 1, slide);
            return slide;
        }
    }

    public class Slide
    {
        private readonly Shapes shapes = new Shapes();

        public Shapes Shapes
        {
            get { return shapes; }
        }
    }

    public class Shapes
    {
        private readonly List<Shape> items = new List<Shape>();
        private readonly Shape title = new Shape(null);

        public Shapes()
        {
            items.Add(title);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Shape this[int index]
        {
            get { return items[index - 1]; }
        }

        public Shape Title
        {
            get { return title; }
        }

        public Shape AddTable(int NumRows, int NumColumns, float Left = -1, float Top = -1, float Width = -1, float Height = -1)
        {
            // Left, Top, Width and Height are ignored here; PowerPoint uses them to place and size
            // the table.
            Shape shape = new Shape(new Table(NumRows, NumColumns));
            items.Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        private readonly TextFrame textFrame = new TextFrame();
        private readonly Table table;

        internal Shape(Table table)
        {
            this.table = table;
        }

        /// <summary>
        /// Gives null for a shape that holds no table, where PowerPoint raises an error.
        /// </summary>
        public Table Table
        {
            get { return table; }
        }

        public TextFrame TextFrame
        {
            get { return textFrame; }
        }
    }

    public class Table
    {
        private readonly Cell[,] cells;

        internal Table(int rows, int columns)
        {
            cells = new Cell[rows, columns];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    cells[r, c] = new Cell();
                }
            }
        }

        /// <summary>
        /// The cell at the 1-based row and column.
        /// </summary>
        public Cell Cell(int Row, int Column)
        {
            return cells[Row - 1, Column - 1];
        }
    }

    public class Cell
    {
        private readonly Shape shape = new Shape(null);

        public Shape Shape
        {
            get { return shape; }
        }
    }

    public class TextFrame
    {
        private readonly TextRange textRange = new TextRange();

        public TextRange TextRange
        {
            get { return textRange; }
        }
    }

    public class TextRange
    {
        /// <summary>
        /// Null until written, where PowerPoint gives an empty string for a shape without text.
        /// </summary>
        public string Text { get; set; }
    }
}

// Stand-in for the Dundas chart control (renderer not available here): printing, saving and
// restoring the chart's state, and the save-as / copy commands. All of them draw through the same
// routine as the screen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    /// <summary>
    /// Prints, saves and restores the chart, and runs its copy and save-as commands, all drawing
    /// through the chart's Draw routine. The default print document fits the chart into the page
    /// margins at one scale for both sides, so 800x400 in 600x900 margins scales by 0.75 to
    /// 600x300. The dialogs share that one document. Save copies each part's named values, extra
    /// data, fixed parts and lists into a tree of snapshots and stores the back colour under a
    /// reserved key in the root's values. Load takes that key out before restoring, and rebuilds a
    /// list only when its item count differs. Copy puts a bitmap on the clipboard, while every
    /// other command saves it in the format of the chosen file filter.
    /// </summary>
    public class PrintingManager
    {
        readonly Chart chart;
        PrintDocument printDocument;

        internal PrintingManager(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// The document printed. The one made here prints the chart fitted into the margins; a
        /// document set by the caller prints what its own PrintPage handler draws.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get
            {
                if (printDocument == null)
                {
                    printDocument = new PrintDocument();
                    printDocument.PrintPage += delegate(object sender, PrintPageEventArgs e)
                    {
                        Rectangle m = e.MarginBounds;
                        float scale = Math.Min((float)m.Width / Math.Max(1, chart.Width), (float)m.Height / Math.Max(1, chart.Height));
                        PrintPaint(e.Graphics, new Rectangle(m.X, m.Y, (int)(chart.Width * scale), (int)(chart.Height * scale)));
                    };
                }
                return printDocument;
            }
            set { printDocument = value; }
        }

        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
            {
                using (PrintDialog d = new PrintDialog())
                {
                    d.Document = PrintDocument;
                    d.UseEXDialog = true;
                    if (d.ShowDialog(chart) != DialogResult.OK) return;
                }
            }
            PrintDocument.Print();
        }

        public void PrintPreview()
        {
            using (PrintPreviewDialog d = new PrintPreviewDialog())
            {
                d.Document = PrintDocument;
                d.ShowDialog(chart);
            }
        }

        public void PageSetup()
        {
            using (PageSetupDialog d = new PageSetupDialog())
            {
                d.Document = PrintDocument;
                d.ShowDialog(chart);
            }
        }

        /// <summary>Draws the chart into a rectangle of a printer page (or any graphics).</summary>
        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            chart.Draw(graphics, position, true, false);
        }
    }

    /// <summary>
    /// Saves every value set on the chart's parts, their data points and the back colour, and puts
    /// them back. Parts still present are restored in place, so references to them stay valid.
    /// </summary>
    public class ChartSerializer
    {
        readonly Chart chart;

        internal ChartSerializer(Chart chart)
        {
            this.chart = chart;
            Content = SerializationContent.Default;
        }

        /// <summary>Kept for callers; everything is always saved.</summary>
        public SerializationContent Content { get; set; }

        [Serializable]
        class Snapshot
        {
            public Dictionary<string, object> Values;
            public object Data;
            public List<Snapshot> Parts = new List<Snapshot>();
            public List<List<Snapshot>> Lists = new List<List<Snapshot>>();
        }

        public void Save(Stream stream)
        {
            Snapshot s = Take(chart.root);
            s.Values["(BackColor)"] = chart.BackColor;
            new BinaryFormatter().Serialize(stream, s);
        }

        public void Load(Stream stream)
        {
            Snapshot s = (Snapshot)new BinaryFormatter().Deserialize(stream);
            object back;
            if (s.Values.TryGetValue("(BackColor)", out back))
            {
                s.Values.Remove("(BackColor)");
                chart.BackColor = (Color)back;
            }
            Put(chart.root, s);
            chart.ElementChanged();
        }

        static Snapshot Take(ChartElement e)
        {
            Snapshot s = new Snapshot();
            s.Values = new Dictionary<string, object>(e.values);
            s.Data = e.SaveData();
            foreach (ChartElement part in e.Parts) s.Parts.Add(Take(part));
            foreach (IElementList list in e.Lists)
            {
                List<Snapshot> items = new List<Snapshot>();
                for (int i = 0; i < list.Count; i++) items.Add(Take(list.ItemAt(i)));
                s.Lists.Add(items);
            }
            return s;
        }

        static void Put(ChartElement e, Snapshot s)
        {
            e.values = new Dictionary<string, object>(s.Values);
            if (s.Data != null) e.LoadData(s.Data);
            ChartElement[] parts = e.Parts;
            for (int i = 0; i < parts.Length && i < s.Parts.Count; i++) Put(parts[i], s.Parts[i]);
            IElementList[] lists = e.Lists;
            for (int i = 0; i < lists.Length && i < s.Lists.Count; i++)
            {
                List<Snapshot> items = s.Lists[i];
                if (lists[i].Count != items.Count)
                {
                    lists[i].ClearAll();
                    for (int j = 0; j < items.Count; j++) lists[i].AddNew();
                }
                for (int j = 0; j < items.Count; j++) Put(lists[i].ItemAt(j), items[j]);
            }
        }
    }

    /// <summary>The chart's built-in commands.</summary>
    public class ChartUI
    {
        readonly CommandCollection commands;

        internal ChartUI(Chart chart)
        {
            commands = new CommandCollection(chart);
        }

        public CommandCollection Commands { get { return commands; } }
    }

    public class CommandCollection
    {
        readonly Chart chart;

        internal CommandCollection(Chart chart)
        {
            this.chart = chart;
        }

        public Command FindCommand(ChartCommandType commandType)
        {
            return new Command(chart, commandType);
        }
    }

    public class Command
    {
        readonly Chart chart;
        readonly ChartCommandType type;

        internal Command(Chart chart, ChartCommandType type)
        {
            this.chart = chart;
            this.type = type;
        }

        /// <summary>Save as asks for a file and writes the picture; copy puts it on the clipboard.</summary>
        public void Execute()
        {
            using (Bitmap b = chart.ToBitmap())
            {
                if (type == ChartCommandType.CopyToClipboard)
                {
                    Clipboard.SetImage(b);
                    return;
                }
                using (SaveFileDialog d = new SaveFileDialog())
                {
                    d.Filter = "PNG image (*.png)|*.png|JPEG image (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|GIF image (*.gif)|*.gif";
                    d.DefaultExt = "png";
                    if (d.ShowDialog(chart) != DialogResult.OK) return;
                    ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif };
                    b.Save(d.FileName, formats[Math.Max(0, Math.Min(formats.Length - 1, d.FilterIndex - 1))]);
                }
            }
        }
    }
}

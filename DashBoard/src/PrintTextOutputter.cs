using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace DashBoard
{
    /// <summary>
    /// Draws the text of a printout and keeps a record of it, page by page, so that the text can be
    /// saved as PrintTextOutput.xml. PageNumberField in a string is replaced by the current page
    /// number, which is how titles and footers show it.
    /// </summary>
    public class PrintTextOutputter
    {
        public const string PageNumberField = "&[Page]";

        private class TextItem
        {
            public int Page;
            public float X, Y;
            public string Text;
        }

        private List<TextItem> items = new List<TextItem>();
        private int pageNumber = 1;

        public void SetPageNumber(int pageNumber)
        {
            this.pageNumber = pageNumber;
        }

        public void DrawString(Graphics g, string s, Font font, Brush brush, RectangleF r, StringFormat format)
        {
            s = Record(g, s, r.X, r.Y);
            g.DrawString(s, font, brush, r, format);
        }

        public void DrawString(Graphics g, string s, Font font, Brush brush, float x, float y, StringFormat format)
        {
            s = Record(g, s, x, y);
            g.DrawString(s, font, brush, x, y, format);
        }

        public void DrawString(Graphics g, string s, Font font, Brush brush, float x, float y)
        {
            s = Record(g, s, x, y);
            g.DrawString(s, font, brush, x, y);
        }

        /// <summary>
        /// Keeps the text with its position on the page, after any scaling of the Graphics.
        /// </summary>
        private string Record(Graphics g, string s, float x, float y)
        {
            if (s == null) return s;
            s = s.Replace(PageNumberField, pageNumber.ToString());
            if (s.Length == 0) return s;
            PointF[] p = { new PointF(x, y) };
            using (Matrix m = g.Transform)
                m.TransformPoints(p);
            TextItem item = new TextItem();
            item.Page = pageNumber;
            item.X = p[0].X;
            item.Y = p[0].Y;
            item.Text = s;
            items.Add(item);
            return s;
        }

        /// <summary>
        /// Writes the recorded text: one Page element per page, its Text elements in the order drawn.
        /// </summary>
        public void Save(string filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                w.WriteStartElement("PrintTextOutput");
                int page = -1;
                foreach (TextItem item in items)
                {
                    if (item.Page != page)
                    {
                        if (page != -1) w.WriteEndElement();
                        page = item.Page;
                        w.WriteStartElement("Page");
                        w.WriteAttributeString("Number", page.ToString());
                    }
                    w.WriteStartElement("Text");
                    w.WriteAttributeString("X", ((int)Math.Round(item.X)).ToString());
                    w.WriteAttributeString("Y", ((int)Math.Round(item.Y)).ToString());
                    w.WriteString(item.Text);
                    w.WriteEndElement();
                }
                if (page != -1) w.WriteEndElement();
                w.WriteEndElement();
            }
        }
    }
}

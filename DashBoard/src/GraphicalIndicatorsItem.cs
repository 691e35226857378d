using System;
using System.Collections.Generic;
using System.Drawing;

namespace DashBoard
{
    /// <summary>
    /// The indicator icons of a task or resource (completed, late, notes, hyperlink ...), drawn
    /// side by side in the indicators cell, with the hover text in Description. When IsLink is
    /// set, clicking the cell activates the link (LinkActivatedEvent).
    /// </summary>
    public class GraphicalIndicatorsItem : IDisposable
    {
        private const int Spacing = 2;

        public List<Image> Indicators = new List<Image>();
        public string Description = string.Empty;
        public bool IsLink = false;

        public event EventHandler LinkActivatedEvent;

        public GraphicalIndicatorsItem()
        {
        }

        public GraphicalIndicatorsItem(Image indicator)
        {
            if (indicator != null)
                Indicators.Add(indicator);
        }

        /// <summary>
        /// Takes the copy's icons and text; the link handlers stay with the copy.
        /// </summary>
        public GraphicalIndicatorsItem(GraphicalIndicatorsItem copy)
        {
            if (copy != null)
            {
                Indicators.AddRange(copy.Indicators);
                Description = copy.Description;
                IsLink = copy.IsLink;
            }
        }

        public void ActivateLink()
        {
            if (IsLink && LinkActivatedEvent != null)
                LinkActivatedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// The width the icons take at the given row height, each icon scaled to fit the height.
        /// </summary>
        public int GetPreferredWidth(int height)
        {
            int width = Spacing;
            foreach (Image image in Indicators)
            {
                width += ScaledSize(image, height).Width + Spacing;
            }
            return width;
        }

        private static Size ScaledSize(Image image, int height)
        {
            int size = Math.Max(1, Math.Min(image.Height, height - 2 * Spacing));
            return new Size(image.Width * size / Math.Max(1, image.Height), size);
        }

        /// <summary>
        /// Draws the icons from the left of the cell, centred in its height, clipped to
        /// clipBounds.
        /// </summary>
        public void DrawIndicators(Graphics g, Rectangle cellBounds, Rectangle clipBounds)
        {
            Region oldClip = g.Clip;
            g.SetClip(Rectangle.Intersect(cellBounds, clipBounds));
            int x = cellBounds.Left + Spacing;
            foreach (Image image in Indicators)
            {
                Size size = ScaledSize(image, cellBounds.Height);
                g.DrawImage(image, new Rectangle(x, cellBounds.Top + (cellBounds.Height - size.Height) / 2, size.Width, size.Height));
                x += size.Width + Spacing;
            }
            g.Clip = oldClip;
        }

        public override string ToString()
        {
            return Description;
        }

        public void Dispose()
        {
            LinkActivatedEvent = null;
            Indicators.Clear();
        }
    }
}

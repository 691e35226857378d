/*
 * Builds and renders rounded-rectangle outlines, copies icon pixels into a new bitmap, and resets
 * form scaling. DrawRoundRectangle and FillRoundRectangle take their shape from
 * GetRoundRectGraphicsPath and dispose it right after one drawing call, while direct callers of
 * GetRoundRectGraphicsPath own the returned path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObraRo
{
  /// <summary>
  /// Provides various graphics-related processing methods.
  /// </summary>
  public class GraphicsServices
  {
    /// <summary>
    /// Draws a rounded rectangle around an area.
    /// </summary>
    /// <param name="g">Graphics object to use for rendering.</param>
    /// <param name="p">Pen object to use for rendering the outline of the shape.</param>
    /// <param name="X">Horizontal location of the non-rounded rectangle.</param>
    /// <param name="Y">Vertical location of the non-rounded rectangle.</param>
    /// <param name="width">Width of the non-rounded rectangle.</param>
    /// <param name="height">Height of the non-rounded rectangle.</param>
    /// <param name="radius">Corner radius.</param>
    public static void DrawRoundRectangle(Graphics g, Pen p, float X, float Y,
        float width, float height, float radius)
    {
      using (GraphicsPath gp = GetRoundRectGraphicsPath(g, X, Y, width, height, radius))
      {
        g.DrawPath(p, gp);
      }
    }

    /// <summary>
    /// Draws a rounded rectangle around an area.
    /// </summary>
    /// <param name="g">Graphics object to use for rendering.</param>
    /// <param name="b">Brush object to use for filling the space inside the shape.</param>
    /// <param name="X">Horizontal location of the non-rounded rectangle.</param>
    /// <param name="Y">Vertical location of the non-rounded rectangle.</param>
    /// <param name="width">Width of the non-rounded rectangle.</param>
    /// <param name="height">Height of the non-rounded rectangle.</param>
    /// <param name="radius">Corner radius.</param>
    public static void FillRoundRectangle(Graphics g, Brush b, float X, float Y,
        float width, float height, float radius)
    {
      using (GraphicsPath gp = GetRoundRectGraphicsPath(g, X, Y, width, height, radius))
      {
        g.FillPath(b, gp);
      }
    }

    /// <summary>
    /// Obtains the GraphicsPath object of a rectangle with rounded corners
    /// with the given attributes.
    /// </summary>
    /// <param name="g">Graphics object to use for rendering.</param>
    /// <param name="X">Horizontal location of the non-rounded rectangle.</param>
    /// <param name="Y">Vertical location of the non-rounded rectangle.</param>
    /// <param name="width">Width of the non-rounded rectangle.</param>
    /// <param name="height">Height of the non-rounded rectangle.</param>
    /// <param name="radius">Corner radius.</param>
    public static GraphicsPath GetRoundRectGraphicsPath(Graphics g, float X, float Y,
        float width, float height, float radius)
    {
      // Each corner is an arc inside a square of side 2 × radius, and GraphicsPath joins each
      // segment's end to the next one's start, keeping the figure continuous. Example: X=0, Y=0,
      // width=100, height=50, radius=10 puts the top-right arc in the square (80,0)-(100,20),
      // sweeping from (90,0) to (100,10).
      GraphicsPath gp = new GraphicsPath();
      gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
      // Angles start at 3 o'clock and grow clockwise: 270 is the top, 0 the right, 90 the bottom
      // and 180 the left, so each corner's arc starts at one of these with a 90-degree sweep.
      gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
      gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
      gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
      gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
      gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
      gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
      gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
      // Closes the figure back to the top edge so fills and outlines have no gap.
      gp.CloseFigure();
      return gp;
    }

    /// <summary>
    /// Converts the contents of an icon to a transparent bitmap.
    /// </summary>
    /// <param name="icon">Source icon containing the bitmap images.</param>
    /// <returns>A bitmap with transparent settings for use in trees and lists.</returns>
    public static Bitmap ConvertToBitmap(System.Drawing.Icon icon)
    {
      System.Drawing.Bitmap bitmap;

      using (MemoryStream strm = new MemoryStream())
      {
        System.Drawing.Bitmap originalBitmap = icon.ToBitmap();
        // Bitmap(width, height) defaults to 32-bit ARGB, so copying each pixel's alpha keeps the
        // icon's transparent areas transparent.
        System.Drawing.Bitmap newBitmap = new System.Drawing.Bitmap(originalBitmap.Width, originalBitmap.Height);

        for (int x = 0; x < originalBitmap.Width; x++)
        {
          for (int y = 0; y < originalBitmap.Height; y++)
          {
            // Each pixel is read once per channel and rebuilt with Color.FromArgb; a 16×16 icon
            // means 256 pixels and 1,024 GetPixel calls.
            int alpha = System.Convert.ToInt32(originalBitmap.GetPixel(x, y).A);
            int red = System.Convert.ToInt32(originalBitmap.GetPixel(x, y).R);
            int green = System.Convert.ToInt32(originalBitmap.GetPixel(x, y).G);
            int blue = System.Convert.ToInt32(originalBitmap.GetPixel(x, y).B);

            newBitmap.SetPixel(x, y, Color.FromArgb(alpha, red, green, blue));
          }
        }

        bitmap = newBitmap;
      }

      return bitmap;
    }

    public static void FixScaling(ContainerControl control)
    {
      // Declares the font size the layout was designed against; with AutoScaleMode.Font,
      // PerformAutoScale scales child controls by the current font's size over this one, so a font
      // measuring 7×15 gives factors of about 1.17 and 1.15.
      control.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      control.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      control.PerformAutoScale();
    }
  }
}

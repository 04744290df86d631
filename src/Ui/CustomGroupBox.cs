/*
 * Paints the group box itself: it clears to BackColor, draws a one-pixel frame in BorderColor,
 * then paints the caption on a filled strip so the frame line breaks behind the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace zalvador.Ui
{
    /// <summary>
    /// A group box whose frame is drawn in BorderColor.
    /// </summary>
    public class CustomGroupBox : GroupBox
    {
        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        protected override void OnPaint(PaintEventArgs e)
        {
            var textSize = TextRenderer.MeasureText(Text, Font);
            // The frame's top edge runs through the caption's middle; a 20-pixel text height puts
            // it at y=10.
            int top = textSize.Height / 2;
            e.Graphics.Clear(BackColor);
            using (var pen = new Pen(BorderColor))
            {
                // The -1 terms keep the right and bottom edges inside the control, since
                // DrawRectangle covers width plus one pixels.
                e.Graphics.DrawRectangle(pen, 0, top, Width - 1, Height - top - 1);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                var textRect = new Rectangle(6, 0, textSize.Width, textSize.Height);
                using (var back = new SolidBrush(BackColor))
                {
                    // Filling first erases the frame line under the caption.
                    e.Graphics.FillRectangle(back, textRect);
                }
                TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor);
            }
        }
    }
}

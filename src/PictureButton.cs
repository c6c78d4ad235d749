using System.Drawing;
using System.Windows.Forms;

namespace CalbeZo
{
    /// <summary>
    /// A key of the keypad: it paints its BackgroundImage, or its PressedImage while the mouse is
    /// held down on it, and its Text in ForeColor over the image. A click raises Click.
    /// </summary>
    public class PictureButton : Control
    {
        bool bool_Pressed;

        public Image PressedImage { get; set; }

        public PictureButton()
        {
            // A key takes no focus, so a press never scrolls the form away from the display.
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            bool_Pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool_Pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = bool_Pressed && PressedImage != null ? PressedImage : BackgroundImage;
            if (image != null)
                e.Graphics.DrawImage(image, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}

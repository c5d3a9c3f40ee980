/*
 * A modal popup that sizes and places itself when it loads. The constructor builds the message
 * label, the picture box and three buttons that answer Yes, No and Cancel, showing only the first
 * mode of them. OnLoad reads the public kju_ fields, so they must be set before the form is shown.
 * It then lays out the picture, the message and the buttons, right-aligned, and centres the form
 * over the kju_Parent rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace kjuclass
{
    /// <summary>
    /// A modal popup with a message, an optional system icon and one to three buttons that answer
    /// DialogResult.Yes, No and Cancel in that order; closing the window answers Cancel.
    /// </summary>
    public class Form1 : Form
    {
        public enum poptext_aligion { Center }

        public enum image_selection { Important, Warring }

        /// <summary>
        /// Used as the single gap for the left and top edges, between the picture and the text,
        /// above the buttons and at the right.
        /// </summary>
        public int kju_margin_x;
        public bool kju_image_view;
        public Size kju_image_size;
        public image_selection kju_image;
        public Point kju_Parent_location;
        public Size kju_Parent_size;
        public int kju_X_move;

        private readonly Label message = new Label();
        private readonly PictureBox picture = new PictureBox();
        private readonly Button[] buttons = new Button[3];
        private readonly int mode;

        /// <param name="mode">How many of the three buttons show.</param>
        public Form1(int mode, bool topMost, string text, string button1, string button2, string button3, poptext_aligion aligion)
        {
            this.mode = mode;
            this.TopMost = topMost;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.message.Text = text;
            if (aligion == poptext_aligion.Center)
            {
                this.message.TextAlign = ContentAlignment.MiddleCenter;
            }
            this.picture.SizeMode = PictureBoxSizeMode.StretchImage;
            this.Controls.Add(this.message);
            this.Controls.Add(this.picture);
            string[] texts = { button1, button2, button3 };
            DialogResult[] results = { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            for (int i = 0; i < 3; i++)
            {
                // With mode 1 only Yes shows, with 0 none, and with 3 or more all three.
                this.buttons[i] = new Button { Text = texts[i], DialogResult = results[i], Size = new Size(75, 23), Visible = i < mode };
                this.Controls.Add(this.buttons[i]);
            }
            // Enter clicks the first button, which answers Yes.
            this.AcceptButton = this.buttons[0];
        }

        protected override void OnLoad(EventArgs e)
        {
            int left = this.kju_margin_x;
            this.picture.Visible = this.kju_image_view;
            if (this.kju_image_view)
            {
                this.picture.Image = (this.kju_image == image_selection.Warring ? SystemIcons.Warning : SystemIcons.Information).ToBitmap();
                this.picture.Bounds = new Rectangle(left, this.kju_margin_x, this.kju_image_size.Width, this.kju_image_size.Height);
                left = this.picture.Right + this.kju_margin_x;
            }
            // The text wraps at a fixed 300 pixels, and only its height is measured.
            Size textSize = TextRenderer.MeasureText(this.message.Text, this.message.Font, new Size(300, 0), TextFormatFlags.WordBreak);
            int height = Math.Max(textSize.Height, this.kju_image_view ? this.kju_image_size.Height : 0);
            this.message.Bounds = new Rectangle(left, this.kju_margin_x, 300, height);
            int buttonTop = this.message.Bottom + this.kju_margin_x;
            // 23 is the button height and 12 the bottom padding. For example, with margin 10, no
            // image and text 40 high, the message spans y 10–50, buttonTop is 60 and ClientSize is
            // 320×95.
            this.ClientSize = new Size(this.message.Right + this.kju_margin_x, buttonTop + 23 + 12);
            int buttonLeft = this.ClientSize.Width - this.kju_margin_x;
            // The visible buttons go right to left, each 81 pixels (75 + 6) further left. With
            // width 320, margin 10 and mode 2, No lands at x 229 and Yes at x 148.
            for (int i = this.mode - 1; i >= 0; i--)
            {
                buttonLeft -= this.buttons[i].Width + 6;
                this.buttons[i].Location = new Point(buttonLeft, buttonTop);
            }
            // Width and Height include the border, so the outer window is what gets centred before
            // the kju_X_move shift.
            this.Location = new Point(this.kju_Parent_location.X + (this.kju_Parent_size.Width - this.Width) / 2 + this.kju_X_move,
                this.kju_Parent_location.Y + (this.kju_Parent_size.Height - this.Height) / 2);
            // Load handlers run inside base.OnLoad, after the layout is final.
            base.OnLoad(e);
        }
    }
}

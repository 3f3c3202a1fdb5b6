/*
 * Stand-in for AntdUI's PageHeader (the library is not served here): the title strip of a window,
 * with its icon, text and sub text, a divider, and minimise, maximise and close buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    /// <summary>
    /// In this stub, dragging the strip does not move its window, unlike AntdUI's PageHeader, which
    /// moves its form when dragged.
    /// </summary>
    public class PageHeader : Control
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel
        {
            Dock = DockStyle.Right,
            FlowDirection = FlowDirection.RightToLeft,
            AutoSize = true,
            WrapContents = false,
            Visible = false,
        };

        private readonly System.Windows.Forms.Button maximizeButton;

        public PageHeader()
        {
            AddButton("✕", () => FindForm()?.Close());
            maximizeButton = AddButton("□", () => FindForm().WindowState = FindForm().WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized);
            AddButton("—", () => FindForm().WindowState = FormWindowState.Minimized);
            Controls.Add(buttons);
        }

        public bool DividerShow { get; set; }

        public bool ShowIcon { get; set; }

        public string SubText { get; set; }

        public bool ShowButton
        {
            get => buttons.Visible;
            set => buttons.Visible = value;
        }

        public bool MaximizeBox
        {
            get => maximizeButton.Enabled;
            set => maximizeButton.Enabled = maximizeButton.Visible = value;
        }

        private System.Windows.Forms.Button AddButton(string text, System.Action click)
        {
            var button = new System.Windows.Forms.Button { Text = text, Size = new Size(40, 32), FlatStyle = FlatStyle.Flat, Margin = Padding.Empty };
            button.FlatAppearance.BorderSize = 0;
            button.Click += (s, e) => click();
            buttons.Controls.Add(button);
            return button;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var left = 12;
            var icon = FindForm()?.Icon;
            if (ShowIcon && icon != null)
            {
                e.Graphics.DrawIcon(icon, new Rectangle(left, (Height - 20) / 2, 20, 20));
                left += 28;
            }
            var title = string.IsNullOrEmpty(SubText) ? Text : Text + "  " + SubText;
            TextRenderer.DrawText(e.Graphics, title, Font, new Rectangle(left, 0, Width - left, Height), ForeColor, TextFormatFlags.VerticalCenter);
            if (DividerShow)
            {
                e.Graphics.DrawLine(SystemPens.ControlLight, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}

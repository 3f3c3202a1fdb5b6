/*
 * Stand-in for AntdUI's Message (the library is not served here): a notice that does not block,
 * shown at the top of its owner window (or of the screen) and closed by itself after a while.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public static class Message
    {
        public static void error(Form form, string text, int autoClose)
        {
            var notice = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                BackColor = Color.FromArgb(255, 242, 240),
                ForeColor = Color.FromArgb(207, 19, 34),
                Font = form.Font,
                Text = text,
            };
            var caption = "✖ " + text;
            notice.Controls.Add(new System.Windows.Forms.Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            var size = TextRenderer.MeasureText(caption, notice.Font);
            notice.Size = new Size(size.Width + 40, size.Height + 20);
            var area = Config.ShowInWindow ? form.Bounds : Screen.FromControl(form).WorkingArea;
            notice.Location = new Point(area.Left + (area.Width - notice.Width) / 2, area.Top + 60);
            var timer = new Timer { Interval = autoClose * 1000 };
            timer.Tick += (s, e) => notice.Close();
            notice.FormClosed += (s, e) => timer.Dispose();
            notice.Show(form);
            timer.Start();
        }
    }
}

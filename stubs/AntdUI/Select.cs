/*
 * Stand-in for AntdUI's Select (the library is not served here): a pick list that shows the
 * selected value's text, or the placeholder while empty, and drops down its Items on a click.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Select : Control
    {
        private object selectedValue;

        public Select()
        {
            BackColor = Color.White;
        }

        public List<object> Items { get; } = new List<object>();

        /// <summary>Pick from Items only; this stand-in never takes typed text.</summary>
        public bool List { get; set; }

        public string PlaceholderText { get; set; }

        public event ObjectNEventHandler SelectedValueChanged;

        /// <summary>The very object last set or picked, which need not be one of Items.</summary>
        public object SelectedValue
        {
            get => selectedValue;
            set
            {
                if (Equals(selectedValue, value)) return;
                selectedValue = value;
                Invalidate();
                SelectedValueChanged?.Invoke(this, new ObjectNEventArgs(value));
            }
        }

        public void Clear() => SelectedValue = null;

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            var menu = new ContextMenuStrip { Font = Font };
            foreach (var item in Items)
            {
                var picked = item;
                menu.Items.Add(item.ToString(), null, (s, a) => SelectedValue = picked);
            }
            menu.Closed += (s, a) => BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var empty = selectedValue == null;
            var text = empty ? PlaceholderText : selectedValue.ToString();
            var bounds = new Rectangle(8, 0, Width - 28, Height);
            TextRenderer.DrawText(e.Graphics, text, Font, bounds, empty ? SystemColors.GrayText : ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, "▾", Font, new Rectangle(Width - 20, 0, 16, Height), SystemColors.GrayText,
                TextFormatFlags.VerticalCenter);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
        }
    }
}

/*
 * Stand-in for AntdUI's Modal (the library is not served here): a dialog owned by a window that
 * shows a title, a content control and OK and Cancel buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public static class Modal
    {
        public static DialogResult open(Config config)
        {
            using var dialog = new Form
            {
                Text = config.Title,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                ControlBox = config.CloseIcon,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                KeyPreview = true,
                Font = config.Form.Font,
                BackColor = Color.White,
            };
            var ok = new Button { Text = config.OkText, Type = TTypeMini.Primary, AutoSize = true };
            var cancel = new Button { Text = config.CancelText, AutoSize = true };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8) };
            bar.Controls.Add(ok);
            bar.Controls.Add(cancel);
            dialog.ClientSize = new Size(config.Content.Width, config.Content.Height + bar.PreferredSize.Height);
            config.Content.Dock = DockStyle.Fill;
            dialog.Controls.Add(config.Content);
            dialog.Controls.Add(bar);
            ok.Click += (s, e) =>
            {
                if (config.OnOk == null || config.OnOk(config)) dialog.DialogResult = DialogResult.OK;
            };
            cancel.Click += (s, e) => dialog.DialogResult = DialogResult.Cancel;
            dialog.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape && config.Keyboard) dialog.DialogResult = DialogResult.Cancel;
            };
            var result = dialog.ShowDialog(config.Form);
            dialog.Controls.Remove(config.Content);
            return result;
        }

        public class Config
        {
            public Config(Form form, string title, Control content, TType icon)
            {
                Form = form;
                Title = title;
                Content = content;
                Icon = icon;
            }

            public Form Form { get; }
            public string Title { get; }
            public Control Content { get; }
            /// <summary>
            /// This stub stores Icon but never draws it, unlike AntdUI's Modal, which shows an icon
            /// for the given type beside its title.
            /// </summary>
            public TType Icon { get; }
            public string OkText { get; set; } = "OK";
            public string CancelText { get; set; } = "Cancel";
            public Func<Config, bool> OnOk { get; set; }
            /// <summary>The dialog has a close button in its title bar.</summary>
            public bool CloseIcon { get; set; } = true;
            /// <summary>Esc closes the dialog.</summary>
            public bool Keyboard { get; set; } = true;
            /// <summary>Kept for the callers; this dialog has no mask around it to click.</summary>
            public bool MaskClosable { get; set; } = true;
        }
    }
}

/*
 * Stand-in for AntdUI's Window, Panel, Label, InputNumber and Button (the library is not served
 * here): plain Windows Forms controls with the few members the program sets.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Window : Form
    {
    }

    public class Panel : System.Windows.Forms.Panel
    {
        public Color Back
        {
            get => BackColor;
            set => BackColor = value;
        }

        public int Radius { get; set; }
    }

    public class Label : System.Windows.Forms.Label
    {
    }

    public class InputNumber : NumericUpDown
    {
        /// <summary>Reads typed text that is not yet committed, which Mono's NumericUpDown can miss.</summary>
        public new decimal Value
        {
            get
            {
                ValidateEditText();
                return base.Value;
            }
            set => base.Value = value;
        }
    }

    public class Button : System.Windows.Forms.Button
    {
        private TTypeMini type;
        private bool loading;

        public TTypeMini Type
        {
            get => type;
            set
            {
                type = value;
                BackColor = value == TTypeMini.Primary ? Color.FromArgb(22, 119, 255) : SystemColors.Control;
                ForeColor = value == TTypeMini.Primary ? Color.White : SystemColors.ControlText;
            }
        }

        /// <summary>While loading the button takes no clicks.</summary>
        public bool Loading
        {
            get => loading;
            set
            {
                loading = value;
                Enabled = !value;
            }
        }
    }
}

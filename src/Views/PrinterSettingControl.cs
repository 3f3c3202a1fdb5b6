/*
 * Loads the default printer's stored settings into the panel's controls when it is built, and
 * writes edited values back when its owner calls SaveButtonClick. InitData reads the app
 * configuration once, fills the paper list from the print service and the scale mode list from
 * PdfScaleMode, then preselects the stored values. SaveButtonClick reads the controls, validates
 * them in a fixed order, reloads the configuration, edits the matching printer entry and saves the
 * whole configuration.
 */
using AntdUI;
using Message = AntdUI.Message;
using ObtaNo.Models;
using ObtaNo.Models.Enum;
using ObtaNo.Services;
using ObtaNo.Services.Interface;
using ObtaNo.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObtaNo.Views
{
    public partial class PrinterSettingControl : UserControl
    {
        /// <summary>
        /// Set once by the constructor: window is the owner for error messages, and the services
        /// supply paper sizes and read and save the configuration.
        /// </summary>
        private readonly Window window;
        private readonly PrintControl printControl;
        private readonly IPrintService printService;
        private readonly IConfigService configService;

        /// <summary>
        /// InitializeComponent must run before InitData, because InitData fills those controls;
        /// StopLoading on the given PrintControl is called only after loading.
        /// </summary>
        public PrinterSettingControl(Window _window, PrintControl _printControl, IPrintService _printService, IConfigService _configService)
        {
            window = _window;
            printControl = _printControl;
            printService = _printService;
            configService = _configService;
            InitializeComponent();
            InitData();
            printControl.StopLoading();
        }

        /// <summary>
        /// Returns (true, printer name) after saving, or (false, printer name) after showing the
        /// first failed check or the failed save; the name comes back on every path.
        /// </summary>
        public Tuple<bool, string> SaveButtonClick()
        {
            var printerName = printerNameInputLabel.Text;
            var paperSize = paperSizeSelect.SelectedValue as ComboBoxItem<System.Drawing.Printing.PaperSize>;
            // The decimal inputs are cast to int, which drops any fraction, e.g. 5.9 becomes 5.
            var marginTop = (int)marginTopInput.Value;
            var marginBottom = (int)marginBottomInput.Value;
            var marginLeft = (int)marginLeftInput.Value;
            var marginRight = (int)marginRightInput.Value;
            var scaleMode = scaleModeSelect.SelectedValue as ComboBoxItem<PdfScaleMode>;
            var dpi = (int)dpiInput.Value;
            if (string.IsNullOrWhiteSpace(printerName))
            {
                Message.error(window, "系统错误！无打印机信息", autoClose: 1);
                return new Tuple<bool, string>(false, printerName);
            }
            if (paperSize == null || paperSize.Value == null)
            {
                Message.error(window, "请选择纸张", autoClose: 1);
                return new Tuple<bool, string>(false, printerName);
            }
            if (marginTop < 0 || marginRight < 0 || marginBottom < 0 || marginLeft < 0)
            {
                Message.error(window, "边距不能为0", autoClose: 1);
                return new Tuple<bool, string>(false, printerName);
            }
            // A PdfScaleMode whose underlying value is 0 is rejected just as if nothing were
            // selected.
            if (scaleMode == null || scaleMode.Value == 0)
            {
                Message.error(window, "请选择缩放模式", autoClose: 1);
                return new Tuple<bool, string>(false, printerName);
            }
            if (dpi <= 0)
            {
                Message.error(window, "DPI不能小于或等于0", autoClose: 1);
                return new Tuple<bool, string>(false, printerName);
            }
            // The entry is edited in place inside this configuration object, and the whole object
            // is then saved.
            var config = configService.GetAppConfig();
            if (!config.PrinterSettingList.Exists(x => x.PrinterName == printerName))
            {
                Message.error(window, "打印机不存在，请检查", autoClose: 1);
                return new Tuple<bool, string>(false, printerName);
            }
            // The Exists check above guarantees a match, so printerSetting is not null here.
            var printerSetting = config.PrinterSettingList.FirstOrDefault(x => x.PrinterName == printerName);
            printerSetting.PaperSize = paperSize.Value;
            printerSetting.MarginTop = marginTop;
            printerSetting.MarginBottom = marginBottom;
            printerSetting.MarginLeft = marginLeft;
            printerSetting.MarginRight = marginRight;
            printerSetting.ScaleMode = scaleMode.Value;
            printerSetting.DPI = dpi;
            try
            {
                configService.SaveConfig(config);
            }
            catch (Exception ex)
            {
                Message.error(window, "保存失败，" + ex.Message, autoClose: 1);
                return new Tuple<bool, string>(false, printerName);
            }
            return new Tuple<bool, string>(true,printerName);
        }

        private void InitData()
        {
            var config = configService.GetAppConfig();
            // With no default printer nothing is loaded and every control keeps its designer
            // value.
            if (!string.IsNullOrWhiteSpace(config.DefaultPrinter))
            {
                var paperSizeList = printService.GetPaperSizes(config.DefaultPrinter);
                // First throws if PrinterSettingList has no entry for the default printer.
                var printerSetting = config.PrinterSettingList.First(x => x.PrinterName == config.DefaultPrinter);
                printerNameInputLabel.Text = config.DefaultPrinter;
                paperSizeSelect.Clear();
                // PaperSize dimensions are in hundredths of an inch, so multiplying by 0.254 gives
                // millimetres, truncated by the int cast: a width of 827 gives 210.058, shown as
                // 210mm.
                paperSizeSelect.Items.AddRange(paperSizeList.Select(x => new ComboBoxItem<System.Drawing.Printing.PaperSize>()
                {
                    Text = $"{x.PaperName}({(int)(x.Width * 0.254)}mm×{(int)(x.Height * 0.254)}mm)",
                    Value = x
                }).ToArray());
                paperSizeSelect.SelectedValue = new ComboBoxItem<System.Drawing.Printing.PaperSize>()
                {
                    Text = $"{printerSetting.PaperSize.PaperName}({(int)(printerSetting.PaperSize.Width * 0.254)}mm×{(int)(printerSetting.PaperSize.Height * 0.254)}mm)",
                    Value = printerSetting.PaperSize
                };
                marginTopInput.Value = printerSetting.MarginTop;
                marginBottomInput.Value = printerSetting.MarginBottom;
                marginLeftInput.Value = printerSetting.MarginLeft;
                marginRightInput.Value = printerSetting.MarginRight;
                // Every PdfScaleMode value is listed, captioned by its Description attribute or
                // else its name.
                scaleModeSelect.Items.AddRange(EnumExt.GetEnumList<PdfScaleMode>().Select(x => new ComboBoxItem<PdfScaleMode>()
                {
                    Text = x.GetDescription(),
                    Value = x,
                }).ToArray());
                scaleModeSelect.SelectedValue = new ComboBoxItem<PdfScaleMode>()
                {
                    Text = printerSetting.ScaleMode.GetDescription(),
                    Value = printerSetting.ScaleMode,
                };
                dpiInput.Value = printerSetting.DPI;
            }
        }

        private void marginLeftLabel_Click(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Shows the available printers, keeps the saved default printer in step with the selection, and
 * displays the stored layout setting of the selected printer. The printer list and the default
 * come from the services at construction. Changing the selection saves a new default only when a
 * stored setting exists for that printer. The settings text is redrawn both on selection and after
 * a successful save in the settings dialog.
 */
using AntdUI;
using ObtaNo.Models;
using ObtaNo.Services;
using ObtaNo.Services.Interface;
using ObtaNo.Utilities;
using ObtaNo.Views;
using System.Linq;

namespace ObtaNo
{
    public partial class PrintControl : UserControl
    {
        private Window window;
        private readonly IPrintService printService;
        private readonly IConfigService configService;
        public PrintControl(Window _window, IPrintService _printService, IConfigService _configService)
        {
            this.window = _window;
            printService = _printService;
            configService = _configService;
            // InitializeComponent must run first, because InitData fills the select control it
            // creates.
            InitializeComponent();
            this.InitData();
        }

        private void PrinterSelectedValueChanged(object sender, ObjectNEventArgs e)
        {
            // SelectedValue can be null when nothing is selected, so it is turned into an empty
            // string.
            string printerName = (printerSelect.SelectedValue ?? string.Empty).ToString();
            var appConfig = configService.GetAppConfig();
            // The default is saved only for a non-blank printer that has a stored setting and
            // differs from the current default. For example, selecting a printer with no setting
            // leaves the config untouched and clears the settings text.
            if (!string.IsNullOrWhiteSpace(printerName) && appConfig.PrinterSettingList.Exists(x => x.PrinterName == printerName) && appConfig.DefaultPrinter != printerName)
            {
                appConfig.DefaultPrinter = printerName;
                try
                {
                    configService.SaveConfig(appConfig);
                }
                catch (Exception ex)
                {
                    // A failed save only shows a brief error; the settings text below is still
                    // refreshed.
                    AntdUI.Message.error(window, "保存失败，" + ex.Message, autoClose: 1);
                }
            }
            SetPrinterSettingAreaText(printerName, appConfig.PrinterSettingList.FirstOrDefault(x => x.PrinterName == printerName));
        }

        private void ModifyConfigButtonClick(object sender, EventArgs e)
        {
            // Nothing happens until a printer is selected.
            if(string.IsNullOrWhiteSpace((printerSelect.SelectedValue??string.Empty).ToString()))
            {
                return; //未选择打印机
            }
            // The button shows a loading state while the dialog is open. That state is reset after
            // Modal.open returns and the form has been disposed.
            this.modifyConfigButton.Loading = true;
            using (var form = new PrinterSettingControl(window, this, printService, configService))
            {
                string title = Localization.Get("printersettingcontrol", "打印机设置");
                Modal.open(new Modal.Config(window, title, form, TType.Info)
                {
                    CancelText = "关闭",
                    OkText = "保存",
                    OnOk = config =>
                    {
                        // A false first item means the save did not succeed, and the callback
                        // returns false to report that. On success the text is redrawn for the
                        // printer name the save returned, passing null so the setting is re-read
                        // from config.
                        var saveResult = form.SaveButtonClick();
                        if (saveResult.Item1 == false)
                        {
                            return false;
                        }
                        SetPrinterSettingAreaText(saveResult.Item2, null);
                        return true;
                    },
                    CloseIcon = true,
                    Keyboard = false,
                    MaskClosable = false
                });
            }
            this.modifyConfigButton.Loading = false;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            var printerList = printService.GetAvailablePrinters();
            var appConfig=configService.GetAppConfig();
            printerSelect.Items.AddRange(printerList.ToArray());
            // The saved default is preselected only when one is set.
            if (!string.IsNullOrWhiteSpace(appConfig.DefaultPrinter))
            {
                printerSelect.SelectedValue = appConfig.DefaultPrinter;
            }
        }
        /// <summary>
        /// 设置打印机设置框内容
        /// </summary>
        /// <param name="printerName"></param>
        public void SetPrinterSettingAreaText(string printerName, ErpPrinterSetting setting = null)
        {
            // Callers may pass the setting to avoid a second config read; when it is null, the
            // setting is looked up by printer name.
            if (setting == null)
            {
                setting = configService.GetAppConfig().PrinterSettingList.FirstOrDefault(x => x.PrinterName == printerName);
            }
            string printerSettingInfo = "";
            if (setting != null)
            {
                // Width and Height are converted at 0.254 mm per unit and truncated, so 400
                // becomes (int)101.6 = 101mm. Margins and DPI are shown exactly as stored.
                printerSettingInfo = $"纸张：{setting.PaperSize.PaperName}({(int)(setting.PaperSize.Width * 0.254)}mm×{(int)(setting.PaperSize.Height * 0.254)}mm)" +
                        $"\n上边距：{setting.MarginTop}mm；下边距：{setting.MarginBottom}mm" +
                        $"\n左边距：{setting.MarginLeft}mm；右边距：{setting.MarginRight}mm" +
                        $"\n缩放模式：{setting.ScaleMode.GetDescription()}" +
                        $"\nDPI：{setting.DPI}";
            }
            // With no matching setting, the label is cleared to an empty string.
            printerSettingLabel.Text = printerSettingInfo;
        }
        /// <summary>
        /// 停止加载
        /// </summary>
        public void StopLoading() {
            this.modifyConfigButton.Loading = false;
        }
    }
}

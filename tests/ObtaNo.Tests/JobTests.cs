/*
 * Each test drives the started program end to end: RunningApp runs it, Page sends what a web page
 * would, LabelServer supplies the label PDF and Cups counts the printed pages. Screen state is
 * read and changed only through app.Ui, on the program's UI thread, and the settings tests first
 * delete or rewrite the file at ConfigPath.
 */
using System.Drawing.Printing;
using AntdUI;
using ObtaNo.Models;
using ObtaNo.Services;
using ObtaNo.Services.Interface;
using ObtaNo.Utilities;
using ObtaNo.Views;
using static ObtaNo.Tests.RunningApp;

namespace ObtaNo.Tests
{
    /// <summary>One test for each job in shared/JOBS.md.</summary>
    public class JobTests
    {
        /// <summary>
        /// Removing logs first leaves only this run in the day's log file, which is read after the
        /// using block, once the program has ended.
        /// </summary>
        [Fact]
        public void StartLogsAndShowsTheTitleWithVersionOverThePrinterScreen()
        {
            if (Directory.Exists("logs")) Directory.Delete("logs", true);
            using (var app = new RunningApp())
            {
                // STA is checked because RunningApp gives the thread that apartment only when the
                // entry point carries STAThread.
                Assert.Equal("无忧易售打印 V" + Application.ProductVersion, app.Ui(() => Field<PageHeader>(app.Form, "titlebar").Text));
                Assert.IsType<PrintControl>(app.Screen);
                Assert.Equal(ApartmentState.STA, app.Ui(() => Thread.CurrentThread.GetApartmentState()));
            }
            Assert.Contains("主窗体初始化完毕", File.ReadAllText(Path.Combine("logs", $"app-{DateTime.Now:yyyyMMdd}.log")));
        }

        [Fact]
        public void TrayKeepsTheServiceWhenTheUserClosesAndExitStopsIt()
        {
            using var app = new RunningApp();
            app.Ui(app.Form.Close);
            Assert.False(app.Ui(() => app.Form.Visible));
            Assert.True(Page.Connects("http://localhost"));

            // Closing only hid the window while the service kept answering; the tray menu's first
            // item shows it again, and its second ends the UI thread and the service with it.
            var menu = Field<NotifyIcon>(app.Form, "trayIcon").ContextMenuStrip.Items;
            app.Ui(() => menu[0].PerformClick()); // 打开
            Assert.True(app.Ui(() => app.Form.Visible));

            app.Ui(() => menu[1].PerformClick()); // 退出
            Wait(() => !app.Running);
            Assert.False(Page.Connects("http://localhost"));
        }

        [Fact]
        public void ServiceServesListedOriginsOnly()
        {
            using var app = new RunningApp();
            Assert.True(Page.Connects("http://localhost"));
            // An origin that only begins with localhost must be refused, which a prefix match on
            // the origin text would fail.
            Assert.False(Page.Connects("http://localhost.evil.example"));
        }

        [Fact]
        public void GetPrinterListAnswersTheInstalledPrinters()
        {
            using var app = new RunningApp();
            var answer = Page.Ask(1, "{\"Action\":\"GetPrinterList\"}")[0];
            Assert.Equal("GetPrinterList", (string)answer["Action"]);
            Assert.True((bool)answer["IsSuccess"]);
            Assert.Contains("PDF", answer["Data"].Values<string>());
        }

        [Fact]
        public void PrintLabelPrintsEveryPage()
        {
            using var app = new RunningApp();
            using var labels = new LabelServer();
            // The printed files are listed first so NextJob can find the one this job adds; 2 is
            // the page count of LabelServer's PDF.
            var before = Cups.Printed();
            var answer = Page.PrintLabel("task-1", labels.Url, "PDF");
            Assert.True((bool)answer["IsSuccess"], (string)answer["Message"]);
            Assert.Equal("task-1", (string)answer["CheckedKey"]);
            Assert.Equal("打印成功", (string)answer["Message"]);
            Assert.Equal(2, Cups.NextJob(before).Count);
        }

        [Fact]
        public void PickingAPrinterMakesItTheSavedDefaultAndShowsItsSettings()
        {
            Cups.AddPrinter("ObtaNoSecond");
            try
            {
                // The settings are stored before the program starts, with DPI 150 for ObtaNoSecond
                // only, and keepConfig stops RunningApp deleting them; the label first showing 300
                // proves a different printer is shown at start.
                File.Delete(ConfigPath);
                var stored = new ConfigService(new PrintService());
                var config = stored.GetAppConfig();
                config.PrinterSettingList.Single(x => x.PrinterName == "ObtaNoSecond").DPI = 150;
                stored.SaveConfig(config);
                using var app = new RunningApp(keepConfig: true);
                var label = Field<Control>(app.Screen, "printerSettingLabel");
                Assert.Contains("DPI：300", app.Ui(() => label.Text));

                // Setting SelectedValue raises SelectedValueChanged as a pick from the menu would;
                // a fresh ConfigService then reads the saved default back from the file.
                app.Ui(() => Field<Select>(app.Screen, "printerSelect").SelectedValue = "ObtaNoSecond");

                Assert.Equal("ObtaNoSecond", new ConfigService(new PrintService()).GetAppConfig().DefaultPrinter);
                Assert.Contains("DPI：150", app.Ui(() => label.Text));

                File.Delete(ConfigPath);
                Directory.CreateDirectory(ConfigPath); // the settings file cannot be written
                app.Ui(() => Field<Select>(app.Screen, "printerSelect").SelectedValue = "PDF");
                // The failure notice is the last open form, whose Text holds the message; the
                // finally block removes the directory and the extra queue even when an assertion
                // fails.
                Assert.StartsWith("保存失败，", app.Ui(() => Application.OpenForms.Cast<Form>().Last().Text));
            }
            finally
            {
                if (Directory.Exists(ConfigPath)) Directory.Delete(ConfigPath);
                Cups.RemovePrinter("ObtaNoSecond");
            }
        }

        [Fact]
        public void SettingsDialogSavesItsValuesAndTheScreenShowsThem()
        {
            using var app = new RunningApp();
            // BeginInvoke, not Invoke: the click opens a modal dialog whose ShowDialog holds the
            // UI thread until it closes, so Invoke would never return; Wait then polls for the
            // form holding a PrinterSettingControl.
            app.Form.BeginInvoke(new Action(() => Field<AntdUI.Button>(app.Screen, "modifyConfigButton").PerformClick()));
            var dialog = Wait(() => app.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<PrinterSettingControl>().Any())));
            app.Ui(() =>
            {
                var settings = dialog.Controls.OfType<PrinterSettingControl>().Single();
                Field<InputNumber>(settings, "marginTopInput").Value = 5;
                Field<InputNumber>(settings, "dpiInput").Value = 203;
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<AntdUI.Button>().Single(b => b.Text == "保存").PerformClick();
            });
            // The dialog is disposed once ShowDialog returns, so this waits for the save to
            // finish.
            Wait(() => dialog.IsDisposed);

            var text = app.Ui(() => Field<Control>(app.Screen, "printerSettingLabel").Text);
            Assert.Contains("上边距：5mm", text);
            Assert.Contains("DPI：203", text);
            var saved = new ConfigService(new PrintService()).GetAppConfig().PrinterSettingList.Single(x => x.PrinterName == "PDF");
            Assert.Equal(5, saved.MarginTop);
            Assert.Equal(203, saved.DPI);
        }

        [Fact]
        public void SettingsFileIsEncryptedAndMergedWithTheInstalledPrinters()
        {
            File.Delete(ConfigPath);
            var service = new ConfigService(new PrintService());
            service.SaveConfig(new AppConfig { DefaultPrinter = "PDF", PrinterSettingList = { new ErpPrinterSetting { PrinterName = "Gone", DPI = 150 } } });

            // The printer name Gone must not appear in the file's text, so the file is not stored
            // as plain text.
            Assert.DoesNotContain("Gone", File.ReadAllText(ConfigPath));
            var loaded = new ConfigService(new PrintService()).GetAppConfig();
            // On load the stored entry keeps DPI 150, and the installed PDF printer, missing from
            // the saved list, is added with DPI 300 and its default paper.
            Assert.Equal(150, loaded.PrinterSettingList.Single(x => x.PrinterName == "Gone").DPI);
            var added = loaded.PrinterSettingList.Single(x => x.PrinterName == "PDF");
            Assert.Equal(300, added.DPI);
            Assert.Equal(new PrintService().GetDefaultPaperSize("PDF").PaperName, added.PaperSize.PaperName);
        }

        [Fact]
        public async Task PrintLabelHelperPrintsThePdfPageByPage()
        {
            using var labels = new LabelServer();
            var before = Cups.Printed();
            var paper = new PrinterSettings { PrinterName = "PDF" }.DefaultPageSettings.PaperSize;
            // No program runs here; the helper alone must download the label and print both pages.
            await new PrintLabelHelper().PrintPdfAsync(labels.Url, "PDF", paper, 0, 0, 0, 0);
            Assert.Equal(2, Cups.NextJob(before).Count);
        }
    }
}

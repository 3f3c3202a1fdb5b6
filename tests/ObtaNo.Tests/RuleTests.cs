/*
 * Checks the error paths and branches behind the jobs through the same harness as JobTests: the
 * running program, Page, LabelServer and the settings file at ConfigPath.
 */
using AntdUI;
using ObtaNo.Models;
using ObtaNo.Models.Enum;
using ObtaNo.Services;
using ObtaNo.Services.Interface;
using ObtaNo.Utilities;
using ObtaNo.Views;
using static ObtaNo.Tests.RunningApp;

namespace ObtaNo.Tests
{
    /// <summary>The branches and error paths the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void PrintLabelRefusesBadTasksAndFallsBackToTheDefaultPrinter()
        {
            using var app = new RunningApp();
            using var labels = new LabelServer();

            // A task without a label URL fails at once, still echoing its task id as CheckedKey.
            var noUrl = Page.PrintLabel("t1", null, "PDF");
            Assert.False((bool)noUrl["IsSuccess"]);
            Assert.Equal("t1", (string)noUrl["CheckedKey"]);
            Assert.Equal("打印失败，打印信息错误！", (string)noUrl["Message"]);

            // LabelServer answers 404 for this path, so the download fails.
            Assert.False((bool)Page.PrintLabel("t2", labels.Root + "missing.pdf", "PDF")["IsSuccess"]);

            // An unknown printer name falls back to the saved default and prints.
            var fallback = Page.PrintLabel("t3", labels.Url, "NoSuchPrinter");
            Assert.True((bool)fallback["IsSuccess"], (string)fallback["Message"]);

            ((IConfigService)app.Services.GetService(typeof(IConfigService))).SaveConfig(new AppConfig { DefaultPrinter = "Gone" });
            // After the running program's own config service saves a default printer that is not
            // installed, the fallback has nothing left to use.
            Assert.Equal("打印失败，无可用打印机", (string)Page.PrintLabel("t4", labels.Url, "NoSuchPrinter")["Message"]);
        }

        [Fact]
        public void BadMessagesAreRefusedAndUnknownActionsEchoed()
        {
            using var app = new RunningApp();
            // Four messages go out but three answers are awaited, and the third must echo the
            // unknown Hello action with its Data, so only two of the first three messages get an
            // answer.
            var answers = Page.Ask(3, "", "{\"Data\":\"x\"}", "{broken", "{\"Action\":\"Hello\",\"Data\":\"x\"}");

            Assert.False((bool)answers[0]["IsSuccess"]);
            Assert.Equal("无效消息", (string)answers[0]["Message"]);
            Assert.False((bool)answers[1]["IsSuccess"]);
            Assert.False(string.IsNullOrEmpty((string)answers[1]["Message"]));
            Assert.Equal("Hello", (string)answers[2]["Action"]);
            Assert.Equal("x", (string)answers[2]["Data"]);
        }

        [Fact]
        public void UnreadableSettingsFileLoadsAsDefaultsWithAChosenDefaultPrinter()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, "not a settings file");

            var config = new ConfigService(new PrintService()).GetAppConfig();

            // Defaults are the system's default printer and one entry per available printer, in
            // the same order.
            Assert.Equal(new PrintService().DefaultPrinter, config.DefaultPrinter);
            Assert.Equal(new PrintService().GetAvailablePrinters(), config.PrinterSettingList.Select(x => x.PrinterName));
        }

        [Fact]
        public void SettingsDialogChecksItsValuesInOrderAndSavesNothingUntilTheyPass()
        {
            using var app = new RunningApp();
            app.Ui(() =>
            {
                var settings = new PrinterSettingControl(app.Form, app.Screen,
                    (IPrintService)app.Services.GetService(typeof(IPrintService)), (IConfigService)app.Services.GetService(typeof(IConfigService)));
                var paper = Field<Select>(settings, "paperSizeSelect");
                var storedPaper = paper.SelectedValue;
                var margin = Field<InputNumber>(settings, "marginTopInput");
                var scaleMode = Field<Select>(settings, "scaleModeSelect");
                var dpi = Field<InputNumber>(settings, "dpiInput");

                // All four fields start invalid and are fixed one at a time, so each notice proves
                // its check runs before the later ones.
                paper.SelectedValue = null;
                // Minimum is lowered first because NumericUpDown throws on a Value below Minimum.
                margin.Minimum = -10;
                margin.Value = -1;
                // An item carrying only Text is refused just like no item at all.
                scaleMode.SelectedValue = new ComboBoxItem<PdfScaleMode> { Text = "0" };
                dpi.Value = 0;
                Refuses(settings, "请选择纸张");
                paper.SelectedValue = storedPaper;
                Refuses(settings, "边距不能为0");
                margin.Value = 0;
                Refuses(settings, "请选择缩放模式");
                scaleMode.SelectedValue = null;
                Refuses(settings, "请选择缩放模式");
                scaleMode.SelectedValue = new ComboBoxItem<PdfScaleMode> { Value = PdfScaleMode.FitToPage };
                Refuses(settings, "DPI不能小于或等于0");
                dpi.Value = 300;
                // A directory at ConfigPath makes the save fail with a notice; once it is gone the
                // same values save.
                Directory.CreateDirectory(ConfigPath); // the settings file cannot be written
                var saved = settings.SaveButtonClick().Item1;
                Directory.Delete(ConfigPath);
                Assert.False(saved);
                Assert.StartsWith("保存失败，", Application.OpenForms.Cast<Form>().Last().Text);
                Assert.True(settings.SaveButtonClick().Item1);
                Assert.True(File.Exists(ConfigPath));
            });
        }

        /// <summary>
        /// A refusal returns false, shows the given notice as the last open form's Text and writes
        /// no settings file.
        /// </summary>
        private static void Refuses(PrinterSettingControl settings, string notice)
        {
            Assert.False(settings.SaveButtonClick().Item1);
            Assert.Equal(notice, Application.OpenForms.Cast<Form>().Last().Text);
            Assert.False(File.Exists(ConfigPath));
        }

        [Fact]
        public void DescriptionFallsBackToTheNameOrNumber()
        {
            // A Description gives its text, DayOfWeek has none so gives the member name, and the
            // cast value 0 is expected to give its number.
            Assert.Equal("适合纸张大小（忽略边距）", PdfScaleMode.FitToPage.GetDescription());
            Assert.Equal("Monday", DayOfWeek.Monday.GetDescription());
            Assert.Equal("0", ((PdfScaleMode)0).GetDescription());
        }
    }
}

/*
 * Shapes the settings that ConfigService encrypts to disk: a default printer name plus one
 * ErpPrinterSetting per printer.
 */
namespace ObtaNo.Models
{
    public class AppConfig
    {
        public string DefaultPrinter { get; set; } = "";

        public List<ErpPrinterSetting> PrinterSettingList { get; set; } = new List<ErpPrinterSetting>();
    }

    public class ErpPrinterSetting
    {
        public string PrinterName { get; set; } = "";

        public System.Drawing.Printing.PaperSize PaperSize { get; set; }

        public ObtaNo.Models.Enum.PdfScaleMode ScaleMode { get; set; } = Enum.PdfScaleMode.Default;

        /// <summary>
        /// Margins default to 0, and the print code treats margin values as millimetres.
        /// </summary>
        public int MarginTop { get; set; }

        public int MarginRight { get; set; }

        public int MarginBottom { get; set; }

        public int MarginLeft { get; set; }

        public int DPI { get; set; } = 300;
    }
}

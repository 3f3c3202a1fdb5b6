/*
 * Abstracts the printer operations the app needs: enumerating printers, reading paper sizes and
 * printing a label from a URL. ConfigService uses it to build default printer settings.
 */
using System.Drawing.Printing;
using ObtaNo.Models.Enum;

namespace ObtaNo.Services
{
    public interface IPrintService
    {
        /// <summary>
        /// 获取全部打印机
        /// </summary>
        /// <returns></returns>
        List<string> GetAvailablePrinters();

        /// <summary>
        /// 获取默认打印机
        /// </summary>
        string DefaultPrinter { get; }

        /// <summary>
        /// 获取指定打印机的全部纸张
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        List<PaperSize> GetPaperSizes(string printerName);

        /// <summary>
        /// 获取指定打印机的默认纸张
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        PaperSize GetDefaultPaperSize(string printerName);


        /// <summary>
        /// PrintService reads these margins as millimetres, renders at dpi pixels per inch, and
        /// awaits the download before printing.
        /// </summary>
        Task PrintLabelAsync(string labelUrl, string printerName,
            PaperSize paperSize, int marginTop, int marginRight, int marginBottom, int marginLeft,
            PdfScaleMode scaleMode = PdfScaleMode.Default, int dpi = 300);
    }
}

/*
 * Implements IPrintService on System.Drawing.Printing: it lists installed printers, reads paper
 * sizes, and prints a PDF label fetched by URL. PrintLabelAsync downloads the file, loads it with
 * PdfiumViewer and runs a PrintDocument. Its PrintPage handler renders one page per call at the
 * requested dpi and places it by scale mode through CalculateAspectFitRect. Serilog logs the
 * download start, its success and the hand-off to the printer.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using ObtaNo.Models.Enum;
using Serilog;
using PdfiumViewer;

namespace ObtaNo.Services
{
    public class PrintService : IPrintService
    {
        private readonly HttpClient httpClient;
        private readonly object lockObj = new();

        public PrintService()
        {
            httpClient = new HttpClient();
        }

        /// <inheritdoc />
        public List<string> GetAvailablePrinters()
        {
            // Names come back sorted with the default string comparer, so ConfigService's fallback
            // to printers[0] picks the alphabetically first printer.
            return PrinterSettings.InstalledPrinters.Cast<string>().OrderBy(p => p).ToList();
        }

        public List<PaperSize> GetPaperSizes(string printerName)
        {
            var printerSettings = new PrinterSettings { PrinterName = printerName };
            return printerSettings.PaperSizes.Cast<PaperSize>().ToList();
        }

        public PaperSize GetDefaultPaperSize(string printerName)
        {
            try
            {
                var printerSettings = new PrinterSettings { PrinterName = printerName };
                // Any exception while reading the settings returns null instead, and ConfigService
                // relies on that null to skip a printer.
                return printerSettings.DefaultPageSettings.PaperSize;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task PrintLabelAsync(string labelUrl, string printerName,
            PaperSize paperSize, int marginTop, int marginRight, int marginBottom, int marginLeft,
            PdfScaleMode scaleMode = PdfScaleMode.Default, int dpi = 300)
        {
            Log.Information("开始下载面单：" + labelUrl);
            // Download errors, including non-success status codes, propagate before the success
            // message is logged.
            var pdfData = await DownloadPdfAsync(labelUrl);
            Log.Information("面单下载成功，开始打印");
            using var stream = new MemoryStream(pdfData);
            using var document = PdfiumViewer.PdfDocument.Load(stream);

            using PrintDocument printDocument = new PrintDocument();
            printDocument.PrinterSettings.PrinterName = printerName;
            printDocument.DefaultPageSettings.PaperSize = paperSize;
            // Margins are millimetres converted to hundredths of an inch and truncated: 5 mm gives
            // 500/25.4 = 19.68, stored as 19.
            printDocument.DefaultPageSettings.Margins = new Margins(
                (int)(marginLeft * 100 / 25.4),
                (int)(marginRight * 100 / 25.4),
                (int)(marginTop * 100 / 25.4),
                (int)(marginBottom * 100 / 25.4)
            );

            int currentPage = 0;
            // currentPage, captured by the handler, selects the PDF page. The job ends after the
            // last page, or on the first call for an empty PDF.
            printDocument.PrintPage += (sender, e) =>
            {
                if (currentPage >= document.PageCount)
                {
                    e.HasMorePages = false;
                    return;
                }

                // 原始页面尺寸（points, 1pt=1/72inch）  
                SizeF pageSize = document.PageSizes[currentPage];
                float pageWidthPt = pageSize.Width;
                float pageHeightPt = pageSize.Height;
                float sourceAspect = pageWidthPt / pageHeightPt; // 宽高比

                // 渲染源图像像素尺寸  
                int sourceWidth = (int)(pageWidthPt * dpi / 72f);
                // Rendering uses dpi/72 pixels per point, so a 4×6 inch label (288×432 pt) at 300
                // dpi becomes a 1200×1800 bitmap.
                int sourceHeight = (int)(pageHeightPt * dpi / 72f);

                using (var image = document.Render(
                    currentPage,
                    sourceWidth,
                    sourceHeight,
                    dpi, dpi, // 渲染DPI  
                    false // 不反色  
                ))
                {
                    RectangleF targetRect;
                    // Only the two fit modes scale the page. Default and unnamed enum values draw
                    // at natural size from the margin corner.
                    switch (scaleMode)
                    {
                        case PdfScaleMode.FitToPrintableArea:
                            targetRect = CalculateAspectFitRect(sourceAspect, e.MarginBounds);
                            break;
                        case PdfScaleMode.FitToPage:
                            targetRect = CalculateAspectFitRect(sourceAspect, e.PageBounds);
                            break;
                        default:
                            // A page 432 pt tall becomes 432×100/72 = 600 hundredths of an inch,
                            // the unit of MarginBounds.
                            targetRect = new RectangleF(
                                e.MarginBounds.Left, e.MarginBounds.Top,
                                pageWidthPt * 100 / 72f, pageHeightPt * 100 / 72f // pt转1/100英寸  
                            );
                            break;
                    }

                    // 绘制缩放后的图像  
                    e.Graphics.DrawImage(image, targetRect);
                }

                currentPage++;
                e.HasMorePages = currentPage < document.PageCount;
            };

            // Replacing the default controller suppresses the printing status dialog. Print is
            // synchronous and returns after the handler has run for every page.
            printDocument.PrintController = new StandardPrintController();

            printDocument.Print();
            Log.Information("已将面单推送给打印机");
        }


        /// <summary>
        /// A fresh PrinterSettings starts on the system default printer, so this reads that
        /// printer's name on every access.
        /// </summary>
        public string DefaultPrinter => new PrinterSettings().PrinterName;


        /// <summary>
        /// Fits the source aspect inside targetRect and centres it. For example, a 0.5-aspect
        /// source in a 400×600 box (0.667) takes the second branch: width 0.5×600 = 300, left
        /// shifted by (400−300)/2 = 50.
        /// </summary>
        private RectangleF CalculateAspectFitRect(float sourceAspect, RectangleF targetRect)
        {
            float targetAspect = targetRect.Width / targetRect.Height;

            if (sourceAspect > targetAspect)
            {
                // 源更宽，适应宽度
                float scale = targetRect.Width / (sourceAspect * targetRect.Height);
                float newHeight = targetRect.Height * scale;
                float top = targetRect.Top + (targetRect.Height - newHeight) / 2;
                return new RectangleF(targetRect.Left, top, targetRect.Width, newHeight);
            }
            else
            {
                // 源更高（或等比），适应高度
                float scale = targetRect.Height / (targetRect.Width / sourceAspect);
                float newWidth = targetRect.Width * scale;
                float left = targetRect.Left + (targetRect.Width - newWidth) / 2;
                return new RectangleF(left, targetRect.Top, newWidth, targetRect.Height);
            }
        }

        private async Task<byte[]> DownloadPdfAsync(string pdfUrl)
        {
            // 发送GET请求下载PDF（使用响应流，非缓冲加载）
            using var response = await httpClient.GetAsync(
                pdfUrl,
                HttpCompletionOption.ResponseHeadersRead // 关键！仅等待头部，支持流式下载
            );

            response.EnsureSuccessStatusCode();

            // 读取流并保存到字节数组（或直接存文件流）
            using var memoryStream = new MemoryStream();
            await response.Content.CopyToAsync(memoryStream);
            return memoryStream.ToArray();
        }
    }
}

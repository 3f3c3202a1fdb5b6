/*
 * Downloads a PDF from a URL, loads it with PdfiumViewer and prints every page through a
 * System.Drawing PrintDocument. PrintPdfAsync drives the flow. DownloadPdfAsync fetches the bytes.
 * A PrintPage handler then renders one PDF page per call to a bitmap and draws it into a rectangle
 * chosen by the scale mode, with CalculateAspectFitRect computing the fitted cases. The page
 * counter lives in the handler's closure, so each call prints its own document from the first
 * page.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using ObtaNo.Models.Enum;
using PdfiumViewer;

namespace ObtaNo.Utilities
{
    public class PrintLabelHelper
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="httpClient">可传入一个HttpClient实例（推荐复用）</param>
        public PrintLabelHelper(HttpClient httpClient = null)
        {
            _httpClient = httpClient ?? new HttpClient();
        }

        /// <summary>
        /// Copies the printer's PaperSizes collection into a new list, keeping the driver's order.
        /// </summary>
        public static List<PaperSize> GetPaperSizes(string printerName)
        {
            PrinterSettings printerSettings = new PrinterSettings() { PrinterName = printerName };
            List<PaperSize> res = new List<PaperSize>();
            foreach (PaperSize ps in printerSettings.PaperSizes)
            {
                res.Add(ps);
            }
            return res;
        }

        /// <summary>
        /// 打印PDF文件
        /// </summary>
        /// <param name="pdfUrl">PDF文件的URL地址</param>
        /// <param name="printerName">打印机名称（null表示使用默认打印机）</param>
        /// <param name="paperSize">纸张尺寸（null表示使用默认纸张）</param>
        /// <param name="dpi">渲染精度（建议300 DPI）</param>
        public async Task PrintPdfAsync(
       string pdfUrl,
       string printerName,
       PaperSize paperSize,
       int marginTop,
       int marginRight,
       int marginBottom,
       int marginLeft,
       PdfScaleMode scaleMode = PdfScaleMode.Default,
       int dpi = 300)
        {
            // A failed download throws here, before any print job is created.
            byte[] pdfData = await DownloadPdfAsync(pdfUrl);
            using var stream = new MemoryStream(pdfData);
            using var document = PdfiumViewer.PdfDocument.Load(stream);

            using PrintDocument printDocument = new PrintDocument();
            printDocument.PrinterSettings.PrinterName = printerName;
            printDocument.DefaultPageSettings.PaperSize = paperSize;
            // Margins arrive in millimetres, but System.Drawing margins use hundredths of an inch,
            // so each is multiplied by 100/25.4 and truncated: 10 mm gives 39.37, stored as 39.
            // The constructor takes left, right, top, bottom.
            printDocument.DefaultPageSettings.Margins = new Margins(
                (int)(marginLeft * 100 / 25.4),
             (int)(marginRight * 100 / 25.4),
              (int)(marginTop * 100 / 25.4),
         (int)(marginBottom * 100 / 25.4)
            );

            int currentPage = 0;

            printDocument.PrintPage += (sender, e) =>
            {
                // For a PDF with no pages, the first call ends the job without drawing anything.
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

                // 动态判断方向  
                e.PageSettings.Landscape = pageWidthPt > pageHeightPt;

                // 渲染源图像像素尺寸  
                int sourceWidth = (int)(pageWidthPt * dpi / 72f);
                // Points scale by dpi/72, so a page 288 pt (4 inches) wide renders 1200 px wide at
                // 300 dpi.
                int sourceHeight = (int)(pageHeightPt * dpi / 72f);

                using (var image = document.Render(
                    currentPage,
                    sourceWidth,
                    sourceHeight,
                    dpi, dpi,  // 渲染DPI  
                    false      // 不反色  
                ))
                {
                    RectangleF targetRect;
                 

                    // FitToPrintableArea fits inside MarginBounds, and FitToPage fits inside
                    // PageBounds, ignoring margins. Any other value draws at natural size from the
                    // top-left margin corner, so a page larger than the printable area runs past
                    // the margins.
                    switch (scaleMode)
                    {
                        case PdfScaleMode.FitToPrintableArea:
                            targetRect = CalculateAspectFitRect(sourceAspect, e.MarginBounds);
                            break;
                        case PdfScaleMode.FitToPage:
                            targetRect = CalculateAspectFitRect(sourceAspect, e.PageBounds);
                            break;
                        default:
                            targetRect = new RectangleF(
                        e.MarginBounds.Left, e.MarginBounds.Top,
                        pageWidthPt * 100 / 72f, pageHeightPt * 100 / 72f  // pt转1/100英寸  
                       );
                            break;
                    }

                    // 绘制缩放后的图像  
                    e.Graphics.DrawImage(image, targetRect);
                }

                currentPage++;
                e.HasMorePages = currentPage < document.PageCount;
            };

            printDocument.PrintController = new StandardPrintController();
            printDocument.Print();
        }

        /// <summary>
        /// Returns the largest rectangle of the source aspect that fits targetRect, centred on the
        /// spare axis. For example, a square source (1.0) in a 400×600 box (0.667) takes the first
        /// branch: width 400, height 400/1 = 400, top shifted down by (600−400)/2 = 100.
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
                // Here newWidth reduces to sourceAspect × Height, and equal aspects land in this
                // branch and fill the box exactly.
                float newWidth = targetRect.Width * scale;
                float left = targetRect.Left + (targetRect.Width - newWidth) / 2;
                return new RectangleF(left, targetRect.Top, newWidth, targetRect.Height);
            }
        }

        private async Task<byte[]> DownloadPdfAsync(string pdfUrl)
        {
            // 发送GET请求下载PDF（使用响应流，非缓冲加载）
            using var response = await _httpClient.GetAsync(
                pdfUrl,
                HttpCompletionOption.ResponseHeadersRead  // 关键！仅等待头部，支持流式下载
            );
            // Any non-2xx status throws HttpRequestException, so an error body never reaches
            // Pdfium.
            response.EnsureSuccessStatusCode();

            // 读取流并保存到字节数组（或直接存文件流）
            using var memoryStream = new MemoryStream();
            await response.Content.CopyToAsync(memoryStream);
            return memoryStream.ToArray();
        }
    }

}

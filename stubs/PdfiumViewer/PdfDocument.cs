/*
 * Stand-in for PdfiumViewer's PdfDocument (the library is not served here). It loads a PDF from a
 * stream and renders its pages through the pdfium library of the package bblanchon.PDFium.Linux.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        private const int FPDF_ANNOT = 0x01;
        private const int FPDF_PRINTING = 0x800;
        // pdfium is not thread-safe; every call into it takes this lock.
        private static readonly object Sync = new object();

        private IntPtr data;
        private IntPtr document;

        static PdfDocument()
        {
            FPDF_InitLibrary();
        }

        private PdfDocument(byte[] bytes)
        {
            // pdfium reads the bytes for as long as the document is open, so they live outside
            // the managed heap until Dispose.
            data = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, data, bytes.Length);
            lock (Sync)
            {
                document = FPDF_LoadMemDocument(data, bytes.Length, null);
                if (document == IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(data);
                    data = IntPtr.Zero;
                    // A PDF that pdfium cannot open raises IOException in this stub, unlike
                    // PdfiumViewer, which raises its own PdfException; the tests' NextJob relies
                    // on the IOException to retry a file still being written.
                    throw new IOException("Cannot load the PDF document, pdfium error " + FPDF_GetLastError());
                }
                var sizes = new List<SizeF>();
                for (int i = 0, count = FPDF_GetPageCount(document); i < count; i++)
                {
                    FPDF_GetPageSizeByIndex(document, i, out double width, out double height);
                    sizes.Add(new SizeF((float)width, (float)height));
                }
                PageSizes = sizes.AsReadOnly();
            }
        }

        public static PdfDocument Load(Stream stream)
        {
            using var memory = new MemoryStream();
            stream.CopyTo(memory);
            return new PdfDocument(memory.ToArray());
        }

        public int PageCount => PageSizes.Count;

        /// <summary>Page sizes in points (1/72 inch).</summary>
        public IList<SizeF> PageSizes { get; }

        public Image Render(int page, int width, int height, float dpiX, float dpiY, bool forPrinting)
        {
            var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            bitmap.SetResolution(dpiX, dpiY);
            var bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                lock (Sync)
                {
                    var pdfBitmap = FPDFBitmap_CreateEx(width, height, 4, bits.Scan0, bits.Stride);
                    var pdfPage = FPDF_LoadPage(document, page);
                    try
                    {
                        FPDFBitmap_FillRect(pdfBitmap, 0, 0, width, height, 0xFFFFFFFF);
                        FPDF_RenderPageBitmap(pdfBitmap, pdfPage, 0, 0, width, height, 0, FPDF_ANNOT | (forPrinting ? FPDF_PRINTING : 0));
                    }
                    finally
                    {
                        FPDF_ClosePage(pdfPage);
                        FPDFBitmap_Destroy(pdfBitmap);
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(bits);
            }
            return bitmap;
        }

        public void Dispose()
        {
            if (document == IntPtr.Zero) return;
            lock (Sync)
            {
                FPDF_CloseDocument(document);
            }
            document = IntPtr.Zero;
            Marshal.FreeHGlobal(data);
            data = IntPtr.Zero;
        }

        [DllImport("pdfium")] private static extern void FPDF_InitLibrary();
        [DllImport("pdfium")] private static extern IntPtr FPDF_LoadMemDocument(IntPtr data, int size, string password);
        [DllImport("pdfium")] private static extern uint FPDF_GetLastError();
        [DllImport("pdfium")] private static extern int FPDF_GetPageCount(IntPtr document);
        [DllImport("pdfium")] private static extern int FPDF_GetPageSizeByIndex(IntPtr document, int index, out double width, out double height);
        [DllImport("pdfium")] private static extern IntPtr FPDF_LoadPage(IntPtr document, int index);
        [DllImport("pdfium")] private static extern void FPDF_ClosePage(IntPtr page);
        [DllImport("pdfium")] private static extern void FPDF_CloseDocument(IntPtr document);
        [DllImport("pdfium")] private static extern IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr firstScan, int stride);
        [DllImport("pdfium")] private static extern void FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, uint color);
        [DllImport("pdfium")] private static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int startX, int startY, int sizeX, int sizeY, int rotate, int flags);
        [DllImport("pdfium")] private static extern void FPDFBitmap_Destroy(IntPtr bitmap);
    }
}

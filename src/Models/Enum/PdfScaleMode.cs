/*
 * Three label placement modes. Numbering starts at 1, so 0 is unnamed and prints like Default.
 */
using System.ComponentModel;

namespace ObtaNo.Models.Enum
{
    public enum PdfScaleMode
    {
        [Description("默认")]
        Default = 1,
        [Description("适合可打印区域（扣除边距）")]
        FitToPrintableArea,
        [Description("适合纸张大小（忽略边距）")]
        FitToPage,
    }
}

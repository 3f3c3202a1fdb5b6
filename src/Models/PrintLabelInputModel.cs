/*
 * Carries a print task id, a label URL and a printer name.
 */
namespace ObtaNo.Models
{
    public class PrintLabelInputModel
    {
        public string PrintTaskId { get; set; }

        public string LabelUrl { get; set; }

        public string PrinterName { get; set; }
    }
}

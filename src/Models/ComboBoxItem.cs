/*
 * Pairs display text with a value, and ToString returns Text for display.
 */
namespace ObtaNo.Models
{
    public class ComboBoxItem<T>
    {
        public string Text { get; set; }
        public T Value { get; set; }
        public override string ToString() => Text;
    }
}

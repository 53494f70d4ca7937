/*
 * Holds a text nome paired with a numeric value.
 */
namespace Entidades.Entity
{
    public class ComboBoxItem
    {
        public string nome { get; set; }
        public double value { get; set; }
    }
}

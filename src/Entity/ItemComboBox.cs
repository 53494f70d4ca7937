/*
 * Pairs display text with a string value for a combo box item.
 */
namespace Cadastro_DB.Entity
{
    public class ItemComboBox
    {
        public string Texto { get; set; }
        public string Valor { get; set; }
    }
}

/*
 * A servicos_produtos row. When read through VendaDAO, descricao stays null. ToString returns
 * nome.
 */
namespace Entidades.Entity
{
    public class ServicosProdutos
    {
        public int id { get; set; }
        public string nome { get; set; }
        public string descricao { get; set; }

        public override string ToString()
        {
            return nome;
        }
    }
}

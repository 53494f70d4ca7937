/*
 * A sale. VendaDAO writes only the linked objects' ids and reads back just their id and nome.
 */
namespace Entidades.Entity
{
    public class Vendas
    {
        public int id { get; set; }
        public string nome_cliente { get; set; }
        public Colaborador colaborador { get; set; }
        public MeiosPagamento meiosPagamento { get; set; }
        public ServicosProdutos servicosProdutos { get; set; }
        public decimal valor { get; set; }
    }
}

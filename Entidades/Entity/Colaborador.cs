/*
 * A colaborador row as ColaboradorDAO reads it. Inside a Vendas only id and nome are filled, and
 * ToString returns nome.
 */
namespace Entidades.Entity
{
    public class Colaborador
    {
        public int id { get; set; }
        public string login { get; set; }
        public string nome { get; set; }
        public string senha { get; set; }
        public int qtd_incorretas { get; set; }
        public bool isBloqueado { get; set; }
        public bool isAtivo { get; set; }

        public override string ToString()
        {
            return nome;
        }
    }
}

/*
 * Pairs a name with a numeric amount.
 */
namespace Cadastro_DB.Entity
{
    public class ValorColaborador
    {
        public string nome { get; set; }
        public double valor { get; set; }
    }
}

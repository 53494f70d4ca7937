/*
 * A meios_pagamento row with id and nome; ToString returns just nome.
 */
namespace Entidades.Entity
{
    public class MeiosPagamento
    {
        public int id { get; set; }
        public string nome { get; set; }

        public override string ToString()
        {
            return nome;
        }
    }
}

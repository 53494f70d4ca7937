/*
 * Lists, finds, inserts, renames and deletes rows of meios_pagamento through Conexao, mapping each
 * row with ler. pesqMp returns null when no row has the given id.
 */
using System.Collections.Generic;
using System.Linq;
using Entidades.Entity;
using MySqlConnector;

namespace Entidades.DAOs
{
    public class MeiosPagamentoDAO
    {
        private static MeiosPagamento ler(MySqlDataReader leitor)
        {
            return new MeiosPagamento
            {
                id = leitor.GetInt32(0),
                nome = leitor[1] as string
            };
        }

        public List<MeiosPagamento> listMp()
        {
            // Ordered by id, so the newest row comes last; the tests rely on this to find a meio
            // they just inserted.
            return Conexao.listar("SELECT id, nome FROM meios_pagamento ORDER BY id", ler);
        }

        public MeiosPagamento pesqMp(int id)
        {
            return Conexao.listar("SELECT id, nome FROM meios_pagamento WHERE id = @id", ler, new MySqlParameter("@id", id)).FirstOrDefault();
        }

        public bool inserir(MeiosPagamento mp)
        {
            // Returns false instead of throwing when the database rejects the insert, because
            // Conexao.executar catches MySqlException.
            return Conexao.executar("INSERT INTO meios_pagamento (nome) VALUES (@nome)", new MySqlParameter("@nome", mp.nome));
        }

        public bool alterar(MeiosPagamento mp)
        {
            // The row is picked by id, and nome is the only column written.
            return Conexao.executar("UPDATE meios_pagamento SET nome = @nome WHERE id = @id", new MySqlParameter("@nome", mp.nome), new MySqlParameter("@id", mp.id));
        }

        /// <summary>
        /// Retorna false quando alguma venda ainda usa esse meio de pagamento.
        /// </summary>
        public bool deletar(MeiosPagamento mp)
        {
            return Conexao.executar("DELETE FROM meios_pagamento WHERE id = @id", new MySqlParameter("@id", mp.id));
        }
    }
}

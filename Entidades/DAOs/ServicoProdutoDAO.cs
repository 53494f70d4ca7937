/*
 * Follows the same pattern as the payment-method DAO for servicos_produtos, with descricao as a
 * third column. ler maps the columns by position, and every call goes through Conexao, so each one
 * opens its own connection.
 */
using System.Collections.Generic;
using System.Linq;
using Entidades.Entity;
using MySqlConnector;

namespace Entidades.DAOs
{
    public class ServicoProdutoDAO
    {
        /// <summary>
        /// nome and descricao become null when the column is NULL, because as string yields null
        /// for DBNull.
        /// </summary>
        private static ServicosProdutos ler(MySqlDataReader leitor)
        {
            return new ServicosProdutos
            {
                id = leitor.GetInt32(0),
                nome = leitor[1] as string,
                descricao = leitor[2] as string
            };
        }

        public List<ServicosProdutos> listPs()
        {
            // Ascending id puts the newest product last. The tests' novaVenda takes Last() to pick
            // the product it just inserted.
            return Conexao.listar("SELECT id, nome, descricao FROM servicos_produtos ORDER BY id", ler);
        }

        public ServicosProdutos pesqPs(int id)
        {
            // FirstOrDefault turns an empty result into null, which callers check to detect a
            // missing id.
            return Conexao.listar("SELECT id, nome, descricao FROM servicos_produtos WHERE id = @id", ler, new MySqlParameter("@id", id)).FirstOrDefault();
        }

        public bool inserir(ServicosProdutos ps)
        {
            return Conexao.executar("INSERT INTO servicos_produtos (nome, descricao) VALUES (@nome, @descricao)",
                new MySqlParameter("@nome", ps.nome), new MySqlParameter("@descricao", ps.descricao));
        }

        public bool alterar(ServicosProdutos ps)
        {
            return Conexao.executar("UPDATE servicos_produtos SET nome = @nome, descricao = @descricao WHERE id = @id",
                new MySqlParameter("@nome", ps.nome), new MySqlParameter("@descricao", ps.descricao), new MySqlParameter("@id", ps.id));
        }

        /// <summary>
        /// Retorna false quando alguma venda ainda usa esse produto ou serviço.
        /// </summary>
        public bool deletar(ServicosProdutos ps)
        {
            return Conexao.executar("DELETE FROM servicos_produtos WHERE id = @id", new MySqlParameter("@id", ps.id));
        }
    }
}

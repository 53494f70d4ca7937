/*
 * Maps the vendas table and its three foreign keys to Vendas objects and computes sale totals,
 * each with a single statement through Conexao. The query constants are joined as text:
 * selectVendas plus a WHERE for listings, and somaColaborador plus doMes or a day filter for
 * per-colaborador totals. Writes send only the ids of the linked colaborador, meio and serviço.
 */
using System.Collections.Generic;
using System.Linq;
using Entidades.Entity;
using MySqlConnector;

namespace Entidades.DAOs
{
    /// <summary>
    /// Vendas e seus totais. Os meses são do ano corrente; os totais são o SUM(valor) do banco,
    /// DBNull.Value quando não há venda.
    /// </summary>
    public class VendaDAO
    {
        /// <summary>
        /// Uses inner joins, so a sale is returned only while its colaborador, meio and serviço
        /// rows all exist. The column order here is the order ler reads.
        /// </summary>
        private const string selectVendas =
            "SELECT v.id, v.nome_cliente, v.valor, c.id, c.nome, m.id, m.nome, s.id, s.nome FROM vendas v " +
            "JOIN colaborador c ON c.id = v.id_colaborador " +
            "JOIN meios_pagamento m ON m.id = v.id_meio_pagamento " +
            "JOIN servicos_produtos s ON s.id = v.id_servico_produto ";

        /// <summary>
        /// Filters by colaborador nome, not id, and ends with AND, so a date condition must be
        /// appended. Colaboradores who share a nome are summed together.
        /// </summary>
        private const string somaColaborador = "SELECT SUM(v.valor) FROM vendas v JOIN colaborador c ON c.id = v.id_colaborador WHERE c.nome = @nome AND ";

        /// <summary>
        /// Binds only the month; the year is always the server's current year, so mes 3 means March
        /// of this year.
        /// </summary>
        private const string doMes = "MONTH(v.data) = @mes AND YEAR(v.data) = YEAR(CURDATE())";

        /// <summary>
        /// The nested objects get only id and nome. Their other fields, such as login or descricao,
        /// stay at their defaults.
        /// </summary>
        private static Vendas ler(MySqlDataReader leitor)
        {
            return new Vendas
            {
                id = leitor.GetInt32(0),
                nome_cliente = leitor[1] as string,
                valor = leitor.GetDecimal(2),
                colaborador = new Colaborador { id = leitor.GetInt32(3), nome = leitor[4] as string },
                meiosPagamento = new MeiosPagamento { id = leitor.GetInt32(5), nome = leitor[6] as string },
                servicosProdutos = new ServicosProdutos { id = leitor.GetInt32(7), nome = leitor[8] as string }
            };
        }

        private static MySqlParameter[] parametros(Vendas venda)
        {
            return new[]
            {
                new MySqlParameter("@id", venda.id),
                new MySqlParameter("@nome_cliente", venda.nome_cliente),
                new MySqlParameter("@colaborador", venda.colaborador.id),
                new MySqlParameter("@meio", venda.meiosPagamento.id),
                new MySqlParameter("@servico", venda.servicosProdutos.id),
                new MySqlParameter("@valor", venda.valor)
            };
        }

        public List<Vendas> listarVendas(int mes)
        {
            return Conexao.listar(selectVendas + "WHERE " + doMes + " ORDER BY v.id", ler, new MySqlParameter("@mes", mes));
        }

        public Vendas pesqVendas(int id)
        {
            return Conexao.listar(selectVendas + "WHERE v.id = @id", ler, new MySqlParameter("@id", id)).FirstOrDefault();
        }

        public bool inserir(Vendas venda)
        {
            // The data column is not written, so its value comes from the table itself; the tests
            // find new sales in the current month.
            return Conexao.executar("INSERT INTO vendas (nome_cliente, id_colaborador, id_meio_pagamento, id_servico_produto, valor) " +
                "VALUES (@nome_cliente, @colaborador, @meio, @servico, @valor)", parametros(venda));
        }

        public bool alterar(Vendas venda)
        {
            // data keeps its stored value, so editing a sale never moves it to another month.
            return Conexao.executar("UPDATE vendas SET nome_cliente = @nome_cliente, id_colaborador = @colaborador, " +
                "id_meio_pagamento = @meio, id_servico_produto = @servico, valor = @valor WHERE id = @id", parametros(venda));
        }

        public bool deletar(Vendas venda)
        {
            return Conexao.executar("DELETE FROM vendas WHERE id = @id", new MySqlParameter("@id", venda.id));
        }

        public object obterTotalMes(string nome, int mes)
        {
            return Conexao.escalar(somaColaborador + doMes, new MySqlParameter("@nome", nome), new MySqlParameter("@mes", mes));
        }

        public object obterTotalMensal(int mes)
        {
            return Conexao.escalar("SELECT SUM(v.valor) FROM vendas v WHERE " + doMes, new MySqlParameter("@mes", mes));
        }

        public object obterTotalDia(string nome)
        {
            return Conexao.escalar(somaColaborador + "DATE(v.data) = CURDATE()", new MySqlParameter("@nome", nome));
        }

        /// <summary>
        /// Total de todas as vendas do mês corrente: a base da taxa do shopping.
        /// </summary>
        public object obterTotalShopping()
        {
            return Conexao.escalar("SELECT SUM(v.valor) FROM vendas v WHERE MONTH(v.data) = MONTH(CURDATE()) AND YEAR(v.data) = YEAR(CURDATE())");
        }
    }
}

/*
 * Reads and writes the colaborador table for the login service and the tests, with one Conexao
 * call per method. Every query starts from selectColaborador, and ler reads its columns by
 * position, so the column list and ler must change together. Lookups return the first matching row
 * or null when nothing matches. Writes pass on Conexao.executar's bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entidades;
using Entidades.Entity;
using MySqlConnector;

namespace Autenticacao.DAO
{
    public class ColaboradorDAO
    {
        /// <summary>
        /// Ends with a space so that the WHERE or ORDER BY clause each caller appends joins on
        /// cleanly.
        /// </summary>
        private const string selectColaborador = "SELECT id, login, nome, senha, qtd_incorretas, bloqueado, ativo FROM colaborador ";

        /// <summary>
        /// nome and senha become null when the column is NULL, because as string yields null for
        /// DBNull. Convert.ToBoolean turns the stored flag into a bool, so 0 gives false and a
        /// nonzero value gives true.
        /// </summary>
        private static Colaborador ler(MySqlDataReader leitor)
        {
            return new Colaborador
            {
                id = leitor.GetInt32(0),
                login = leitor.GetString(1),
                nome = leitor[2] as string,
                senha = leitor[3] as string,
                qtd_incorretas = leitor.GetInt32(4),
                isBloqueado = Convert.ToBoolean(leitor[5]),
                isAtivo = Convert.ToBoolean(leitor[6])
            };
        }

        public List<Colaborador> listarColaboradores()
        {
            return Conexao.listar(selectColaborador + "ORDER BY id", ler);
        }

        public Colaborador pesqColaborador(string login)
        {
            return Conexao.listar(selectColaborador + "WHERE login = @login", ler, new MySqlParameter("@login", login)).FirstOrDefault();
        }

        public Colaborador pesqPorId(int id)
        {
            return Conexao.listar(selectColaborador + "WHERE id = @id", ler, new MySqlParameter("@id", id)).FirstOrDefault();
        }

        /// <summary>
        /// O novo colaborador começa com 0 tentativas incorretas, desbloqueado e ativo. Retorna
        /// false quando o login já existe.
        /// </summary>
        public bool inserir(Colaborador colaborador)
        {
            return Conexao.executar("INSERT INTO colaborador (login, nome, senha) VALUES (@login, @nome, @senha)",
                new MySqlParameter("@login", colaborador.login), new MySqlParameter("@nome", colaborador.nome), new MySqlParameter("@senha", colaborador.senha));
        }

        /// <summary>
        /// Finds the row by id and writes back nome, senha, qtd_incorretas and bloqueado. login and
        /// ativo keep their stored values, so turning a colaborador active or inactive needs a
        /// separate statement.
        /// </summary>
        public bool atualizar(Colaborador colaborador)
        {
            return Conexao.executar("UPDATE colaborador SET nome = @nome, senha = @senha, qtd_incorretas = @qtd_incorretas, bloqueado = @bloqueado WHERE id = @id",
                new MySqlParameter("@nome", colaborador.nome), new MySqlParameter("@senha", colaborador.senha),
                new MySqlParameter("@qtd_incorretas", colaborador.qtd_incorretas), new MySqlParameter("@bloqueado", colaborador.isBloqueado),
                new MySqlParameter("@id", colaborador.id));
        }

        /// <summary>
        /// As vendas do colaborador são apagadas junto (ON DELETE CASCADE).
        /// </summary>
        public bool deletar(Colaborador colaborador)
        {
            return Conexao.executar("DELETE FROM colaborador WHERE id = @id", new MySqlParameter("@id", colaborador.id));
        }

        public int contarColaborador()
        {
            // Convert.ToInt32 accepts whatever integer type COUNT(*) comes back as, where a direct
            // (int) cast of a boxed long would throw.
            return Convert.ToInt32(Conexao.escalar("SELECT COUNT(*) FROM colaborador"));
        }
    }
}

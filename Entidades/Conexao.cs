using System;
using System.Collections.Generic;
using MySqlConnector;

namespace Entidades
{
    /// <summary>
    /// Conexão com o banco cadastro_db do MariaDB local, criado por cadastro_db.sql, usada por
    /// todos os DAOs. Cada chamada abre e fecha a sua conexão.
    /// </summary>
    public static class Conexao
    {
        private const string stringConexao = "Server=localhost;Database=cadastro_db;User ID=cadastro_db;Password=cadastro_db";

        private static T usarComando<T>(string sql, MySqlParameter[] parametros, Func<MySqlCommand, T> acao)
        {
            using (var conexao = new MySqlConnection(stringConexao))
            using (var comando = new MySqlCommand(sql, conexao))
            {
                comando.Parameters.AddRange(parametros);
                conexao.Open();
                return acao(comando);
            }
        }

        /// <summary>
        /// Retorna true quando alguma linha foi gravada e false quando o banco recusa o comando
        /// (login repetido, registro ainda usado por uma venda).
        /// </summary>
        public static bool executar(string sql, params MySqlParameter[] parametros)
        {
            try
            {
                return usarComando(sql, parametros, comando => comando.ExecuteNonQuery() > 0);
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Primeiro valor do resultado; DBNull.Value para um SUM sem linhas.
        /// </summary>
        public static object escalar(string sql, params MySqlParameter[] parametros)
        {
            return usarComando(sql, parametros, comando => comando.ExecuteScalar());
        }

        public static List<T> listar<T>(string sql, Func<MySqlDataReader, T> ler, params MySqlParameter[] parametros)
        {
            return usarComando(sql, parametros, comando =>
            {
                var lista = new List<T>();
                using (var leitor = comando.ExecuteReader())
                {
                    while (leitor.Read())
                    {
                        lista.Add(ler(leitor));
                    }
                }
                return lista;
            });
        }
    }
}

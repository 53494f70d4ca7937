/*
 * Decides whether a login may enter. It reads the colaborador through ColaboradorDAO and writes
 * the failed-attempt count back after every password check. The checks run in a fixed order, and
 * the first one that fails decides the result.
 */
using Autenticacao.DAO;
using Entidades.Entity;

namespace Autenticacao
{
    public class ServicoLogin
    {
        /// <summary>
        /// A terceira senha incorreta seguida bloqueia o colaborador até um administrador zerar as
        /// tentativas em CadColaborador.
        /// </summary>
        private const int maxTentativas = 3;

        private readonly ColaboradorDAO colaboradorDAO = new ColaboradorDAO();

        public Colaborador getUser(string login)
        {
            return colaboradorDAO.pesqColaborador(login);
        }

        public RetornosLogin validarLogin(string login, string senha)
        {
            var user = getUser(login);

            if (user == null)
            {
                return RetornosLogin.usuarioNaoExiste;
            }
            // Checked before the password, so once the count reaches 3 even the right password
            // gets usuarioBloqueadoPelaRegras, and the count stops growing.
            if (user.qtd_incorretas >= maxTentativas)
            {
                return RetornosLogin.usuarioBloqueadoPelaRegras;
            }
            if (user.isBloqueado)
            {
                return RetornosLogin.usuarioBloqueado;
            }
            if (!user.isAtivo)
            {
                return RetornosLogin.usuarioInativo;
            }

            if (user.senha != senha)
            {
                user.qtd_incorretas++;
                // Saves the whole row read above with the new count. The third miss returns
                // usuarioBloqueadoPelaRegras at once.
                colaboradorDAO.atualizar(user);
                return (user.qtd_incorretas >= maxTentativas) ? RetornosLogin.usuarioBloqueadoPelaRegras : RetornosLogin.senhaIncorreta;
            }

            user.qtd_incorretas = 0;
            colaboradorDAO.atualizar(user);
            return RetornosLogin.autenticacaoRealizada;
        }
    }
}

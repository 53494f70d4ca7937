/*
 * Drives ServicoLogin against the reloaded database, where the only colaborador has login admin,
 * password admin and nome Administrador. Each test changes the stored row through ServicoLogin or
 * ColaboradorDAO. It then checks the login result and the saved failed-attempt count.
 */
using Autenticacao;
using Autenticacao.DAO;
using Entidades;
using MySqlConnector;
using Xunit;

namespace Cadastro_DB.Tests
{
    public class LoginTests : BancoDeTeste
    {
        private readonly ServicoLogin servico = new ServicoLogin();
        private readonly ColaboradorDAO dao = new ColaboradorDAO();

        [Fact]
        public void AdministradorEntra()
        {
            Assert.Equal(RetornosLogin.autenticacaoRealizada, servico.validarLogin("admin", "admin"));
            Assert.Equal("Administrador", servico.getUser("admin").nome);
        }

        [Fact]
        public void LoginDesconhecidoNaoExiste()
        {
            Assert.Null(servico.getUser("ninguem"));
            Assert.Equal(RetornosLogin.usuarioNaoExiste, servico.validarLogin("ninguem", "admin"));
        }

        [Fact]
        public void SenhaCertaZeraAsTentativas()
        {
            // A wrong password raises the stored count from 0 to 1, and the right one sets it back
            // to 0.
            Assert.Equal(RetornosLogin.senhaIncorreta, servico.validarLogin("admin", "errada"));
            Assert.Equal(1, servico.getUser("admin").qtd_incorretas);
            Assert.Equal(RetornosLogin.autenticacaoRealizada, servico.validarLogin("admin", "admin"));
            Assert.Equal(0, servico.getUser("admin").qtd_incorretas);
        }

        [Fact]
        public void TerceiraSenhaIncorretaBloqueiaAteOAdministradorZerarAsTentativas()
        {
            Assert.Equal(RetornosLogin.senhaIncorreta, servico.validarLogin("admin", "errada"));
            Assert.Equal(RetornosLogin.senhaIncorreta, servico.validarLogin("admin", "errada"));
            // The third miss brings the count to 3 and returns the block result at once.
            Assert.Equal(RetornosLogin.usuarioBloqueadoPelaRegras, servico.validarLogin("admin", "errada"));
            // The right password is still refused, and the count stays at 3 because the check
            // returns before the passwords are compared.
            Assert.Equal(RetornosLogin.usuarioBloqueadoPelaRegras, servico.validarLogin("admin", "admin"));
            Assert.Equal(3, servico.getUser("admin").qtd_incorretas);

            var user = dao.pesqColaborador("admin");
            // Zeroing qtd_incorretas through atualizar is what lifts the block.
            user.qtd_incorretas = 0;
            Assert.True(dao.atualizar(user));
            Assert.Equal(RetornosLogin.autenticacaoRealizada, servico.validarLogin("admin", "admin"));
        }

        [Fact]
        public void BloqueadoEInativoNaoEntram()
        {
            var user = dao.pesqColaborador("admin");
            user.isBloqueado = true;
            Assert.True(dao.atualizar(user));
            Assert.Equal(RetornosLogin.usuarioBloqueado, servico.validarLogin("admin", "admin"));

            // isBloqueado is cleared first because it is checked before ativo; while it is set,
            // usuarioInativo is never reached.
            user.isBloqueado = false;
            dao.atualizar(user);
            // Uses raw SQL because atualizar does not write ativo.
            Conexao.executar("UPDATE colaborador SET ativo = 0 WHERE id = @id", new MySqlParameter("@id", user.id));
            Assert.Equal(RetornosLogin.usuarioInativo, servico.validarLogin("admin", "admin"));
        }
    }
}

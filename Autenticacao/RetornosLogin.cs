/*
 * Results that ServicoLogin.validarLogin returns, one value per login outcome.
 */
namespace Autenticacao
{
    public enum RetornosLogin
    {
        usuarioNaoExiste,
        usuarioBloqueado,
        usuarioBloqueadoPelaRegras,
        usuarioInativo,
        senhaIncorreta,
        autenticacaoRealizada
    }
}

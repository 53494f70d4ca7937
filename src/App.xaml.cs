/*
 * Sets the interface language for every WPF element to the current culture, then opens the login
 * window at startup. Each registration screen is built fresh and shown modally on every call, so
 * its data is reloaded each time it opens. The main window is kept and reused until
 * irParaTelaLogin drops it, and the login window instance lasts for the whole session.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Markup;

namespace Cadastro_DB
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private CadColaborador telaColaborador;
        private TelaLogin telaLogin;
        private Principal telaPrincipal;
        private CadProdutoServico telaProdutoServico;
        private CadMeioPagamento telaMeioPagamento;
        private CadVendas telaVendas;

        public App()
        {
            // This runs before any window is created, so all elements format numbers and dates
            // with the user's locale rather than the WPF default.
            FrameworkElement.LanguageProperty.OverrideMetadata(
              typeof(FrameworkElement),
              new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(
                CultureInfo.CurrentCulture.IetfLanguageTag)));
            telaLogin = new TelaLogin();
            telaLogin.Show();
        }

        //CADVENDAS
        public void irParaTelaVendas()
        {
            telaVendas = new CadVendas();
            telaVendas.ShowDialog();
        }

        //PRODUTO-SERVIÇO
        public void irParaTelaProdutoServico()
        {
            telaProdutoServico = new CadProdutoServico();
            telaProdutoServico.ShowDialog();
        }

        //MEIO DE PAGAMENTO
        public void irParaTelaMeioPagamento()
        {
            telaMeioPagamento = new CadMeioPagamento();
            telaMeioPagamento.ShowDialog();
        }

        //TELA LOGIN
        public void irParaTelaLogin()
        {
            telaLogin.Show();
            // Dropping the reference makes the next irParaPrincipal call build a new main window.
            telaPrincipal = null;
        }

        //CADCOLABORADOR
        public void IrParaTelaColaborador()
        {
            telaColaborador = new CadColaborador();
            telaColaborador.ShowDialog();
        }

        //PRINCIPAL
        public void irParaPrincipal(String usuario)
        {
            // The same main window is reused across calls while the reference is kept, so only the
            // user label is refreshed.
            if(telaPrincipal == null)
            {
                telaPrincipal = new Principal();
            }

            telaPrincipal.conectado.Text = usuario.ToUpper();
            telaPrincipal.Show();
        }
    }
}

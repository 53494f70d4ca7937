/*
 * Login window. On construction it pings a public host and, if the ping succeeds, compares a
 * downloaded version file with the running assembly version, offering to start an external updater
 * and exit. The button and Enter in the password box both run fazerLogin. It asks ServicoLogin for
 * a result code and maps each code to on-screen feedback. On success it hides itself and passes
 * the login to App.irParaPrincipal, and closing this window ends the application.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Windows.Threading;

using Entidades.Entity;
using Autenticacao;
using Autenticacao.DAO;

namespace Cadastro_DB
{
    /// <summary>
    /// Interaction logic for TelaLogin.xaml
    /// </summary>
    public partial class TelaLogin : Window
    {
        /// <summary>
        /// Any exception, including name resolution failure, is treated as offline, as is any
        /// non-success reply.
        /// </summary>
        public bool verificarInternet()
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    // The ping is synchronous and runs from the constructor, so the window waits
                    // for the reply or the timeout.
                    PingReply resposta = ping.Send("www.google.com");
                    if (resposta.Status == IPStatus.Success)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public void atualizarSoftware()
        {
            using (WebClient client = new WebClient())
            {
                //Apaga o arquivo contendo a versão mais recente
                File.Delete("Versao.config");

                //Baixa a ultima versão do Git; sem ela não há o que comparar
                try
                {
                    // Only WebException is caught; on that the check ends without comparing
                    // versions.
                    client.DownloadFile("https://raw.githubusercontent.com/QuavoVo/CalreLor/master/Versao.config", "Versao.config");
                }
                catch (WebException)
                {
                    return;
                }

                //Pega a versão atual do software
                var versaoAtual = "v:" + Assembly.GetExecutingAssembly().GetName().Version.ToString();

                //Lê o arquivo baixado e armazena na variavel
                var versao = File.ReadAllText("Versao.config");

                //Se as versões forem diferentes, atualiza
                if (versao != versaoAtual)
                {
                    var result = MessageBox.Show(String.Format("O software possui uma nova versão. \n\nDeseja atualizar?"), "Atualização disponivel", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                    if (result.ToString().Equals("Yes"))
                    {
                        // The updater path is relative to the working directory, and the
                        // application shuts down right after starting it.
                        Process.Start("UpdateSoftware.exe");
                        Application.Current.Shutdown();
                    }
                }
            }
        }

        public TelaLogin()
        {
            InitializeComponent();
            // The update check is skipped when the host does not answer.
            if (verificarInternet())
            {
                atualizarSoftware();
            }
        }

        public void limparCampos()
        {
            email.Text = string.Empty;
            senha.Password = string.Empty;
            // ClearValue removes the red border set after a failed attempt, so the style's default
            // border applies again.
            senha.ClearValue(Border.BorderBrushProperty);
            email.ClearValue(Border.BorderBrushProperty);
        }

        public void fazerLogin()
        {
            ServicoLogin autenticaAcesso = new ServicoLogin();

            // Fetched before validation, so its attempt counter is the value before this try; only
            // the usuarioNaoExiste branch never reads it.
            var user = autenticaAcesso.getUser(email.Text);

            var erro = autenticaAcesso.validarLogin(email.Text, senha.Password);

            switch (erro)
            {
                case RetornosLogin.usuarioNaoExiste:
                    email.Focus();
                    email.BorderBrush = System.Windows.Media.Brushes.Red;
                    MessageBox.Show("Esse usuario não está cadastrado no sistema!", "Não existe", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;

                case RetornosLogin.usuarioBloqueado:
                    MessageBox.Show(string.Format("O usuario {0} está bloqueado. Entre em contato com um administrador!", user.login), "Usuario bloqueado", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;

                case RetornosLogin.usuarioBloqueadoPelaRegras:
                    MessageBox.Show("Seu usuario foi bloqueado pelo excesso de tentativas de senhas incorretas!", "Usuario bloqueado", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;

                case RetornosLogin.usuarioInativo:
                    MessageBox.Show(string.Format("O usuario {0} está inativo. Entre em contato com um administrador para reativar sua conta!", user.login), "Conta inativa", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;

                case RetornosLogin.senhaIncorreta:
                    senha.Focus();
                    senha.BorderBrush = System.Windows.Media.Brushes.Red;
                    // With a stored count of 0 the message reads "Restam 2"; with 1 it reads
                    // "Restam 1".
                    MessageBox.Show(String.Format("A senha está incorreta! Restam {0} tentativas!", 2 - user.qtd_incorretas), "Senha incorreta", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;

                case RetornosLogin.autenticacaoRealizada:
                    limparCampos();
                    // Hide rather than Close, because closing triggers Window_Closed, which shuts
                    // the application down; irParaTelaLogin later shows this same instance again.
                    Hide();
                    ((App)Application.Current).irParaPrincipal(user.login);
                    break;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            fazerLogin();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closing the login window ends the whole application, even when other windows are
            // open.
            Application.Current.Shutdown();
        }

        private void senha_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter in the password box submits the form just like the button does.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                fazerLogin();
            }
        }
    }
}

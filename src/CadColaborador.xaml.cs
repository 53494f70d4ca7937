/*
 * Lists collaborators in a grid and creates, edits and deletes them through ColaboradorDAO.
 * Selecting a row reloads that record by login into usuarioAtual and fills the form. Update and
 * delete both act on usuarioAtual, so a row must be selected first. Insert instead checks that the
 * typed login does not exist yet. After a successful change the grid is reloaded from the DAO, and
 * the form is cleared after update and delete.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Autenticacao.DAO;
using Entidades.Entity;

namespace Cadastro_DB
{
    /// <summary>
    /// Interaction logic for CadColaborador.xaml
    /// </summary>
    /// 
    public partial class CadColaborador : Window
    {
        /// <summary>
        /// Created once in the constructor and shared by every grid refresh, lookup and write in
        /// this window.
        /// </summary>
        public ColaboradorDAO interfaceDAO { get; private set; }
        /// <summary>
        /// Holds the record loaded from the selected row; null means nothing is selected, which
        /// makes update and delete refuse to run.
        /// </summary>
        public Colaborador usuarioAtual { get; set; }

        /// <summary>
        /// Clears usuarioAtual as well as the inputs, so after this call update and delete need a
        /// new selection.
        /// </summary>
        public void limpar()
        {
            usuarioAtual = null;
            inputLogin.Text = string.Empty;
            inputNome.Text = string.Empty;
            inputSenha.Password = string.Empty;
            inputTentativas.Text = string.Empty;
            checkBlock.IsChecked = false;
            gridview.SelectedValue = -1;
        }

        public void AtualizarGridView()
        {
            // Clearing the source first makes the grid drop its rows before binding the fresh list
            // returned by the DAO.
            gridview.ItemsSource = null;
            gridview.ItemsSource = interfaceDAO.listarColaboradores();
        }

        public CadColaborador()
        {
            // Must come before AtualizarGridView, because gridview only exists after the XAML is
            // loaded.
            InitializeComponent();
            interfaceDAO = new ColaboradorDAO();
            AtualizarGridView();
        }

        private void gridview_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Colaborador itemAtual = gridview.SelectedItem as Colaborador;

            if (itemAtual != null)
            {                 
                // Re-reads the record by login instead of using the grid item, so the form shows
                // what is currently stored.
                usuarioAtual = interfaceDAO.pesqColaborador(itemAtual.login);
                            
                if (usuarioAtual != null)
                {
                    inputLogin.Text = usuarioAtual.login;
                    inputNome.Text = usuarioAtual.nome;
                    inputSenha.Password = usuarioAtual.senha;
                    inputTentativas.Text = string.Format("{0}", usuarioAtual.qtd_incorretas);
                    checkBlock.IsChecked = usuarioAtual.isBloqueado;
                }
            }
        }

        /// <summary>
        /// Resets the form and the selection state through limpar.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            limpar();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (usuarioAtual != null)
            {
                var msgConfirmacao = MessageBox.Show("Atenção! Ao apagar o usuario " + usuarioAtual.nome + ", todas as vendas relacionados a esse usuario tambem serão apagados. \n\nDeseja continuar?", "Atenção antes de continuar", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                // This compares the name of the MessageBoxResult value, so only a Yes answer goes
                // on to delete.
                if (msgConfirmacao.ToString().Equals("Yes"))
                {
                    if (interfaceDAO.deletar(usuarioAtual))
                    {
                        // The login is read here before limpar sets usuarioAtual to null.
                        MessageBox.Show(String.Format("O usuario {0} foi deletado com sucesso!", usuarioAtual.login), "sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                        limpar();
                        AtualizarGridView();
                    }
                    else
                    {
                        MessageBox.Show(String.Format("Ops aconteceu um erro ao remover o usuario {0} do sistema!", usuarioAtual.login), "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            else
            {
                MessageBox.Show("Certifique de ter selecionado um usuario para ser deletado!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns null when no collaborator has this login; insert uses that to detect a
        /// duplicate.
        /// </summary>
        public Colaborador usuarioExistente(string login)
        {
            return interfaceDAO.pesqColaborador(login);
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if (usuarioAtual != null)
            {
                short tentativas;
                // Text that is not a whole number, or lies outside -32768 to 32767 (for example
                // "40000"), stops the update before anything is changed.
                if (!short.TryParse(inputTentativas.Text, out tentativas))
                {
                    MessageBox.Show("Preencha o campo de tentativas incorretas com um número!", "Campo incompleto", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Edits are written straight into usuarioAtual before the DAO call, so the object
                // keeps them even if the update fails; the login is never changed here.
                usuarioAtual.nome = inputNome.Text;
                usuarioAtual.senha = inputSenha.Password;
                usuarioAtual.qtd_incorretas = tentativas;
                // An indeterminate checkbox (null) is saved as not blocked.
                usuarioAtual.isBloqueado = checkBlock.IsChecked.GetValueOrDefault();

                if (interfaceDAO.atualizar(usuarioAtual))
                {
                    MessageBox.Show(String.Format("O usuario {0} foi alterado com sucesso!", inputLogin.Text), "sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                    AtualizarGridView();
                    limpar();
                }
                else
                {
                    MessageBox.Show(String.Format("Ops aconteceu um erro ao cadastrar o usuario {0} do sistema!", inputLogin.Text), "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                MessageBox.Show("Certifique de ter selecionado um usuario para ser alterado!", "error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            var user = usuarioExistente(inputLogin.Text);

            if (user == null)
            {
                // Only login, name and password come from the form; the attempt counter and block
                // flag keep whatever defaults Colaborador gives them.
                var novoUser = new Colaborador
                {
                    login = inputLogin.Text,
                    nome = inputNome.Text,
                    senha = inputSenha.Password
                };

                if (interfaceDAO.inserir(novoUser))
                {
                    // The form is not cleared after an insert, so the typed values stay on screen.
                    AtualizarGridView();
                    MessageBox.Show(String.Format("O usuario {0} foi cadastrado com sucesso!", inputLogin.Text), "sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(String.Format("Ops aconteceu um erro ao cadastrar o usuario {0} do sistema!", inputLogin.Text), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                MessageBox.Show("Esse usuario já está cadastrado no sistema!", "error", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}

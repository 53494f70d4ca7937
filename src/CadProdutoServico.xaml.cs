/*
 * Window for keeping ServicosProdutos records, each with an id, a name and a description. A grid
 * lists them from ServicoProdutoDAO, and selecting a row fills the three text boxes and sets
 * psAtual. Buttons clear the form, insert, update or delete. Update and delete act on psAtual, so
 * a row must be selected first. After each successful change the grid is reloaded and the form
 * cleared.
 */
using Entidades.DAOs;
using Entidades.Entity;
using System.Windows;
using System.Windows.Controls;

namespace Cadastro_DB
{
    public partial class CadProdutoServico : Window
    {
        /// <summary>
        /// Record looked up for the selected row; null means no selection, and both update and
        /// delete refuse to act then.
        /// </summary>
        public ServicosProdutos psAtual { get; set; }
        public ServicoProdutoDAO interfacePs { get; private set; }
        public CadProdutoServico()
        {
            InitializeComponent();
            // att reads through interfacePs, so the DAO must be created before it.
            interfacePs = new ServicoProdutoDAO();
            att();

        }
        public void att()
        {
            // Clearing ItemsSource first forces the grid to rebind to the new list.
            dg.ItemsSource = null;
            dg.ItemsSource = interfacePs.listPs();
        }
        public void limpar()
        {
            idText.Text = string.Empty;
            nomeText.Text = string.Empty;
            descText.Text = string.Empty;
            psAtual = null;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            limpar();
        }

        /// <summary>
        /// Insert handler: a blank name or a blank description shows the warning and leaves the
        /// form as it is.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (nomeText.Text == string.Empty || descText.Text == string.Empty)
            {
                MessageBox.Show("Preencha todos os campos para adicionar um novo fabricante", "campos incompletos", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            ServicosProdutos ps = new ServicosProdutos
            {
                nome = nomeText.Text,
                descricao = descText.Text
            };
            if (interfacePs.inserir(ps))
            {
                limpar();
                att();
                MessageBox.Show("Fabricante incluido com sucesso!", "sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show("Não foi possivel incluir esse fabricante", "error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        public void naoSelecionado()
        {
            MessageBox.Show("Para realizar essa ação é necessario selecionar um fabricante na lista abaixo!", "Não selecionado", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Update handler: copies both text boxes onto psAtual and sends it to the DAO. The id held
        /// in psAtual decides which record changes, whatever idText shows.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (psAtual != null)
            {
                psAtual.nome = nomeText.Text;
                psAtual.descricao = descText.Text;
                if (interfacePs.alterar(psAtual))
                {
                    limpar();
                    att();
                    MessageBox.Show("Fabricante atualizado com sucesso!", "sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Não foi possivel atualizar esse fabricante", "error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                naoSelecionado();
            }
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if (psAtual != null)
            {
                // On success, att runs before limpar here, the other way round from insert and
                // update. The grid reset can raise dg_SelectionChanged with no selected item,
                // which that handler ignores.
                if (interfacePs.deletar(psAtual))
                {
                    att();
                    limpar();
                    MessageBox.Show("Fabricante excluido com sucesso!", "sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Não foi possivel excluir esse fabricante", "error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                naoSelecionado();
            }
        }

        private void dg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null SelectedItem, as when att resets ItemsSource, leaves the form untouched.
            ServicosProdutos ps = dg.SelectedItem as ServicosProdutos;
            if (ps != null)
            {
                // psAtual comes from pesqPs, but the boxes are filled from the grid row itself,
                // with a null name or description shown as empty. If pesqPs finds nothing, the
                // boxes still fill while psAtual stays null, so update and delete report no
                // selection.
                psAtual = interfacePs.pesqPs(ps.id);
                idText.Text = $"{ps.id}";
                nomeText.Text = ps.nome ?? "";
                descText.Text = ps.descricao ?? "";
            }
        }
    }
}

/*
 * Window for keeping payment method records, each with an id and a name. A data grid lists
 * whatever MeiosPagamentoDAO.listMp returns, and selecting a row loads that record into the id and
 * name boxes and into mpAtual. Buttons clear the form, insert, update or delete. After each
 * successful change the grid is reloaded and the form cleared; on failure the form keeps its text.
 */
using Entidades.DAOs;
using Entidades.Entity;
using System.Windows;
using System.Windows.Controls;

namespace Cadastro_DB
{
    public partial class CadMeioPagamento : Window
    {
        /// <summary>
        /// Record loaded for the current selection; null means nothing is selected, and delete
        /// refuses to act then.
        /// </summary>
        public MeiosPagamento mpAtual { get; set; }
        public MeiosPagamentoDAO interfaceDao { get; private set; }
        public CadMeioPagamento()
        {
            InitializeComponent();
            // limpar only touches the text boxes and mpAtual, so it can run before interfaceDao
            // exists.
            limpar();
            interfaceDao = new MeiosPagamentoDAO();
            // attGrid reads through interfaceDao, so it must come after the assignment above.
            attGrid();
        }
        public void limpar()
        {
            idText.Text = string.Empty;
            nomeText.Text = string.Empty;
            mpAtual = null;
        }
        public void attGrid()
        {
            // Clearing ItemsSource first makes the grid rebind even if listMp hands back the same
            // collection object.
            dg.ItemsSource = null;
            dg.ItemsSource = interfaceDao.listMp();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            limpar();
        }

        /// <summary>
        /// Insert handler: only an empty name is refused, and the new object sets only nome.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (nomeText.Text == string.Empty)
            {
                MessageBox.Show("Preencha o campo para adicionar esse produto.", "Campo incompleto", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            MeiosPagamento mp = new MeiosPagamento
            {
                nome = nomeText.Text
            };
            // On success the grid reloads before the form clears; on failure the typed name stays
            // for another try.
            if (interfaceDao.inserir(mp))
            {
                attGrid();
                limpar();
                MessageBox.Show("Produto cadastrado com sucesso!", "cadastrado", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show("Não foi possivel fazer a inserção desse produto!", "Erro ao incluir", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        public void naoSelecionado()
        {
            MessageBox.Show("Antes de realizar uma ação, selecione um produto na lista abaixo!", "Usuario não selecionado", MessageBoxButton.OK, MessageBoxImage.Error);
        }

            /// <summary>
            /// Update handler: the record is looked up again from the number in idText rather than
            /// taken from mpAtual. For example, "7" loads record 7, while "abc" fails TryParse,
            /// sets mpAtual to null and shows the not-selected message.
            /// </summary>
            private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            int id;
            mpAtual = int.TryParse(idText.Text, out id) ? interfaceDao.pesqMp(id) : null;
            if (mpAtual != null)
            {
                // An empty name is refused, as on insert.
                if (nomeText.Text == string.Empty)
                {
                    MessageBox.Show("Preencha o campo para alterar esse produto.", "Campo incompleto", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Only the name changes; the id stays that of the loaded record.
                mpAtual.nome = nomeText.Text;
                if (interfaceDao.alterar(mpAtual))
                {
                    limpar();
                    attGrid();
                    MessageBox.Show("Produto alterado com sucesso!", "Alterado", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Não foi possivel fazer a alteração desse produto!", "Erro ao alterar", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                naoSelecionado();
            }
        }

        /// <summary>
        /// Delete acts on mpAtual as last set by a grid selection or an update lookup, not on the
        /// current text in idText.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if(mpAtual != null)
            {
                if (interfaceDao.deletar(mpAtual))
                {
                    limpar();
                    attGrid();
                    MessageBox.Show("Produto Excluido com sucesso!", "Excluido", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Não foi possivel fazer a exclusão desse produto!", "Erro ao alterar", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                naoSelecionado();
            }
        }

        private void dg_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, as when attGrid resets
            // ItemsSource, so nothing is loaded then.
            MeiosPagamento mp = dg.SelectedItem as MeiosPagamento;
            if (mp != null)
            {
                // The record is fetched through pesqMp by id rather than using the row object. If
                // nothing is found, the text boxes keep their old text.
                mpAtual = interfaceDao.pesqMp(mp.id);
                if (mpAtual != null)
                {
                    idText.Text = $"{mpAtual.id}";
                    nomeText.Text = mpAtual.nome;
                }
            }
        }
    }
}

/*
 * Runs a WPF window for recording, editing and deleting sales, with one tab per month that holds a
 * grid of that month's sales and a status bar of monthly totals. The constructor creates the DAOs,
 * binds the instalment combo to a fixed rate table and shows the current month. Combo and grid
 * selection handlers copy the chosen collaborator, payment method, product/service and sale into
 * the *Atual fields, and the Button_Click handlers pass these to VendaDAO. After each successful
 * write the form is cleared with limpar and the current month is reloaded. The instalment combo,
 * enabled only for the second payment method, rewrites the value box from valorVenda and the
 * chosen rate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Entidades.Entity;
using Entidades.DAOs;
using Autenticacao.DAO;
using Entidades;

using System.Windows.Controls.Primitives;

namespace Cadastro_DB
{
    /// <summary>
    /// Lógica interna para CadVendas.xaml
    /// </summary>
    public partial class CadVendas : Window
    {
        /// <summary>
        /// The sale loaded by preencherGrid from a grid selection; update and delete act on it, and
        /// limpar sets it to null, which makes both of them refuse to run.
        /// </summary>
        public Vendas vendaAtual { get; set; }
        public VendaDAO interfaceVenda { get; private set; }

        public ColaboradorDAO interfaceColaborador { get; private set; }
        public Colaborador colaboradorAtual { get; set; }

        public MeiosPagamentoDAO interfaceMP { get; private set; }
        public MeiosPagamento mpAtual { get; set; }

        public ServicosProdutos spAtual { get; set; }
        public ServicoProdutoDAO interfaceServicoProduto { get; private set; }

        /// <summary>
        /// Fraction deducted from each month's totals in statusBar; the constructor sets it to 0.05
        /// before the first grid load, and bars only change on the next inicializarGrid.
        /// </summary>
        public double taxa { get; set; }
        /// <summary>
        /// Base amount for the instalment calculation: set from the loaded sale in preencherGrid,
        /// taken from the value box on the first instalment choice while still 0, and reset to 0 by
        /// limpar.
        /// </summary>
        public double valorVenda { get; private set; }

        /// <summary>
        /// Rebuilds the status bar for month mes as coloured text blocks separated by "|": the
        /// administrator figure, one net share per other collaborator, the taxa portion of the
        /// month and the gross total. With taxa 0.05, a collaborator total of 1000 gives (1000 -
        /// 50) / 2 = 475, and an administrator total of 2000 then shows 1900 + 475 = 2375.00 if
        /// that is the only other collaborator.
        /// </summary>
        public void statusBar(StatusBar status, int mes)
        {
            TextBlock line = new TextBlock();

            // Fetched once and walked twice: first to sum the shares, then to print them, so the
            // administrator line, which is added first, can already include that sum.
            IList<Colaborador> colaboradores = interfaceColaborador.listarColaboradores();

            var totalColaboradores = 0.0;

            // Cleared before refilling so repeated calls for the same or another month don't
            // append a second set of entries.
            status.Items.Clear();

            foreach (Colaborador c in colaboradores)
            {
                // The entry whose name equals the administrador resource is left out of both loops
                // and reported on its own line.
                if (c.nome != Cadastro_DB.Properties.Resources.administrador)
                {
                    // A DBNull total counts as 0; otherwise the total less its taxa share is
                    // halved. The DAO is called again for each operand rather than the result
                    // being kept.
                    var totalAux = (interfaceVenda.obterTotalMes(c.nome, mes) == System.DBNull.Value) ? 0 : (Convert.ToDouble(interfaceVenda.obterTotalMes(c.nome, mes)) - Convert.ToDouble(interfaceVenda.obterTotalMes(c.nome, mes)) * taxa) / 2;
                    totalColaboradores += totalAux;
                }
            }

            var totalPagamento = new TextBlock();

            // Own net total plus every other collaborator's half share from the first loop; with a
            // DBNull administrator total the line shows the sum of those shares alone.
            totalPagamento.Text = Cadastro_DB.Properties.Resources.administrador + ": R$ " + ((interfaceVenda.obterTotalMes(Cadastro_DB.Properties.Resources.administrador, mes) == System.DBNull.Value) ? (totalColaboradores) : (totalColaboradores + (Convert.ToDouble(interfaceVenda.obterTotalMes(Cadastro_DB.Properties.Resources.administrador, mes)) - Convert.ToDouble(interfaceVenda.obterTotalMes(Cadastro_DB.Properties.Resources.administrador, mes)) * taxa))).ToString("N2");
            totalPagamento.Foreground = Brushes.Gray;
            status.Items.Add(totalPagamento);

            line = new TextBlock();
            line.Text = "|";

            status.Items.Add(line);


            foreach (Colaborador c in colaboradores)
            {
                if (c.nome != Cadastro_DB.Properties.Resources.administrador)
                {
                    line = new TextBlock();

                    // Same formula as the first loop, recomputed so each collaborator line shows
                    // the share that was added to the administrator figure.
                    var totalColaborador = (interfaceVenda.obterTotalMes(c.nome, mes) == System.DBNull.Value) ? 0 : (Convert.ToDouble(interfaceVenda.obterTotalMes(c.nome, mes)) - Convert.ToDouble(interfaceVenda.obterTotalMes(c.nome, mes)) * taxa) / 2;

                    line.Text = c.nome + ": R$ " + totalColaborador.ToString("N2");
                    line.Foreground = Brushes.Blue;
                    status.Items.Add(line);

                    line = new TextBlock();
                    line.Text = "|";
                    status.Items.Add(line);
                }
            }

            line = new TextBlock();

            // The taxa portion of all sales of the month, e.g. 150 for a 3000 total at 0.05; a
            // DBNull monthly total gives 0.
            var totalShopping = ((interfaceVenda.obterTotalMensal(mes) == System.DBNull.Value) ? 0 : Convert.ToDouble(interfaceVenda.obterTotalMensal(mes)) * taxa);
            line.Text = Cadastro_DB.Properties.Resources.Shopping + ": R$ " + totalShopping.ToString("N2");
            line.Foreground = Brushes.Red;
            status.Items.Add(line);

            line = new TextBlock();
            line.Text = "|";
            status.Items.Add(line);


            line = new TextBlock();

            // Gross total of the month with no deduction.
            var totalBruto = ((interfaceVenda.obterTotalMensal(mes) == System.DBNull.Value) ? 0 : Convert.ToDouble(interfaceVenda.obterTotalMensal(mes)));
            line.Text = "Valor Bruto: R$ " + totalBruto.ToString("N2");
            line.Foreground = Brushes.Green;
            status.Items.Add(line);
        }

        /// <summary>
        /// Instalment options for the parcelas combo: nome is displayed and value, a fraction, is
        /// what SelectedValue returns. parcelas_SelectionChanged adds valorVenda times that
        /// fraction for every choice past the first, e.g. 1000 at "2x" gives 1064.96; the "1x"
        /// entry's value is not used there.
        /// </summary>
        public Entidades.Entity.ComboBoxItem[] itens = new Entidades.Entity.ComboBoxItem[] {

            (new Entidades.Entity.ComboBoxItem() {
                nome = "1x",
                value = 0.0482143
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "2x",
                value = 0.0649572
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "3x",
                value = 0.0822572
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "4x",
                value = 0.1001143
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "5x",
                value = 0.1185715
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "6x",
                value = 0.13765715
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "7x",
                value = 0.1574143
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "8x",
                value = 0.1778572
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "9x",
                value = 0.1990429
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "10x",
                value = 0.221
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "11x",
                value = 0.24378572
            }),
            (new Entidades.Entity.ComboBoxItem() {
                nome = "12x",
                value = 0.26743
            })
        };

        /// <summary>
        /// Order matters: the DAOs must exist before inicializarGrid and inicializarComboBox use
        /// them, and taxa must be set before inicializarGrid builds the first status bar. The
        /// parcelas bindings name the nome and value properties of the itens entries.
        /// </summary>
        public CadVendas()
        {
            InitializeComponent();

            interfaceColaborador = new ColaboradorDAO();
            interfaceMP = new MeiosPagamentoDAO();
            interfaceServicoProduto = new ServicoProdutoDAO();
            interfaceVenda = new VendaDAO();

            this.parcelas.DisplayMemberPath = "nome";
            this.parcelas.SelectedValuePath = "value";
            this.parcelas.ItemsSource = itens;

            this.taxa = 0.05;

            limpar();

            // Opens on the tab of the current month.
            inicializarGrid(DateTime.Now.Month);

            inicializarComboBox();
        }

        /// <summary>
        /// Binds the three combos to the DAO lists with id as SelectedValue, which the
        /// SelectionChanged handlers convert to an int to look the chosen row up again.
        /// </summary>
        public void inicializarComboBox()
        {
            // Combo colaborador
            this.inputNomeColaborador.SelectedValuePath = "id";
            this.inputNomeColaborador.DisplayMemberPath = "nome";
            this.inputNomeColaborador.ItemsSource = this.interfaceColaborador.listarColaboradores();

            // Combo meio de pagamento
            this.inputMeioPagamento.DisplayMemberPath = "nome";
            this.inputMeioPagamento.SelectedValuePath = "id";
            this.inputMeioPagamento.ItemsSource = this.interfaceMP.listMp();

            // Combo Serviço/Produto
            this.inputProdutoServico.DisplayMemberPath = "nome";
            this.inputProdutoServico.SelectedValuePath = "id";
            this.inputProdutoServico.ItemsSource = this.interfaceServicoProduto.listPs();
        }

        /// <summary>
        /// Returns the form to the new-sale state; the save, update and delete handlers call it
        /// after a successful write, and Button_Click_3 calls it on demand.
        /// </summary>
        public void limpar()
        {
            // Resetar campos de cadastro
            this.inputId.Text = string.Empty;
            this.inputNomeCliente.Text = string.Empty;
            this.inputValor.Text = "";
            // -1 matches no item's id, so the combo ends with no selection and SelectedIndex -1,
            // which validarCampos treats as a missing field.
            this.inputMeioPagamento.SelectedValue = -1;
            this.inputNomeColaborador.SelectedValue = -1;
            this.inputProdutoServico.SelectedValue = -1;
            this.parcelas.SelectedItem = -1;

            // Resetar objetos
            this.vendaAtual = null;
            this.mpAtual = null;
            this.spAtual = null;
            // valorVenda back to 0 makes the next instalment choice read its base amount from the
            // value box again.
            this.valorVenda = 0;


            this.parcelas.SelectedValue = -1;
            // Stays disabled until the payment handler re-enables it for the second payment
            // method.
            this.parcelas.IsEnabled = false;
        }

        /// <summary>
        /// Setting ItemsSource to null first detaches the previous list, so the grid rebuilds its
        /// rows even if listarVendas returns the same collection; this also drops the grid's
        /// selection, and a null selection is ignored by preencherGrid.
        /// </summary>
        public void atualizarDataGrid(DataGrid gridView, int mes)
        {
            // Preenche a tabela
            gridView.ItemsSource = null;
            gridView.ItemsSource = interfaceVenda.listarVendas(mes);
        }

        /// <summary>
        /// Maps a month number from 1 to 12 onto its tab, grid and status bar, selects that tab and
        /// reloads both from the DAO. The write handlers call it with the current month, so after a
        /// save the window shows the current month even if another tab was open.
        /// </summary>
        public void inicializarGrid(int mes)
        {
            switch (mes)
            {
                case 1:
                    this.tab_jan.IsSelected = true;
                    this.atualizarDataGrid(gridView_jan, mes);
                    this.statusBar(barStatus_jan, mes);
                    break;
                case 2:
                    this.tab_fev.IsSelected = true;
                    this.atualizarDataGrid(gridView_fev, mes);
                    this.statusBar(barStatus_fev, mes);
                    break;
                case 3:
                    this.tab_mar.IsSelected = true;
                    this.atualizarDataGrid(gridView_mar, mes);
                    this.statusBar(barStatus_mar, mes);
                    break;
                case 4:
                    this.tab_abr.IsSelected = true;
                    this.atualizarDataGrid(gridView_abr, mes);
                    this.statusBar(barStatus_abr, mes);
                    break;
                case 5:
                    this.tab_mai.IsSelected = true;
                    this.atualizarDataGrid(gridView_mai, mes);
                    this.statusBar(barStatus_mai, mes);
                    break;
                case 6:
                    this.tab_jun.IsSelected = true;
                    this.atualizarDataGrid(gridView_jun, mes);
                    this.statusBar(barStatus_jun, mes);
                    break;
                case 7:
                    this.tab_jul.IsSelected = true;
                    this.atualizarDataGrid(gridView_jul, mes);
                    this.statusBar(barStatus_jul, mes);
                    break;
                case 8:
                    this.tab_ago.IsSelected = true;
                    this.atualizarDataGrid(gridView_ago, mes);
                    this.statusBar(barStatus_ago, mes);
                    break;
                case 9:
                    this.tab_set.IsSelected = true;
                    this.atualizarDataGrid(gridView_set, mes);
                    this.statusBar(barStatus_set, mes);
                    break;
                case 10:
                    this.tab_out.IsSelected = true;
                    this.atualizarDataGrid(gridView_out, mes);
                    this.statusBar(barStatus_out, mes);
                    break;
                case 11:
                    this.tab_nov.IsSelected = true;
                    this.atualizarDataGrid(gridView_nov, mes);
                    this.statusBar(barStatus_nov, mes);
                    break;
                case 12:
                    this.tab_dez.IsSelected = true;
                    this.atualizarDataGrid(gridView_dez, mes);
                    this.statusBar(barStatus_dez, mes);
                    break;
                // Any other number leaves the window unchanged.
                default: break;
            }
        }

        /// <summary>
        /// Returns true when something is missing, so callers proceed only on false. Client and
        /// value get a red border when empty, the value also when it is not a number. The combos
        /// only flag the result and move focus to the client field.
        /// </summary>
        public bool validarCampos()
        {
            bool isEmpty = false;

            if (this.inputNomeCliente.Text == string.Empty)
            {
                this.inputNomeCliente.BorderBrush = Brushes.Red;
                this.inputNomeCliente.Focus();
                isEmpty = true;
            }
            else
            {
                this.inputNomeCliente.ClearValue(Control.BorderBrushProperty);
            }

            // The R$ symbol is removed so that text written by preencherGrid in currency format
            // can still parse as a double under the current culture.
            if (!double.TryParse(this.inputValor.Text.Replace("R$", ""), out _))
            {
                this.inputValor.BorderBrush = Brushes.Red;
                this.inputNomeCliente.Focus();
                isEmpty = true;
            }
            else
            {
                this.inputValor.ClearValue(Control.BorderBrushProperty);
            }


            // Combos are checked by SelectedIndex, so the -1 set by limpar counts as missing;
            // their border is only cleared here, never set red.
            if (this.inputMeioPagamento.SelectedIndex == -1)
            {
                this.inputNomeCliente.Focus();
                isEmpty = true;
            }
            else
            {
                this.inputMeioPagamento.ClearValue(Control.BorderBrushProperty);
            }


            if (this.inputProdutoServico.SelectedIndex == -1)
            {
                this.inputNomeCliente.Focus();
                isEmpty = true;
            }
            else
            {
                this.inputProdutoServico.ClearValue(Control.BorderBrushProperty);
            }


            if (this.inputNomeColaborador.SelectedIndex == -1)
            {
                this.inputNomeCliente.Focus();
                isEmpty = true;
            }
            else
            {
                this.inputNomeColaborador.ClearValue(Control.BorderBrushProperty);
            }

            return isEmpty;
        }

        /// <summary>
        /// Inserts a new sale when validarCampos returns false. The collaborator, payment method
        /// and product/service objects are the ones the combo handlers last looked up, not read
        /// from the combos here.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (!this.validarCampos())
            {
                double valor = Convert.ToDouble(this.inputValor.Text.Replace("R$", ""));
                // For the payment method at index 2 the stored value is reduced by 1.9%, so 100
                // becomes 98.1; other methods store the text parsed again as decimal. The index
                // depends on the order in which listMp returns the methods.
                var venda = new Vendas()
                {
                    nome_cliente = this.inputNomeCliente.Text,
                    colaborador = this.colaboradorAtual,
                    meiosPagamento = this.mpAtual,
                    servicosProdutos = this.spAtual,
                    valor = (this.inputMeioPagamento.SelectedIndex == 2) ? Convert.ToDecimal(valor - (valor * 0.019)) : Convert.ToDecimal(this.inputValor.Text.Replace("R$", ""))
                };

                // On success the form is cleared and the current month reloaded so the new sale
                // appears in its grid; on failure the form keeps its input for another try.
                if (this.interfaceVenda.inserir(venda))
                {
                    this.limpar();
                    this.inicializarGrid(DateTime.Now.Month);
                    MessageBox.Show("Venda registrada com sucesso!", "sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Erro ao cadastrar essa venda!", "error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                MessageBox.Show("Preencha todos os campos para cadastrar essa venda!", "Campos incompleto", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Looks the chosen collaborator up again by id; with no selection SelectedValue is null
        /// and Convert.ToInt32 turns it into 0.
        /// </summary>
        private void inputNomeColaborador_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.colaboradorAtual = this.interfaceColaborador.pesqPorId(Convert.ToInt32(this.inputNomeColaborador.SelectedValue));
        }

        private void inputProdutoServico_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.spAtual = this.interfaceServicoProduto.pesqPs(Convert.ToInt32(this.inputProdutoServico.SelectedValue));
        }

        /// <summary>
        /// Stores the chosen payment method. Instalments are enabled only for the entry at index 1
        /// and only when a record was found; any other choice, or none, disables and clears the
        /// instalment combo and hides the card total.
        /// </summary>
        private void inputMeioPagamento_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.mpAtual = this.interfaceMP.pesqMp(Convert.ToInt32(this.inputMeioPagamento.SelectedValue));
            if(this.mpAtual != null && this.inputMeioPagamento.SelectedIndex == 1)
            {
                this.parcelas.IsEnabled = true;

            }
            else
            {
                this.parcelas.IsEnabled = false;
                this.parcelas.SelectedValue = -1;
                this.valorTaxa.Visibility = System.Windows.Visibility.Hidden;
                this.taxaCartao.Visibility = System.Windows.Visibility.Hidden;

            }
        }

        /// <summary>
        /// Updates the sale loaded by preencherGrid; it needs a grid selection first and passes the
        /// same validation as insert.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (this.vendaAtual != null)
            {
                if (!this.validarCampos())
                {
                    double valor = Convert.ToDouble(this.inputValor.Text.Replace("R$", ""));
                    // Computed before meiosPagamento is overwritten below, since it compares the
                    // box and the chosen method with the sale as saved; mpAtual must be set, as
                    // its id is read here. A sale saved at 98.10 with method index 2 and left
                    // unchanged stays 98.10 instead of becoming 96.24.
                    bool valorSalvo = Convert.ToDecimal(valor) == this.vendaAtual.valor && this.vendaAtual.meiosPagamento.id == this.mpAtual.id;
                    this.vendaAtual.colaborador = this.colaboradorAtual;
                    this.vendaAtual.meiosPagamento = this.mpAtual;
                    this.vendaAtual.servicosProdutos = this.spAtual;
                    this.vendaAtual.nome_cliente = this.inputNomeCliente.Text;
                    // The same 1.9% deduction as on insert, unless the box still holds the saved
                    // value of a sale saved with this payment method, which already has it.
                    this.vendaAtual.valor = (this.inputMeioPagamento.SelectedIndex == 2 && !valorSalvo) ? Convert.ToDecimal(valor - (valor * 0.019)) : Convert.ToDecimal(this.inputValor.Text.Replace("R$", ""));

                    // alterar receives the object held in vendaAtual, and limpar then drops it.
                    if (this.interfaceVenda.alterar(this.vendaAtual))
                    {
                        this.limpar();
                        this.inicializarGrid(DateTime.Now.Month);
                        MessageBox.Show("Venda atualizada com sucesso!", "Sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show("Erro ao atualizar essa venda!", "error", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Preencha todos os campos para cadastrar essa venda!", "Campos incompleto", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                MessageBox.Show("Selecione uma venda na tabela abaixo para executar essa operação!", "Usuario não selecionado", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes the sale loaded by preencherGrid without a confirmation prompt; with no grid
        /// selection it only shows an error.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (this.vendaAtual != null)
            {
                if (this.interfaceVenda.deletar(this.vendaAtual))
                {
                    this.limpar();
                    this.inicializarGrid(DateTime.Now.Month);
                    MessageBox.Show("Venda deletada com sucesso!", "Sucesso", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Erro ao deletar essa venda!", "error", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                MessageBox.Show("Selecione uma venda na tabela abaixo para executar essa operação!", "Usuario não selecionado", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Loads the sale chosen in a month grid into the form. vendaAtual is fetched again by id
        /// through pesqVendas, while the text fields are filled from the grid row itself. A null
        /// row, such as when a grid's selection is cleared, does nothing.
        /// </summary>
        public void preencherGrid(Vendas venda)
        {
            if(venda != null)
            {
                // Buscando a venda no DAO
                this.vendaAtual = this.interfaceVenda.pesqVendas(venda.id);

                //Buscando os itens selecionados nas combo box
                this.mpAtual = this.interfaceMP.pesqMp(Convert.ToInt32(this.inputMeioPagamento.SelectedValue));
                this.spAtual = this.interfaceServicoProduto.pesqPs(Convert.ToInt32(this.inputProdutoServico.SelectedValue));
                this.colaboradorAtual = this.interfaceColaborador.pesqPorId(Convert.ToInt32(this.inputNomeColaborador.SelectedValue));


                this.inputId.Text = string.Format("{0}", venda.id);
                this.inputNomeCliente.Text = venda.nome_cliente ?? "";
                // Shown in currency format; valorVenda keeps the number, so the instalment handler
                // uses it instead of parsing this text.
                this.inputValor.Text = string.Format("{0:C}", venda.valor);
                this.valorVenda = Convert.ToDouble(venda.valor);

                // inputs combo
                this.inputProdutoServico.SelectedValue = venda.servicosProdutos.id;
                this.inputMeioPagamento.SelectedValue = venda.meiosPagamento.id;
                this.inputNomeColaborador.SelectedValue = venda.colaborador.id;
            }
        }

        /// <summary>
        /// Clears the form without touching the database.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            this.limpar();
        }

        /// <summary>
        /// Applies the chosen instalment option to the value box. With "1x" the box shows
        /// valorVenda less 4.6%, so 1000 becomes 954.00, and the card total is hidden. For "2x" to
        /// "12x" the box is restored to valorVenda and taxaCartao shows valorVenda plus its rate,
        /// so 1000 at "3x" gives 1082.26.
        /// </summary>
        private void parcelas_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection (limpar, or another payment method) is no instalment choice.
            if (this.parcelas.SelectedIndex == -1)
            {
                return;
            }
            // With no amount the rate cannot be applied, so the box is flagged and the payment
            // method is cleared, which forces it to be chosen again.
            if(this.inputValor.Text == string.Empty)
            {
                this.inputValor.BorderBrush = Brushes.Red;
                this.inputValor.Focus();
                this.inputMeioPagamento.SelectedValue = -1;
            }
            else 
            { 
                this.valorVenda = this.valorVenda == 0.0 ? Convert.ToDouble(this.inputValor.Text) : this.valorVenda;

                double value = Convert.ToDouble(this.parcelas.SelectedValue);

                double total = this.valorVenda + (this.valorVenda * value);
                if (this.parcelas.SelectedIndex > 0)
                {
                    this.taxaCartao.Text = string.Format("{0:C}", total);
                    this.inputValor.Text = this.valorVenda.ToString("N2");
                    this.valorTaxa.Visibility = System.Windows.Visibility.Visible;
                    this.taxaCartao.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.inputValor.Text = (this.valorVenda - (this.valorVenda * 0.046)).ToString("N2");
                    this.valorTaxa.Visibility = System.Windows.Visibility.Hidden;
                    this.taxaCartao.Visibility = System.Windows.Visibility.Hidden;
                }
            }           
        }

        /// <summary>
        /// Reloads January; each TabItem_MouseUp_n below reloads month n + 1, through December.
        /// </summary>
        private void TabItem_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(1);
        }

        private void TabItem_MouseUp_1(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(2);
        }

        private void TabItem_MouseUp_2(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(3);
        }

        private void TabItem_MouseUp_3(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(4);
        }

        private void TabItem_MouseUp_4(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(5);
        }

        private void TabItem_MouseUp_5(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(6);
        }

        private void TabItem_MouseUp_6(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(7);
        }

        private void TabItem_MouseUp_7(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(8);
        }

        private void TabItem_MouseUp_8(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(9);
        }

        private void TabItem_MouseUp_9(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(10);
        }

        private void TabItem_MouseUp_10(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(11);
        }

        private void TabItem_MouseUp_11(object sender, MouseButtonEventArgs e)
        {
            this.inicializarGrid(12);
        }

        private void gridView_jan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // as yields null when the selection is cleared or holds something other than a Vendas
            // row, and preencherGrid then leaves the form alone.
            preencherGrid(gridView_jan.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_fev_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_fev.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_mar_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_mar.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_abr_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_abr.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_mai_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_mai.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_jun_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_jun.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_jul_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_jul.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_ago_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_ago.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_set_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_set.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_out_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_out.SelectedItem as Entidades.Entity.Vendas);
        }

        private void gridView_nov_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_nov.SelectedItem as Entidades.Entity.Vendas);
        }

        /// <summary>
        /// The December grid; like the other eleven, it fills the form from the selected sale.
        /// </summary>
        private void gridView_dez_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            preencherGrid(gridView_dez.SelectedItem as Entidades.Entity.Vendas);
        }
    }
}

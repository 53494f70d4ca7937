/*
 * Builds a dashboard of up to twelve cards, one per collaborator plus a final card for the entry
 * named by nomeShopping, each showing amounts derived from sales totals. On each activation,
 * Window_Activated refreshes the collaborator count, hides and resets every card through
 * limparCard, then atualizarValores walks the collaborator list and calls criarCards for each
 * name. criarCards fills the first hidden card and picks calcShopping, calcAdmin or
 * calcColaborador to compute its figures from VendaDAO totals. These share the fee rate taxa and
 * the stored count. The administrator's card total is also raised by each collaborator's share
 * when that card sits in slot 1, so the administrator must be filled before the others.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Autenticacao.DAO;
using Cadastro_DB.Entity;
using Entidades.DAOs;
using Entidades.Entity;

namespace Cadastro_DB
{
    /// <summary>
    /// Lógica interna para Principal.xaml
    /// </summary>
    public partial class Principal : Window
    {
        /// <summary>
        /// Source of the sales totals; its obterTotalMes, obterTotalDia and obterTotalShopping
        /// results are compared with DBNull.Value and treated as 0 when no sales exist.
        /// </summary>
        public VendaDAO interfaceVenda { get; private set; }
        /// <summary>
        /// Supplies the collaborator list and count that decide which cards are built and what
        /// calcAdmin divides by.
        /// </summary>
        public ColaboradorDAO interfaceColaborador { get; private set; }
        /// <summary>
        /// Loaded from resources in the constructor; criarCards compares names against it to pick
        /// the shopping layout, and atualizarValores adds this card after all collaborators.
        /// </summary>
        public string nomeShopping { get; set; }
        /// <summary>
        /// Fee rate, set to 0.025 in the constructor; the calculations apply it doubled (5%) or
        /// multiplied by calcAdmin's divisor.
        /// </summary>
        public double taxa { get; set; }
        /// <summary>
        /// Refreshed on every activation; calcAdmin starts its divisor from this value.
        /// </summary>
        public int quantidadeColaboradores { get; set; }
        /// <summary>
        /// When true, activation skips rebuilding so the cards stay hidden; MenuItem_Click_7 sets
        /// it and MenuItem_Click_6 clears it.
        /// </summary>
        public bool ocultado { get; set; }
        /// <summary>
        /// Stores the staff count returned by the DAO. calcAdmin starts its divisor from this count.
        /// </summary>
        public void contarColaboradores()
        {
            // Window_Activated calls this before rebuilding, so a count changed on another screen
            // is seen by calcAdmin; MenuItem_Click_6 rebuilds without calling it and uses the last
            // stored count.
            this.quantidadeColaboradores = this.interfaceColaborador.contarColaborador();
        }
        /// <summary>
        /// Writes a collaborator's month and day net amounts into the given TextBlocks, then adds
        /// that collaborator's share onto the administrator's card when it is card 1.
        /// </summary>
        public void calcColaborador(TextBlock valor, TextBlock amount, string nome)
        {
            // Net of twice the fee rate: a month total of 1000 with taxa 0.025 gives 1000 - 1000 *
            // 0.05 = 950. Each ternary queries the DAO again for the check and for each
            // conversion.
            double mes = (this.interfaceVenda.obterTotalMes(nome, DateTime.Now.Month) == DBNull.Value) ? 0.0 : (Convert.ToDouble(this.interfaceVenda.obterTotalMes(nome, DateTime.Now.Month)) - ((Convert.ToDouble(this.interfaceVenda.obterTotalMes(nome, DateTime.Now.Month))) * (this.taxa * 2)));
            double dia = (this.interfaceVenda.obterTotalDia(nome) == DBNull.Value) ? 0.0 : (Convert.ToDouble(this.interfaceVenda.obterTotalDia(nome)) - ((Convert.ToDouble(this.interfaceVenda.obterTotalDia(nome))) * (this.taxa * 2)));
            // Halving gives the collaborator's half of the net: 950 becomes 475, shown as "475,00"
            // under a culture that uses comma decimals.
            mes = mes / 2;
            dia = dia / 2;
            valor.Text = mes.ToString("N2");
            amount.Text = dia.ToString("N2");
            // The raw totals are fetched again because mes and dia were reduced and halved above;
            // the administrator's share is worked from the untouched totals.
            mes = (this.interfaceVenda.obterTotalMes(nome, DateTime.Now.Month) == DBNull.Value) ? 0.0 : (Convert.ToDouble(this.interfaceVenda.obterTotalMes(nome, DateTime.Now.Month)));
            dia = (this.interfaceVenda.obterTotalDia(nome) == DBNull.Value) ? 0.0 : (Convert.ToDouble(this.interfaceVenda.obterTotalDia(nome)));

            // Card 1 adds each member's share only when it holds the administrator.
            if (this.user1.Text == Properties.Resources.administrador)
            {
                // Adds half the total minus one fee to the administrator's card: 1000 adds 500 -
                // 25 = 475, equal to the collaborator's own amount. It parses the text calcAdmin
                // already wrote into card 1, so that card must be filled before any collaborator
                // card.
                mes = Convert.ToDouble(totalUser_1.Text) + (mes / 2) - (mes * this.taxa);
                dia = Convert.ToDouble(amoutDay_1.Text) + (dia / 2) - (dia * this.taxa);
                totalUser_1.Text = mes.ToString("N2");
                amoutDay_1.Text = dia.ToString("N2");
            }
        }
        /// <summary>
        /// Returns the shopping's fee share, not a net amount: a total of 2000 gives 2000 * 0.05 =
        /// 100; no sales gives 0.
        /// </summary>
        public double calcShopping()
        {
            return (this.interfaceVenda.obterTotalShopping() == DBNull.Value) ? 0 : (Convert.ToDouble(this.interfaceVenda.obterTotalShopping()) * (this.taxa * 2));
        }
        /// <summary>
        /// Writes the administrator's month and day amounts after deducting a fee that grows with
        /// how many collaborators have no sales this month.
        /// </summary>
        public void calcAdmin(TextBlock valor, TextBlock amount)
        {
            // Each non-administrator with a monthly total lowers the divisor, so it ends as the
            // count minus those with sales: with 4 counted and 2 having sales it is 2.
            int divisor = this.quantidadeColaboradores;
            foreach (Colaborador c in this.interfaceColaborador.listarColaboradores())
            {
                if (c.nome != Properties.Resources.administrador && 
                    this.interfaceVenda.obterTotalMes(c.nome,DateTime.Now.Month)!=DBNull.Value)
                {
                    divisor--;
                }
            }
            // The administrator's own raw month and day totals, 0 when there are none.
            double mes = (this.interfaceVenda.obterTotalMes(Properties.Resources.administrador, DateTime.Now.Month) == DBNull.Value) ? 0.0 : (Convert.ToDouble(this.interfaceVenda.obterTotalMes(Properties.Resources.administrador, DateTime.Now.Month)));
            double dia = (this.interfaceVenda.obterTotalDia(Properties.Resources.administrador) == DBNull.Value) ? 0.0 : (Convert.ToDouble(this.interfaceVenda.obterTotalDia(Properties.Resources.administrador)));
            // The day amount is reduced only when the month total is positive; otherwise both are
            // shown unchanged.
            if (mes > 0)
            {
                // Divisor 1 or 2 both deduct 5%; 3 deducts 7.5%, turning 1000 into 925; a divisor
                // of 0 deducts nothing.
                mes = (divisor == 1) ? (mes - (mes * (this.taxa * 2))) : (mes - (mes * (this.taxa * divisor)));
                dia = (divisor == 1) ? (dia - ((dia * this.taxa) * 2)) : ((dia - ((dia * this.taxa) * divisor)));
            }
            valor.Text= mes.ToString("N2");
            amount.Text = dia.ToString("N2");
        }
        /// <summary>
        /// Puts the name on the first hidden card among the twelve and fills its amounts; when all
        /// twelve are already visible the call changes nothing.
        /// </summary>
        public void criarCards(string nome)
        {
            // Slots are taken in order 1 to 12, so the order of calls decides which card each name
            // lands on, and the administrator keeps slot 1 only when listed first.
            if (card1.IsVisible == false)
            {
                this.user1.Text = nome;
                this.card1.Visibility = Visibility.Visible;

                // The shopping card shows only the fee total from calcShopping and hides the day
                // amount, its currency sign and its label.
                if (nome == this.nomeShopping)
                {
                    this.totalUser_1.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_1.Visibility = Visibility.Hidden;
                    this.cifrao_1.Visibility = Visibility.Hidden;
                    this.dia_1.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Administrator and collaborators get different calculations but the same
                    // layout.
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_1, this.amoutDay_1);
                        // The day pieces are shown again because a previous shopping card in this
                        // slot hid them, and limparCard does not restore them.
                        this.amoutDay_1.Visibility = Visibility.Visible;
                        this.cifrao_1.Visibility = Visibility.Visible;
                        this.dia_1.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_1, this.amoutDay_1, nome);
                        this.amoutDay_1.Visibility = Visibility.Visible;
                        this.cifrao_1.Visibility = Visibility.Visible;
                        this.dia_1.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card2.IsVisible == false)
            {
                // Cards 2 to 12 repeat card 1's logic on their own numbered controls; a change to
                // one block must be copied to all twelve.
                this.user2.Text = nome;
                this.card2.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_2.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_2.Visibility = Visibility.Hidden;
                    this.cifrao_2.Visibility = Visibility.Hidden;
                    this.dia_2.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_2, this.amoutDay_2);
                        this.amoutDay_2.Visibility = Visibility.Visible;
                        this.cifrao_2.Visibility = Visibility.Visible;
                        this.dia_2.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_2, this.amoutDay_2, nome);
                        this.amoutDay_2.Visibility = Visibility.Visible;
                        this.cifrao_2.Visibility = Visibility.Visible;
                        this.dia_2.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card3.IsVisible == false)
            {
                this.user3.Text = nome;
                this.card3.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_3.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_3.Visibility = Visibility.Hidden;
                    this.cifrao_3.Visibility = Visibility.Hidden;
                    this.dia_3.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_3, this.amoutDay_3);
                        this.amoutDay_3.Visibility = Visibility.Visible;
                        this.cifrao_3.Visibility = Visibility.Visible;
                        this.dia_3.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_3, this.amoutDay_3, nome);
                        this.amoutDay_3.Visibility = Visibility.Visible;
                        this.cifrao_3.Visibility = Visibility.Visible;
                        this.dia_3.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card4.IsVisible == false)
            {
                this.user4.Text = nome;
                this.card4.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_4.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_4.Visibility = Visibility.Hidden;
                    this.cifrao_4.Visibility = Visibility.Hidden;
                    this.dia_4.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_4, this.amoutDay_4);
                        this.amoutDay_4.Visibility = Visibility.Visible;
                        this.cifrao_4.Visibility = Visibility.Visible;
                        this.dia_4.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_4, this.amoutDay_4, nome);
                        this.amoutDay_4.Visibility = Visibility.Visible;
                        this.cifrao_4.Visibility = Visibility.Visible;
                        this.dia_4.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card5.IsVisible == false)
            {
                this.user5.Text = nome;
                this.card5.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_5.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_5.Visibility = Visibility.Hidden;
                    this.cifrao_5.Visibility = Visibility.Hidden;
                    this.dia_5.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_5, this.amoutDay_5);
                        this.amoutDay_5.Visibility = Visibility.Visible;
                        this.cifrao_5.Visibility = Visibility.Visible;
                        this.dia_5.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_5, this.amoutDay_5, nome);
                        this.amoutDay_5.Visibility = Visibility.Visible;
                        this.cifrao_5.Visibility = Visibility.Visible;
                        this.dia_5.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card6.IsVisible == false)
            {
                this.user6.Text = nome;
                this.card6.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_6.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_6.Visibility = Visibility.Hidden;
                    this.cifrao_6.Visibility = Visibility.Hidden;
                    this.dia_6.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_6, this.amoutDay_6);
                        this.amoutDay_6.Visibility = Visibility.Visible;
                        this.cifrao_6.Visibility = Visibility.Visible;
                        this.dia_6.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_6, this.amoutDay_6, nome);
                        this.amoutDay_6.Visibility = Visibility.Visible;
                        this.cifrao_6.Visibility = Visibility.Visible;
                        this.dia_6.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card7.IsVisible == false)
            {
                this.user7.Text = nome;
                this.card7.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_7.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_7.Visibility = Visibility.Hidden;
                    this.cifrao_7.Visibility = Visibility.Hidden;
                    this.dia_7.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_7, this.amoutDay_7);
                        this.amoutDay_7.Visibility = Visibility.Visible;
                        this.cifrao_7.Visibility = Visibility.Visible;
                        this.dia_7.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_7, this.amoutDay_7, nome);
                        this.amoutDay_7.Visibility = Visibility.Visible;
                        this.cifrao_7.Visibility = Visibility.Visible;
                        this.dia_7.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card8.IsVisible == false)
            {
                this.user8.Text = nome;
                this.card8.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_8.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_8.Visibility = Visibility.Hidden;
                    this.cifrao_8.Visibility = Visibility.Hidden;
                    this.dia_8.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_8, this.amoutDay_8);
                        this.amoutDay_8.Visibility = Visibility.Visible;
                        this.cifrao_8.Visibility = Visibility.Visible;
                        this.dia_8.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_8, this.amoutDay_8, nome);
                        this.amoutDay_8.Visibility = Visibility.Visible;
                        this.cifrao_8.Visibility = Visibility.Visible;
                        this.dia_8.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card9.IsVisible == false)
            {
                this.user9.Text = nome;
                this.card9.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_9.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_9.Visibility = Visibility.Hidden;
                    this.cifrao_9.Visibility = Visibility.Hidden;
                    this.dia_9.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_9, this.amoutDay_9);
                        this.amoutDay_9.Visibility = Visibility.Visible;
                        this.cifrao_9.Visibility = Visibility.Visible;
                        this.dia_9.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_9, this.amoutDay_9, nome);
                        this.amoutDay_9.Visibility = Visibility.Visible;
                        this.cifrao_9.Visibility = Visibility.Visible;
                        this.dia_9.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card10.IsVisible == false)
            {
                this.user10.Text = nome;
                this.card10.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_10.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_10.Visibility = Visibility.Hidden;
                    this.cifrao_10.Visibility = Visibility.Hidden;
                    this.dia_10.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_10, this.amoutDay_10);
                        this.amoutDay_10.Visibility = Visibility.Visible;
                        this.cifrao_10.Visibility = Visibility.Visible;
                        this.dia_10.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_10, this.amoutDay_10, nome);
                        this.amoutDay_10.Visibility = Visibility.Visible;
                        this.cifrao_10.Visibility = Visibility.Visible;
                        this.dia_10.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card11.IsVisible == false)
            {
                this.user11.Text = nome;
                this.card11.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_11.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_11.Visibility = Visibility.Hidden;
                    this.cifrao_11.Visibility = Visibility.Hidden;
                    this.dia_11.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_11, this.amoutDay_11);
                        this.amoutDay_11.Visibility = Visibility.Visible;
                        this.cifrao_11.Visibility = Visibility.Visible;
                        this.dia_11.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_11, this.amoutDay_11, nome);
                        this.amoutDay_11.Visibility = Visibility.Visible;
                        this.cifrao_11.Visibility = Visibility.Visible;
                        this.dia_11.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (card12.IsVisible == false)
            {
                // Last slot; with twelve names already placed, later names get no card.
                this.user12.Text = nome;
                this.card12.Visibility = Visibility.Visible;
                if (nome == this.nomeShopping)
                {
                    this.totalUser_12.Text = this.calcShopping().ToString("N2");
                    this.amoutDay_12.Visibility = Visibility.Hidden;
                    this.cifrao_12.Visibility = Visibility.Hidden;
                    this.dia_12.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (nome == Properties.Resources.administrador)
                    {
                        this.calcAdmin(this.totalUser_12, this.amoutDay_12);
                        this.amoutDay_12.Visibility = Visibility.Visible;
                        this.cifrao_12.Visibility = Visibility.Visible;
                        this.dia_12.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.calcColaborador(this.totalUser_12, this.amoutDay_12, nome);
                        this.amoutDay_12.Visibility = Visibility.Visible;
                        this.cifrao_12.Visibility = Visibility.Visible;
                        this.dia_12.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the card contents from the current collaborator list; expects limparCard to
        /// have hidden the cards first, or criarCards finds no free slot.
        /// </summary>
        public void atualizarValores()
        {
            List<Colaborador> lista = this.interfaceColaborador.listarColaboradores();
            List<ValorColaborador> listaValor = new List<ValorColaborador>();
            ValorColaborador valor;
            foreach (Colaborador c in lista)
            {
                // Each collaborator's day total, with DBNull turned into 0, is kept in listaValor
                // for the length of this call.
                object valorColaborador = this.interfaceVenda.obterTotalDia(c.nome);
                valor = new ValorColaborador
                {
                    nome = c.nome,
                    valor = (valorColaborador == DBNull.Value) ? 0 : Convert.ToDouble(valorColaborador)
                };
                listaValor.Add(valor);
                // Cards follow the list's order, which decides whether the administrator lands in
                // card 1 and so receives the collaborators' shares.
                this.criarCards(c.nome);
            }
            // The shopping card comes last; with twelve or more collaborators every slot is taken
            // first and it does not appear.
            this.criarCards(this.nomeShopping);
        }
        /// <summary>
        /// The rate and the DAOs are set before InitializeComponent, so they are ready when the
        /// window's Activated handler first runs.
        /// </summary>
        public Principal()
        {
            this.taxa = 0.025;
            this.interfaceVenda = new VendaDAO();
            this.interfaceColaborador = new ColaboradorDAO();
            this.nomeShopping = Properties.Resources.Shopping;
            InitializeComponent();
        }
        /// <summary>
        /// Ends the whole application rather than only this window.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            ((App)App.Current).Shutdown();// fechar tudo
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            // Hiding rather than closing avoids Window_Closed, which would shut down the
            // application.
            this.Hide(); // fecha a tela atual
            ((App)App.Current).irParaTelaLogin(); //chama a tela login
        }
        /// <summary>
        /// Opens the collaborator screen while this window stays open; the dashboard rebuilds when
        /// it is activated again.
        /// </summary>
        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            ((App)App.Current).IrParaTelaColaborador(); //chama a tela de colaborador
        }

        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {
            ((App)App.Current).irParaTelaMeioPagamento(); //chama a tela de meio de pagamento
        }

        /// <summary>
        /// Opens the product and service screen through App.
        /// </summary>
        private void MenuItem_Click_4(object sender, RoutedEventArgs e)
        {
            ((App)App.Current).irParaTelaProdutoServico();
        }
        /// <summary>
        /// Opens the sales screen through App; new sales show here on the next activation.
        /// </summary>
        private void MenuItem_Click_5(object sender, RoutedEventArgs e)
        {
            ((App)App.Current).irParaTelaVendas();
        }
        /// <summary>
        /// Hides all twelve cards and resets their totals to "0,00" so criarCards can fill them
        /// again from slot 1; names and day amounts are left as they were.
        /// </summary>
        public void limparCard()
        {
            this.card1.Visibility = Visibility.Hidden;
            this.totalUser_1.Text = "0,00";
            this.card2.Visibility = Visibility.Hidden;
            this.totalUser_2.Text = "0,00";
            this.card3.Visibility = Visibility.Hidden;
            this.totalUser_3.Text = "0,00";
            this.card4.Visibility = Visibility.Hidden;
            this.totalUser_4.Text = "0,00";
            this.card5.Visibility = Visibility.Hidden;
            this.totalUser_5.Text = "0,00";
            this.card6.Visibility = Visibility.Hidden;
            this.totalUser_6.Text = "0,00";
            this.card7.Visibility = Visibility.Hidden;
            this.totalUser_7.Text = "0,00";
            this.card8.Visibility = Visibility.Hidden;
            this.totalUser_8.Text = "0,00";
            this.card9.Visibility = Visibility.Hidden;
            this.totalUser_9.Text = "0,00";
            this.card10.Visibility = Visibility.Hidden;
            this.totalUser_10.Text = "0,00";
            this.card11.Visibility = Visibility.Hidden;
            this.totalUser_11.Text = "0,00";
            this.card12.Visibility = Visibility.Hidden;
            this.totalUser_12.Text = "0,00";
        }

        /// <summary>
        /// Runs each time the window gains focus, including on return from the other screens, so
        /// the cards reflect current sales without a manual refresh.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            this.contarColaboradores();
            // While the cards are set hidden, activation only refreshes the count and leaves the
            // cards as they are.
            if (this.ocultado == false)
            {
                this.limparCard();
                this.atualizarValores();
            }
        }

        /// <summary>
        /// Closing this window ends the application, since the other screens are reached from it.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Shows and refreshes the cards, and clears ocultado so later activations keep refreshing
        /// them.
        /// </summary>
        private void MenuItem_Click_6(object sender, RoutedEventArgs e)
        {
            this.limparCard();
            this.atualizarValores();
            this.ocultado = false;
        }

        /// <summary>
        /// Hides every card and sets ocultado so activations do not bring them back until
        /// MenuItem_Click_6 runs.
        /// </summary>
        private void MenuItem_Click_7(object sender, RoutedEventArgs e)
        {
            this.limparCard();
            this.ocultado = true;
        }
    }
}

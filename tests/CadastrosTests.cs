/*
 * Exercises the four cadastro DAOs against a database that BancoDeTeste reloads before each test.
 * Every test can therefore rely on the seeded rows: one colaborador with login admin and nome
 * Administrador at id 1, three meios with Dinheiro at id 1 and Cartão de débito at id 3, and no
 * products or sales. Each write is checked by reading it back.
 */
using System;
using System.Linq;
using Autenticacao.DAO;
using Entidades.DAOs;
using Entidades.Entity;
using Xunit;

namespace Cadastro_DB.Tests
{
    public class CadastrosTests : BancoDeTeste
    {
        private readonly ColaboradorDAO colaboradorDAO = new ColaboradorDAO();
        private readonly MeiosPagamentoDAO mpDAO = new MeiosPagamentoDAO();
        private readonly ServicoProdutoDAO psDAO = new ServicoProdutoDAO();
        private readonly VendaDAO vendaDAO = new VendaDAO();

        /// <summary>
        /// Inserts a fresh Corte product on every call and takes the last one by id, so two calls
        /// create two products. The sale uses meio 1 (Dinheiro) and valor 40.
        /// </summary>
        private Vendas novaVenda(Colaborador colaborador)
        {
            psDAO.inserir(new ServicosProdutos { nome = "Corte", descricao = "Corte de cabelo" });
            return new Vendas { nome_cliente = "João", colaborador = colaborador, meiosPagamento = mpDAO.pesqMp(1), servicosProdutos = psDAO.listPs().Last(), valor = 40m };
        }

        [Fact]
        public void CadastraAlteraEDeletaColaboradorComSuasVendas()
        {
            Assert.True(colaboradorDAO.inserir(new Colaborador { login = "maria", nome = "Maria", senha = "123" }));
            // The same login again: the database refuses it, and executar reports false instead of
            // throwing.
            Assert.False(colaboradorDAO.inserir(new Colaborador { login = "maria", nome = "Outra", senha = "456" }));
            Assert.Equal(new[] { "admin", "maria" }, colaboradorDAO.listarColaboradores().Select(c => c.login));
            Assert.Equal(2, colaboradorDAO.contarColaborador());

            var maria = colaboradorDAO.pesqColaborador("maria");
            // A new colaborador starts with 0 failed attempts, not blocked and active, even though
            // the INSERT sends none of these.
            Assert.Equal((0, false, true), (maria.qtd_incorretas, maria.isBloqueado, maria.isAtivo));
            maria.nome = "Maria Silva";
            maria.senha = "789";
            maria.qtd_incorretas = 2;
            maria.isBloqueado = true;
            Assert.True(colaboradorDAO.atualizar(maria));
            var lida = colaboradorDAO.pesqPorId(maria.id);
            Assert.Equal(("Maria Silva", "789", 2, true), (lida.nome, lida.senha, lida.qtd_incorretas, lida.isBloqueado));

            Assert.True(vendaDAO.inserir(novaVenda(maria)));
            // Deleting maria also removes her sale, so the current month's listing ends up empty.
            Assert.True(colaboradorDAO.deletar(maria));
            Assert.Null(colaboradorDAO.pesqPorId(maria.id));
            Assert.Empty(vendaDAO.listarVendas(DateTime.Now.Month));
        }

        [Fact]
        public void CadastraAlteraEDeletaMeioDePagamento()
        {
            Assert.Equal(new[] { "Dinheiro", "Cartão de crédito", "Cartão de débito" }, mpDAO.listMp().Select(mp => mp.nome));
            Assert.True(mpDAO.inserir(new MeiosPagamento { nome = "Pix" }));
            var pix = mpDAO.listMp().Last();
            Assert.Equal("Pix", mpDAO.pesqMp(pix.id).ToString());

            pix.nome = "Pix QR";
            Assert.True(mpDAO.alterar(pix));
            Assert.Equal("Pix QR", mpDAO.pesqMp(pix.id).nome);
            Assert.True(mpDAO.deletar(pix));
            Assert.Null(mpDAO.pesqMp(pix.id));
            // No row has id 0, so the lookup yields null rather than an exception.
            Assert.Null(mpDAO.pesqMp(0));
        }

        [Fact]
        public void CadastraAlteraEDeletaProdutoServico()
        {
            Assert.True(psDAO.inserir(new ServicosProdutos { nome = "Escova", descricao = "Escova progressiva" }));
            // Single passes only because the reload leaves servicos_produtos empty.
            var escova = psDAO.listPs().Single();
            Assert.Equal("Escova progressiva", psDAO.pesqPs(escova.id).descricao);

            escova.nome = "Escova curta";
            escova.descricao = "Cabelo curto";
            Assert.True(psDAO.alterar(escova));
            var lido = psDAO.pesqPs(escova.id);
            Assert.Equal(("Escova curta", "Cabelo curto"), (lido.nome, lido.descricao));
            Assert.True(psDAO.deletar(escova));
            Assert.Null(psDAO.pesqPs(escova.id));
        }

        [Fact]
        public void MeioDePagamentoOuProdutoUsadoEmVendaNaoEDeletado()
        {
            var venda = novaVenda(colaboradorDAO.pesqPorId(1));
            Assert.True(vendaDAO.inserir(venda));

            // Both deletes return false because a sale still refers to these rows; the lookups
            // below confirm the rows are still there.
            Assert.False(mpDAO.deletar(venda.meiosPagamento));
            Assert.False(psDAO.deletar(venda.servicosProdutos));
            Assert.NotNull(mpDAO.pesqMp(venda.meiosPagamento.id));
            Assert.NotNull(psDAO.pesqPs(venda.servicosProdutos.id));
        }

        [Fact]
        public void CadastraListaAlteraEDeletaVendaComTotais()
        {
            var mes = DateTime.Now.Month;
            colaboradorDAO.inserir(new Colaborador { login = "maria", nome = "Maria", senha = "123" });
            var venda = novaVenda(colaboradorDAO.pesqPorId(1));
            venda.valor = 100.50m;
            Assert.True(vendaDAO.inserir(venda));
            Assert.True(vendaDAO.inserir(novaVenda(colaboradorDAO.pesqColaborador("maria"))));

            var vendas = vendaDAO.listarVendas(mes);
            // The listing is ordered by v.id: the admin sale at 100.50 comes first, then maria's
            // at the novaVenda default of 40.
            Assert.Equal(new[] { 100.50m, 40m }, vendas.Select(v => v.valor));
            Assert.Equal(("João", "Administrador", "Dinheiro", "Corte"),
                (vendas[0].nome_cliente, vendas[0].colaborador.ToString(), vendas[0].meiosPagamento.nome, vendas[0].servicosProdutos.nome));
            // Next month, with December wrapping to January: 12 % 12 + 1 = 1 and 5 % 12 + 1 = 6.
            // Limited to the current year, that month has no sales.
            Assert.Empty(vendaDAO.listarVendas(mes % 12 + 1));
            Assert.Equal(100.50m, vendaDAO.obterTotalMes("Administrador", mes));
            Assert.Equal(40m, vendaDAO.obterTotalDia("Maria"));
            // The month total for everyone is 100.50 + 40 = 140.50. It equals obterTotalShopping
            // because both sales fall in the current month.
            Assert.Equal(140.50m, vendaDAO.obterTotalMensal(mes));
            Assert.Equal(140.50m, vendaDAO.obterTotalShopping());

            venda = vendaDAO.pesqVendas(vendas[0].id);
            venda.nome_cliente = "Ana";
            venda.meiosPagamento = mpDAO.pesqMp(3);
            venda.valor = 80m;
            Assert.True(vendaDAO.alterar(venda));
            var lida = vendaDAO.pesqVendas(venda.id);
            Assert.Equal(("Ana", "Cartão de débito", 80m), (lida.nome_cliente, lida.meiosPagamento.nome, lida.valor));
            // After the edit the admin sale counts as 80, so the total is 80 + 40 = 120.
            Assert.Equal(120m, vendaDAO.obterTotalMensal(mes));

            Assert.True(vendaDAO.deletar(venda));
            Assert.Null(vendaDAO.pesqVendas(venda.id));
            // Only maria's 40 remains after the delete.
            Assert.Equal(40m, vendaDAO.obterTotalShopping());
        }

        [Fact]
        public void TotaisSemVendaNoPeriodoSaoDBNull()
        {
            var mes = DateTime.Now.Month;
            Assert.True(vendaDAO.inserir(novaVenda(colaboradorDAO.pesqPorId(1))));
            // Pushes every sale back one year, so the month still matches but the year does not,
            // and every filter finds nothing.
            Entidades.Conexao.executar("UPDATE vendas SET data = DATE_SUB(data, INTERVAL 1 YEAR)");

            Assert.Empty(vendaDAO.listarVendas(mes));
            // SUM over no rows comes back as DBNull.Value, not 0 or null.
            Assert.Equal(DBNull.Value, vendaDAO.obterTotalMes("Administrador", mes));
            Assert.Equal(DBNull.Value, vendaDAO.obterTotalDia("Administrador"));
            Assert.Equal(DBNull.Value, vendaDAO.obterTotalMensal(mes));
            Assert.Equal(DBNull.Value, vendaDAO.obterTotalShopping());
        }
    }
}

using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cadastro_DB.Tests
{
    /// <summary>
    /// Cada teste começa das tabelas iniciais: recarrega cadastro_db.sql com o cliente mariadb.
    /// </summary>
    public abstract class BancoDeTeste
    {
        protected BancoDeTeste()
        {
            var processo = Process.Start(new ProcessStartInfo("mariadb") { RedirectStandardInput = true });
            processo.StandardInput.Write(File.ReadAllText("cadastro_db.sql"));
            processo.StandardInput.Close();
            processo.WaitForExit();
            Assert.Equal(0, processo.ExitCode);
        }
    }
}

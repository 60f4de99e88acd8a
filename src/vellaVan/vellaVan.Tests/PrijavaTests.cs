using System.Windows.Forms;
using Xunit;
using static vellaVan.Tests.Pomoc;

namespace vellaVan.Tests
{
    [Collection("Baza")]
    public class PrijavaTests
    {
        [Fact]
        public void EscapeBrisePoljaPrijave()
        {
            using (var prijava = new Prijava())
            {
                prijava.Show();
                var operater = Kontrola<TextBox>(prijava, "txtOperater");
                operater.Text = "Netko";
                Tipka(operater, Keys.Escape);
                Assert.Equal("", operater.Text);
                Assert.False(Kontrola<TextBox>(prijava, "txtLozinka").Enabled);
                Assert.False(Kontrola<Button>(prijava, "btnPrijava").Enabled);
                Assert.True(prijava.Visible);
            }
        }
    }
}

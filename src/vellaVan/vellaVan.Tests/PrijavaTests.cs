/*
 * Checks the login window end to end: keys and clicks go through the real controls, and message
 * boxes are answered and read. Operators are inserted straight into the BAZA database first. Each
 * test inserts its own operator name, because all tests share one database for the run.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static vellaVan.Tests.Pomoc;

namespace vellaVan.Tests
{
    [Collection("Baza")]
    public class PrijavaTests
    {
        /// <summary>
        /// Shows the form so its controls have handles and real visibility, then types the name
        /// without pressing Enter.
        /// </summary>
        static Prijava Otvori(string ime, out TextBox operater, out TextBox lozinka, out Button btnPrijava)
        {
            var prijava = new Prijava();
            prijava.Show();
            operater = Kontrola<TextBox>(prijava, "txtOperater");
            lozinka = Kontrola<TextBox>(prijava, "txtLozinka");
            btnPrijava = Kontrola<Button>(prijava, "btnPrijava");
            operater.Text = ime;
            return prijava;
        }

        [Fact]
        public void EscapeBrisePoljaPrijave()
        {
            using (var prijava = Otvori("Netko", out var operater, out var lozinka, out var btnPrijava))
            {
                Tipka(operater, Keys.Escape);
                Assert.Equal("", operater.Text);
                Assert.False(lozinka.Enabled);
                Assert.False(btnPrijava.Enabled);
                Assert.True(prijava.Visible);
            }
        }

        [Fact]
        public void EnterTraziOperatera()
        {
            using (var prijava = Otvori("admin", out var operater, out var lozinka, out var btnPrijava))
            {
                Assert.Empty(Odgovori(() => Tipka(operater, Keys.Enter)));
                // Enter looks the name up and shows it as stored, so "admin" becomes "Admin"; it
                // then locks the name field and opens the password field.
                Assert.Equal("Admin", operater.Text);
                Assert.True(lozinka.Enabled && btnPrijava.Enabled);
                Assert.False(operater.Enabled);

                // Escape in the password field has to unlock the name field again, because the
                // next Enter is typed there.
                Tipka(lozinka, Keys.Escape);
                operater.Text = "Nepoznat";
                Assert.Equal(new[] { "Operater Nepoznat ne postoji!" }, Odgovori(() => Tipka(operater, Keys.Enter)));
                Assert.Equal("", operater.Text);
                Assert.False(lozinka.Enabled);
            }
        }

        [Fact]
        public void PrijavaProvjeravaLozinku()
        {
            Sql("BAZA", "insert into Operateri values ('Ivan', 'tajna')");
            using (var prijava = Otvori("Ivan", out var operater, out var lozinka, out var btnPrijava))
            {
                Tipka(operater, Keys.Enter);
                // An empty password is refused on Enter in the password field as well, not only
                // through the button.
                Assert.Equal(new[] { "Lozinka ne smije biti prazna!" }, Odgovori(() => Tipka(lozinka, Keys.Enter)));

                lozinka.Text = "kriva";
                Assert.Equal(new[] { "Lozinka nije ispravna!" }, Odgovori(btnPrijava.PerformClick));
                Assert.Equal("", lozinka.Text);

                lozinka.Text = "tajna";
                Assert.Empty(Odgovori(btnPrijava.PerformClick));
                // Success hides the login window instead of closing it and opens UnosBonova, which
                // the test has to dispose itself.
                Assert.False(prijava.Visible);
                var glavni = Application.OpenForms.OfType<UnosBonova>().Single();
                Assert.True(glavni.Visible);
                glavni.Dispose();
            }
        }

        [Fact]
        public void PrvaLozinkaSeSpremaNaPotvrdu()
        {
            Sql("BAZA", "insert into Operateri values ('Ana', NULL)");
            using (var prijava = Otvori("Ana", out var operater, out var lozinka, out var btnPrijava))
            {
                Tipka(operater, Keys.Enter);
                lozinka.Text = "prva";
                // The first box asks whether to save the typed password; answering No leaves the
                // stored value NULL and clears the field.
                var poruke = Odgovori(btnPrijava.PerformClick, DialogResult.No);
                Assert.StartsWith("Korisnik trenutno nema lozinku!", poruke.Single());
                Assert.Equal("", lozinka.Text);
                Assert.Equal("", Sql("BAZA", "select ISNULL(Email, '') from Operateri where Ime = 'Ana'"));

                lozinka.Text = "prva";
                poruke = Odgovori(btnPrijava.PerformClick, DialogResult.Yes);
                // Only Yes was given, so the second box, the confirmation, is answered OK; the
                // asserts read the saved password back from the Email column.
                Assert.Equal("Uspješno dodana lozinka za Operatera Ana! Za nastavak rada unesite lozinku ponovo.", poruke[1]);
                Assert.Equal("prva", Sql("BAZA", "select Email from Operateri where Ime = 'Ana'"));
            }
        }
    }
}

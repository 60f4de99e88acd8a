/*
 * Checks that the main window creates a new document only for a selected CM. With no CM selected
 * it shows a message and adds no ZADUZENJE row. With CM 2 selected it adds an empty, unbooked row
 * for the operator, opens the document window and lists the document.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static vellaVan.Tests.Pomoc;

namespace vellaVan.Tests
{
    [Collection("Baza")]
    public class UnosBonovaTests
    {
        [Fact]
        public void NovoZaduzenjeZaOdabraniCM()
        {
            using (var glavni = new UnosBonova("Admin"))
            {
                glavni.Show();
                var komitent = Kontrola<ComboBox>(glavni, "cbKomitent");
                var novo = Kontrola<Button>(glavni, "btnNovoZaduzenje");
                int prije = Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJE"));

                Assert.Equal(new[] { "Odaberite CM za novo zaduženje!" }, Odgovori(novo.PerformClick));
                Assert.Equal(prije, Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJE")));

                komitent.SelectedValue = 2;
                Assert.Empty(Odgovori(novo.PerformClick));
                // The new document is taken to be the highest number in warehouse 2; tests never
                // run in parallel, so nothing else adds one meanwhile.
                int broj = Convert.ToInt32(Sql("BONOVI", "select max(Broj) from ZADUZENJE where BrojSklad = 2"));
                Assert.Equal(1, Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJE where BrojSklad = 2 and Broj = " + broj + " and Iznos = 0 and Knjizeno = 0 and Foperater = 'Admin'")));
                using (var dokument = Application.OpenForms.OfType<Zaduzenje>().Single())
                {
                    Assert.Equal("Zaduženje br.:" + broj + " za CM2", dokument.Text);
                    Assert.Contains(Kontrola<DataGridView>(glavni, "dgvZaduzenja").Rows.Cast<DataGridViewRow>(),
                        r => (int)r.Cells[0].Value == 2 && (int)r.Cells[1].Value == broj);
                }
            }
        }
    }
}

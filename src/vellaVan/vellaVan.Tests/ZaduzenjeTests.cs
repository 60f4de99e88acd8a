/*
 * Checks adding, editing, deleting, booking, cancelling and printing in the voucher document
 * window, each through the window's own buttons and message boxes, and then reads the database
 * back. xUnit builds a new instance for each test, so the constructor gives every test a fresh,
 * empty document of CM 1, opened from the main window. Dispose closes that document and the main
 * window afterwards. Tests change rows straight in SQL to reach states the window can't make, then
 * reopen the document through Ponovo so it reloads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;
using static vellaVan.Tests.Pomoc;

namespace vellaVan.Tests
{
    // The document window, opened from the main window as the program opens it.
    [Collection("Baza")]
    public class ZaduzenjeTests : IDisposable
    {
        readonly UnosBonova glavni = new UnosBonova("Admin");
        Zaduzenje dokument;
        readonly int broj;
        /// <summary>
        /// Looked up on each use, because Ponovo replaces dokument with a new form.
        /// </summary>
        DataGridView Bonovi => Kontrola<DataGridView>(dokument, "dgvBonovi");
        /// <summary>
        /// The filter for this test's document; with broj 7 it reads " where BrojSklad = 1 and Broj
        /// = 7".
        /// </summary>
        string Gdje => " where BrojSklad = 1 and Broj = " + broj;

        public ZaduzenjeTests()
        {
            glavni.Show();
            Kontrola<ComboBox>(glavni, "cbKomitent").SelectedValue = 1;
            Kontrola<Button>(glavni, "btnNovoZaduzenje").PerformClick();
            dokument = Application.OpenForms.OfType<Zaduzenje>().Single();
            // The highest number in warehouse 1 is this test's document, since tests don't run in
            // parallel.
            broj = Convert.ToInt32(Sql("BONOVI", "select max(Broj) from ZADUZENJE where BrojSklad = 1"));
        }

        public void Dispose()
        {
            // Copied to a list first, because disposing a form removes it from OpenForms while the
            // loop runs.
            foreach (var forma in Application.OpenForms.OfType<Zaduzenje>().ToList()) forma.Dispose();
            glavni.Dispose();
        }

        List<string> Dodaj(string bon, int kolicina)
        {
            var vrsta = Kontrola<ComboBox>(dokument, "cbVrstaBona");
            // A name that is not in the list gives index -1, which leaves no type selected.
            vrsta.SelectedIndex = vrsta.FindStringExact(bon);
            Kontrola<NumericUpDown>(dokument, "nudKolicinaBonova").Value = kolicina;
            return Odgovori(Kontrola<Button>(dokument, "btnDodajArtikal").PerformClick);
        }

        /// <summary>
        /// Answers the button's first box with odgovor and every later box with OK.
        /// </summary>
        List<string> Gumb(string ime, DialogResult odgovor = DialogResult.Yes) => Odgovori(Kontrola<Button>(dokument, ime).PerformClick, odgovor);

        object Stanje(string bon) => Sql("BONOVI", "select ISNULL(SUM(Količina), 0) from STANJE where BrojSklad = 1 and SifraMat = '" + bon + "'");

        // Reopens the document from the main window's list (closing it first if it is still open).
        void Ponovo()
        {
            // A form whose document was deleted may already be disposed, and a disposed form can't
            // be closed.
            if (!dokument.IsDisposed) dokument.Close();
            var lista = Kontrola<DataGridView>(glavni, "dgvZaduzenja");
            // The double-click opens the document anew from the database, so rows changed in SQL
            // show up.
            Klik(lista, lista.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[0].Value == 1 && (int)r.Cells[1].Value == broj).Index, 2);
            dokument = Application.OpenForms.OfType<Zaduzenje>().Single();
        }

        [Fact]
        public void DodavanjeZbrajaIstuVrstuIOdbijaNulu()
        {
            Assert.Empty(Dodaj("BON10", 5));
            Assert.Empty(Dodaj("BON10", 3));
            Assert.Empty(Dodaj("BON20", 2));
            Assert.Equal(2, Bonovi.Rows.Count);
            // BON10 added as 5 and then as 3 becomes one row of 8, so its amount is 8 × 10 = 80
            // and the document's amount is 80 + 2 × 20 = 120.
            Assert.Equal(8, Bonovi.Rows[0].Cells[2].Value);
            Assert.Equal(80m, Sql("BONOVI", "select Iznos from ZADUZENJES" + Gdje + " and SifraMat = 'BON10'"));
            Assert.Equal(120m, Sql("BONOVI", "select Iznos from ZADUZENJE" + Gdje));

            Assert.Equal(new[] { "Količina bonova ne smije biti 0!" }, Dodaj("BON50", 0));
            Assert.Equal(2, Bonovi.Rows.Count);
        }

        [Fact]
        public void IzmjenaKolicineDvostrukimKlikom()
        {
            Dodaj("BON15", 2);
            Klik(Bonovi, 0, 2);
            var dodaj = Kontrola<Button>(dokument, "btnDodajArtikal");
            // A double-click puts the row into edit mode, where the add button saves instead of
            // adding.
            Assert.Equal("Spremi", dodaj.Text);
            Kontrola<NumericUpDown>(dokument, "nudKolicinaBonova").Value = 7;
            Assert.Empty(Odgovori(dodaj.PerformClick));
            Assert.Equal(7, Bonovi.Rows[0].Cells[2].Value);
            Assert.Equal("Admin", Bonovi.Rows[0].Cells[7].Value);
            // The new quantity replaces the old one rather than adding to it: 7 × 15 = 105, and
            // the row records the editing operator.
            Assert.Equal(105m, Sql("BONOVI", "select Iznos from ZADUZENJE" + Gdje));
        }

        [Fact]
        public void EscapeOdbacujeIzmjenuAZatvaranjeOsvjezavaListu()
        {
            Dodaj("BON20", 1);
            Klik(Bonovi, 0, 2);
            Tipka(Kontrola<NumericUpDown>(dokument, "nudKolicinaBonova"), Keys.Escape);
            Assert.Equal("Dodaj", Kontrola<Button>(dokument, "btnDodajArtikal").Text);
            Assert.True(Bonovi.Enabled);

            Kontrola<Button>(dokument, "btnIzlazZaduzenje").PerformClick();
            // Closing refreshes the main list, which must then show the document's amount, 1 × 20.
            Pumpaj();
            Assert.Contains(Kontrola<DataGridView>(glavni, "dgvZaduzenja").Rows.Cast<DataGridViewRow>(),
                r => (int)r.Cells[0].Value == 1 && (int)r.Cells[1].Value == broj && (decimal)r.Cells[2].Value == 20m);
        }

        [Fact]
        public void BrisanjeStavke()
        {
            Dodaj("BON10", 1);
            Dodaj("BON50", 1);
            // Selects the second row, BON50, so the delete removes it and not BON10.
            Klik(Bonovi, 1);
            Assert.Equal(new[] { "Želite li obrisati obilježenu stavku?" }, Gumb("btnIzbrisiArtikal"));
            Assert.Equal("BON10", Bonovi.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
            Assert.Equal(0, Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJES" + Gdje + " and SifraMat = 'BON50'")));
        }

        [Fact]
        public void BrisanjeDokumenta()
        {
            Dodaj("BON10", 1);
            Assert.Equal(new[] { "Želite li Obrisati cijeli dokument i stavke?" }, Gumb("btnIzbrisiDokument"));
            // The window may be disposed or only hidden once the document is gone; either passes.
            Assert.True(dokument.IsDisposed || !dokument.Visible);
            Assert.Equal(0, Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJE" + Gdje)));
            Assert.Equal(0, Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJES" + Gdje)));
            Assert.DoesNotContain(Kontrola<DataGridView>(glavni, "dgvZaduzenja").Rows.Cast<DataGridViewRow>(), r => (int)r.Cells[0].Value == 1 && (int)r.Cells[1].Value == broj);
        }

        [Fact]
        public void KnjizenjeUpisujeRacuneIStanje()
        {
            // Stock before any booking, compared against after each attempt.
            decimal stanje = Convert.ToDecimal(Stanje("BON10"));
            Dodaj("BON20", 2);
            // A row booked before (a document left partly booked) is not booked again, whichever row is selected.
            Sql("BONOVI", "update ZADUZENJES set Knjizeno = 1" + Gdje);
            Dodaj("BON10", 5);
            Dodaj("BON50", 1);
            // A row that can't be booked stops the booking, and nothing of it stays.
            Sql("BONOVI", "update ZADUZENJES set Količina = NULL" + Gdje + " and SifraMat = 'BON50'");
            Ponovo();
            Klik(Bonovi, 1);
            // The first box asks whether to book and is answered Yes; the second box reports the
            // failure.
            Assert.StartsWith("Greška prilikom knjiženja: ", Gumb("btnKnjizi")[1]);
            // Not even BON10, whose quantity is valid, keeps a RACUNI row or a stock change.
            Assert.Equal(0, Convert.ToInt32(Sql("BONOVI", "select count(*) from RACUNI" + Gdje)));
            Assert.Equal(stanje, Convert.ToDecimal(Stanje("BON10")));

            Sql("BONOVI", "update ZADUZENJES set Količina = 1" + Gdje + " and SifraMat = 'BON50'");
            Ponovo();
            Klik(Bonovi, 1);
            Assert.Equal(new[] { "Želite li Knjižiti dokument?" }, Gumb("btnKnjizi"));
            // The two rows are BON10 and BON50; BON20 was already marked booked and gets no RACUNI
            // row.
            Assert.Equal(2, Convert.ToInt32(Sql("BONOVI", "select count(*) from RACUNI" + Gdje + " and Stornirano = 0")));
            // 5 × 10 = 50, and the stock of BON10 goes up by the same 5 vouchers.
            Assert.Equal(50m, Sql("BONOVI", "select Iznos from RACUNI" + Gdje + " and SifraMat = 'BON10'"));
            Assert.Equal(stanje + 5, Convert.ToDecimal(Stanje("BON10")));
            Assert.Equal(0, Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJES" + Gdje + " and Knjizeno = 0")));
            Assert.Equal(true, Sql("BONOVI", "select Knjizeno from ZADUZENJE" + Gdje));

            Ponovo();
            Assert.True(Kontrola<Button>(dokument, "btnStorno").Enabled);
            Assert.False(Kontrola<Button>(dokument, "btnKnjizi").Enabled || Kontrola<ComboBox>(dokument, "cbVrstaBona").Enabled);
            Assert.Equal(new[] { "Ovaj artikal je knjižen, ne možete ga mijenjati!" }, Odgovori(() => Klik(Bonovi, 0, 2)));
        }

        [Fact]
        public void StornoVracaStanjeIOtknjizava()
        {
            Dodaj("BON15", 4);
            Dodaj("BON10", 1);
            Gumb("btnKnjizi");
            // Stock of BON15 after booking, when it had grown by 4.
            decimal stanje = Convert.ToDecimal(Stanje("BON15"));
            // A row never booked (the selected one) doesn't stop the booked rows from being cancelled;
            // a booked row that can't be cancelled stops the cancelling, and nothing of it stays.
            Sql("BONOVI", "insert into ZADUZENJES values (1, 'BON20', 1, 20, 20, 'Admin', '2026-12-11', '', '', " + broj + ", 0, 0)");
            Sql("BONOVI", "update ZADUZENJES set Količina = NULL" + Gdje + " and SifraMat = 'BON10'");
            Ponovo();
            Klik(Bonovi, 2);
            // The second box reports the failure caused by BON10's NULL quantity.
            Assert.StartsWith("Greška prilikom storniranja: ", Gumb("btnStorno")[1]);
            Assert.Equal(stanje, Convert.ToDecimal(Stanje("BON15")));
            Assert.Equal(true, Sql("BONOVI", "select Knjizeno from ZADUZENJE" + Gdje));

            Sql("BONOVI", "update ZADUZENJES set Količina = 1" + Gdje + " and SifraMat = 'BON10'");
            Ponovo();
            Klik(Bonovi, 2);
            Assert.Equal(new[] { "Želite li Stornirati dokument?" }, Gumb("btnStorno"));
            Assert.Equal(0, Convert.ToInt32(Sql("BONOVI", "select count(*) from RACUNI" + Gdje + " and Stornirano = 0")));
            // Cancelling takes back the 4 BON15 vouchers that booking added, and no RACUNI row of
            // the document is left uncancelled.
            Assert.Equal(stanje - 4, Convert.ToDecimal(Stanje("BON15")));
            Assert.Equal(0, Convert.ToInt32(Sql("BONOVI", "select count(*) from ZADUZENJES" + Gdje + " and Knjizeno = 1")));
            Assert.Equal(false, Sql("BONOVI", "select Knjizeno from ZADUZENJE" + Gdje));
        }

        [Fact]
        public void PrintajPisePrijemnicu()
        {
            Dodaj("BON10", 5);
            Dodaj("BON20", 1);
            // Deleted first so that only a file written by this print can pass; the relative name
            // points into the working directory.
            File.Delete("PrijemnicaKalkulacija.pdf");
            Assert.Equal("Želite li štampati prijemnicu / kalkulaciju?", Gumb("btnPrintaj").First());
            string tekst = TekstPdf("PrijemnicaKalkulacija.pdf");
            // The totals are 5 × 10 = 50 and 1 × 20 = 20, which make 70 together.
            foreach (var dio in new[] { "Trgovina Centar", "Prijemnica - kalkulacija broj: " + broj + "-1/", "BON10", "10.00KM", "50.00KM", "BON20", "20.00KM", "Admin", "Ukupno:", "70.00KM", "Strana 1" })
                Assert.Contains(dio, tekst);
        }

        // The page's text, read back through the fonts' ToUnicode maps (the fonts are Identity-H).
        static string TekstPdf(string put)
        {
            var reader = new PdfReader(put);
            var znakovi = new Dictionary<int, char>();
            // Only the font resources of page 1 are read.
            var fontovi = reader.GetPageN(1).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Font);
            foreach (PdfName ime in fontovi.Keys)
            {
                var font = (PdfDictionary)PdfReader.GetPdfObject(fontovi.Get(ime));
                var mapa = Encoding.ASCII.GetString(PdfReader.GetStreamBytes((PrStream)PdfReader.GetPdfObject(font.Get(PdfName.Tounicode))));
                // Each three-value entry <first> <last> <start> maps glyph codes first..last to
                // consecutive characters from start; <0003> <0005> <0041> gives 3 → 'A', 4 → 'B',
                // 5 → 'C'.
                foreach (Match m in Regex.Matches(mapa, @"<(\w{4})>\s*<(\w{4})>\s*<(\w{4})>"))
                    for (int g = Hex(m.Groups[1].Value), u = Hex(m.Groups[3].Value); g <= Hex(m.Groups[2].Value); g++, u++) znakovi[g] = (char)u;
            }
            // Text is shown as literal strings of two-byte glyph codes, with \n \r \t \b \f \( \) \\ escaped.
            var sadrzaj = Encoding.GetEncoding(28591).GetString(reader.GetPageContent(1));
            var tekst = new StringBuilder();
            // sadrzaj was decoded with code page 28591, ISO-8859-1, which maps each byte to the
            // character of the same value, so each char is one raw byte; the loop takes every
            // parenthesised literal in turn.
            for (int i = 0; i < sadrzaj.Length; i++)
            {
                if (sadrzaj[i] != '(') continue;
                var bajti = new List<int>();
                // Collects one literal's bytes up to its closing parenthesis; a backslash is
                // dropped and the next character is taken, mapped through n r t b f to its control
                // byte or kept as is for ( ) and \.
                for (i++; sadrzaj[i] != ')'; i++)
                {
                    bool izbjegnut = sadrzaj[i] == '\\';
                    if (izbjegnut) i++;
                    int e = izbjegnut ? "nrtbf".IndexOf(sadrzaj[i]) : -1;
                    bajti.Add(e >= 0 ? "\n\r\t\b\f"[e] : sadrzaj[i]);
                }
                // Bytes pair high then low into one glyph code, for example 0x00 0x2A → 42; a
                // glyph that is missing from the maps throws, and an odd last byte is ignored.
                for (int k = 0; k + 1 < bajti.Count; k += 2) tekst.Append(znakovi[bajti[k] << 8 | bajti[k + 1]]);
                // A space after each literal keeps neighbouring literals apart, so each searched
                // piece has to come from within one literal.
                tekst.Append(' ');
            }
            return tekst.ToString();
        }

        static int Hex(string s) => Convert.ToInt32(s, 16);
    }
}

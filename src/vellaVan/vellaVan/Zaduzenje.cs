/*
 * Manages one voucher assignment document against the BONOVI database; the document is picked by
 * CM (BrojSklad) and BZ (Broj). The constructor fills the fixed voucher list and loads the
 * document's items from ZADUZENJES into the grid. Every change (add, edit, delete an item, delete
 * the document) runs SQL and then calls OsvjeziSpisakBonova, which reloads the grid and sets which
 * controls are enabled from the header's Knjizeno flag. Posting and reversing walk the grid rows
 * inside one transaction, touching RACUNI, STANJE and ZADUZENJES, then flag the header and close
 * the form. Printing builds an A4 PDF with iTextSharp, stamps page numbers in a second pass and
 * opens it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace vellaVan
{
    public partial class Zaduzenje : Form
    {
        /// <summary>
        /// Operator name written into the Foperater, FoperaterI and Roperater columns; it is always
        /// sent as a SQL parameter, with null replaced by an empty string.
        /// </summary>
        private string Operater;
        /// <summary>
        /// Used as the BrojSklad value in every BONOVI query here, and as the SifKomit looked up in
        /// KOMITENT when printing.
        /// </summary>
        private int CM;
        /// <summary>
        /// Used as the Broj value in every query here; together with CM it selects the document
        /// this form shows.
        /// </summary>
        private int BZ;
        
        /// <summary>
        /// Connection to the BAZA database; only the print handler uses it, to read the customer
        /// name from KOMITENT.
        /// </summary>
        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["BAZA"].ConnectionString);
        /// <summary>
        /// Connection to the BONOVI database, shared by all other handlers. Each handler opens and
        /// closes it around its own work, so one operation must close it before the next opens it,
        /// because SqlConnection.Open on an already open connection throws.
        /// </summary>
        SqlConnection konb = new SqlConnection(ConfigurationManager.ConnectionStrings["BONOVI"].ConnectionString);

        /// <summary>
        /// The order matters: the controls must exist before the combo box is filled, and the list
        /// must be filled before the refresh, which resets the selection and sets every button's
        /// state.
        /// </summary>
        public Zaduzenje(string Operater, int CM, int BZ)
        {
            InitializeComponent();
            this.Operater = Operater;
            this.CM = CM;
            this.BZ = BZ;
            this.PopuniListuBonova();
            // With BZ 12 and CM 3 the title reads "Zaduženje br.:12 za CM3".
            this.Text = "Zaduženje br.:" + BZ.ToString() + " za CM" + CM.ToString();
            this.OsvjeziSpisakBonova();
            
        }

        #region Metode

        /// <summary>
        /// Fills the fixed list of four voucher kinds as anonymous objects. The combo shows
        /// VrstaBona, and the add handler reads CijenaBona by reflection because an anonymous type
        /// cannot be named in a cast.
        /// </summary>
        private void PopuniListuBonova()
        {
            this.cbVrstaBona.DisplayMember = "VrstaBona";
            this.cbVrstaBona.ValueMember = "CijenaBona";
            // Each price is a string of whole currency units that the add handler pastes into SQL
            // as a literal, so choosing BON20 produces "declare @CIJENA money = 20".
            this.cbVrstaBona.Items.Add(new
            {
                VrstaBona = "BON10",
                CijenaBona = "10"
            });
            this.cbVrstaBona.Items.Add(new
            {
                VrstaBona = "BON15",
                CijenaBona = "15"
            });
            this.cbVrstaBona.Items.Add(new
            {
                VrstaBona = "BON20",
                CijenaBona = "20"
            });
            this.cbVrstaBona.Items.Add(new
            {
                VrstaBona = "BON50",
                CijenaBona = "50"
            });
        }

        /// <summary>
        /// Reloads the document's items and puts the form back in its idle state. An empty document
        /// allows picking a voucher and deleting the document, but not printing, posting or
        /// reversing. A non-empty unposted document also allows printing and posting. A posted
        /// document allows only printing and reversing.
        /// </summary>
        private void OsvjeziSpisakBonova()
        {
            dgvBonovi.Enabled = true;
            dgvBonovi.DataSource = null;
            // Other handlers read these columns by index: 1 is Artikal, 2 Količina, 3 Cijena and
            // 10 Knjiženo, so adding or reordering columns here breaks the click, edit, post and
            // reverse handlers. Iznos is computed as Količina * Cijena, not read from the stored
            // column.
            SqlCommand show = new SqlCommand("select BrojSklad as CM, SifraMat as Artikal, CAST(Količina as int) as Količina, Cijena, (Količina * Cijena) as Iznos, Foperater as Zadužio, Fdatum as [Datum Zaduženja], FoperaterI as Izmjenio, FdatumI as [Datum Izmjene], Broj as BrojDok, Knjizeno as Knjiženo from ZADUZENJES where BrojSklad = " + CM + " and Broj = " + BZ + "", konb);

            try
            {
                SqlDataAdapter all = new SqlDataAdapter(show);
                DataTable table = new DataTable();
                all.Fill(table);
                dgvBonovi.DataSource = table;
                // Quantity goes back to its default of 1 so the next add starts from one piece.
                nudKolicinaBonova.Value = 1;
                // Setting the index to -1 fires SelectedIndexChanged when a voucher was selected,
                // and that handler enables the quantity box and the add button; the lines below
                // disable them again, so they must stay after this reset.
                cbVrstaBona.SelectedIndex = -1;
                nudKolicinaBonova.Enabled = false;
                btnDodajArtikal.Enabled = false;
                btnIzbrisiArtikal.Enabled = false;
                // The button text is the only record of add mode versus edit mode; setting it back
                // to Dodaj ends any edit started by a double click.
                btnDodajArtikal.Text = "Dodaj";

                // AllowUserToAddRows is off, so Rows.Count counts only loaded items and is zero
                // for an empty document.
                if (dgvBonovi.Rows.Count != 0)
                {
                    btnPrintaj.Enabled = true;
                    // The posted state is read from the ZADUZENJE header row, not from the
                    // Knjizeno column of the item rows.
                    SqlCommand KnjizenoDokument = new SqlCommand("select Knjizeno from ZADUZENJE where BrojSklad = " + CM + " and Broj = " + BZ + "", konb);
                    konb.Open();
                    // ExecuteScalar returns the first column of the first row, which is cast to
                    // bool, so the header's Knjizeno is read as a bit value.
                    bool KnjizenoDok = ((bool)KnjizenoDokument.ExecuteScalar());
                    if (KnjizenoDok == false)
                    {
                        cbVrstaBona.Enabled = true;
                        btnIzbrisiDokument.Enabled = true;
                        btnKnjizi.Enabled = true;
                        btnStorno.Enabled = false;
                    }
                    else if (KnjizenoDok == true)
                    {
                        cbVrstaBona.Enabled = false;
                        btnIzbrisiDokument.Enabled = false;
                        btnKnjizi.Enabled = false;
                        btnStorno.Enabled = true;
                    }
                    konb.Close();
                } else { btnPrintaj.Enabled = false; cbVrstaBona.Enabled = true; btnIzbrisiDokument.Enabled = true; btnKnjizi.Enabled = false; btnStorno.Enabled = false; }

                
            }

            catch (Exception ex)
            {
                MessageBox.Show("Greška Query: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Gumbi

        /// <summary>
        /// Closing raises FormClosed, so Zaduzenje_FormClosed runs here too.
        /// </summary>
        private void btnZavrsi_Click(object sender, EventArgs e) { this.Close(); }

        private void btnIzbrisiDokument_Click(object sender, EventArgs e)
        {
            DialogResult IzbrisiDokument;
            IzbrisiDokument = MessageBox.Show("Želite li Obrisati cijeli dokument i stavke?", "Oprez!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (IzbrisiDokument == DialogResult.Yes)
            {
                // One command batch deletes the items in ZADUZENJES first and then the header row
                // in ZADUZENJE for this CM and BZ.
                SqlCommand DeleteDokument = new SqlCommand("delete from ZADUZENJES where Broj = " + BZ + " and BrojSklad = " + CM + " delete from ZADUZENJE where Broj = " + BZ + " and BrojSklad = " + CM + "", konb);
                try { konb.Open(); DeleteDokument.ExecuteNonQuery(); konb.Close(); } catch (Exception ex) { MessageBox.Show("Greška Query ili u konekciji: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                // The form closes after the attempt whether or not the delete reported an error,
                // which also runs the FormClosed handler.
                this.Close();
            }
        }

        /// <summary>
        /// Adds or edits one item, choosing the path by btnDodajArtikal.Text. Only zero is
        /// rejected; the designer range is -1000 to 1000, so a negative quantity passes, and in
        /// Dodaj mode it is added to an existing row's count.
        /// </summary>
        private void btnDodajArtikal_Click(object sender, EventArgs e)
        {
            if (nudKolicinaBonova.Value != 0)
            {
                if (btnDodajArtikal.Text == "Dodaj")
                {
                    // Dodaj mode either adds to the row for the same voucher kind or inserts a new
                    // row, then recomputes the header total. Example: BON20 with quantity 3 gives
                    // @CIJENA 20 and @UKUPNO 60; an existing BON20 row of 2 pieces and Iznos 40
                    // becomes 5 and 100, and ZADUZENJE.Iznos becomes the sum of all item amounts.
                    // RedniBroj is the store's highest RedniBroj plus one, across all documents,
                    // and only the insert uses it.
                    SqlCommand PostaviStavku = new SqlCommand("" +
                        "declare @BROJSKLAD int = " + CM +
                        " declare @Broj int = " + BZ +
                        " declare @RedniBroj int select @RedniBroj = ISNULL(max(RedniBroj), 0) + 1 from ZADUZENJES where BrojSklad = @BROJSKLAD " +
                        "declare @SIFRAMAT nvarchar(20) = @pSifraMat" +
                        " declare @KOLICINA money = " + nudKolicinaBonova.Value +
                        " declare @CIJENA money = " + this.cbVrstaBona.SelectedItem.GetType().GetProperty("CijenaBona").GetValue(this.cbVrstaBona.SelectedItem, null) +
                        " declare @UKUPNO money = @KOLICINA * @CIJENA " +
                        "declare @OPERATER nvarchar(10) = @pOperater " +
                        "declare @DATUM smalldatetime = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                        "if exists(select SifraMat from ZADUZENJES where BrojSklad = @BROJSKLAD and Broj = @Broj and SifraMat = @SIFRAMAT) " +
                        "update ZADUZENJES set Količina = Količina + @KOLICINA, Iznos = Iznos + @UKUPNO, FoperaterI = @OPERATER, FdatumI = @DATUM where SifraMat = @SIFRAMAT and BrojSklad = @BROJSKLAD and Broj = @Broj " +
                        "else " +
                        "insert into ZADUZENJES values (@BROJSKLAD, @SIFRAMAT, @KOLICINA, @CIJENA, @UKUPNO, @OPERATER, @DATUM, '', '', @Broj, @RedniBroj, 0) " +
                        "declare @Iznos money select @Iznos = SUM(Iznos) from ZADUZENJES where BrojSklad = @BROJSKLAD and Broj = @Broj update ZADUZENJE set Iznos = @Iznos where BrojSklad = @BROJSKLAD and Broj = @Broj" +
                        "", konb);
                    // The voucher code is the combo's display text, such as BON20; it is the
                    // SifraMat that matches existing rows.
                    PostaviStavku.Parameters.AddWithValue("@pSifraMat", cbVrstaBona.Text);
                    PostaviStavku.Parameters.AddWithValue("@pOperater", Operater ?? "");
                    // Open, execute and close each have their own try, so a failed step shows its
                    // own message and the following steps still run; the refresh afterwards runs
                    // in every case.
                    try { konb.Open(); } catch (Exception ex) { MessageBox.Show("Greška u konekciji: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    try { PostaviStavku.ExecuteNonQuery(); } catch (Exception ex) { Clipboard.SetText(PostaviStavku.CommandText); MessageBox.Show("Greška prilikom unosa ili izmjene stavke: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    try { konb.Close(); } catch (Exception ex) { MessageBox.Show("Greška u konekciji: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    this.OsvjeziSpisakBonova();
                }
                else if (btnDodajArtikal.Text == "Spremi")
                {
                    // In Spremi mode the quantity entered replaces the stored one instead of being
                    // added: editing a BON20 row from 5 to 3 sets Količina 3 and Iznos 60, and
                    // then the header total is recomputed. This batch has no insert branch, so
                    // when no row matches SifraMat only the total changes.
                    SqlCommand PostaviStavku = new SqlCommand("" +
                        "declare @BROJSKLAD int = " + CM +
                        " declare @Broj int = " + BZ +
                        " declare @RedniBroj int select @RedniBroj = ISNULL(max(RedniBroj), 0) + 1 from ZADUZENJES where BrojSklad = @BROJSKLAD " +
                        "declare @SIFRAMAT nvarchar(20) = @pSifraMat" +
                        " declare @KOLICINA money = " + nudKolicinaBonova.Value +
                        " declare @CIJENA money = " + this.cbVrstaBona.SelectedItem.GetType().GetProperty("CijenaBona").GetValue(this.cbVrstaBona.SelectedItem, null) +
                        " declare @UKUPNO money = @KOLICINA * @CIJENA " +
                        "declare @OPERATER nvarchar(10) = @pOperater " +
                        "declare @DATUM smalldatetime = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                        "if exists(select SifraMat from ZADUZENJES where BrojSklad = @BROJSKLAD and Broj = @Broj and SifraMat = @SIFRAMAT) " +
                        "update ZADUZENJES set Količina = @KOLICINA, Iznos = @UKUPNO, FoperaterI = @OPERATER, FdatumI = @DATUM where SifraMat = @SIFRAMAT and BrojSklad = @BROJSKLAD and Broj = @Broj " +
                        "declare @Iznos money select @Iznos = SUM(Iznos) from ZADUZENJES where BrojSklad = @BROJSKLAD and Broj = @Broj update ZADUZENJE set Iznos = @Iznos where BrojSklad = @BROJSKLAD and Broj = @Broj" +
                        "", konb);
                    // cbVrstaBona.Text was set from the double-clicked row, so it names the row
                    // being edited.
                    PostaviStavku.Parameters.AddWithValue("@pSifraMat", cbVrstaBona.Text);
                    PostaviStavku.Parameters.AddWithValue("@pOperater", Operater ?? "");
                    try { konb.Open(); } catch (Exception ex) { MessageBox.Show("Greška u konekciji: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    try { PostaviStavku.ExecuteNonQuery(); } catch (Exception ex) { MessageBox.Show("Greška prilikom izmjene stavke: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    try { konb.Close(); } catch (Exception ex) { MessageBox.Show("Greška u konekciji: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    // The refresh also ends edit mode by setting the button text back to Dodaj and
                    // enabling the grid again.
                    this.OsvjeziSpisakBonova();
                }
            }
            else { MessageBox.Show("Količina bonova ne smije biti 0!", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Posts the document. Each grid row not yet marked posted gets a RACUNI line and a stock
        /// change in STANJE, and is flagged in ZADUZENJES; then the header is flagged and the form
        /// closes. All commands share one transaction on konb, so an exception anywhere rolls back
        /// every row already posted in this run.
        /// </summary>
        private void btnKnjizi_Click(object sender, EventArgs e)
        {
            DialogResult KnjiziDokument;
            KnjiziDokument = MessageBox.Show("Želite li Knjižiti dokument?", "Pitanje?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (KnjiziDokument == DialogResult.Yes)
            {
                SqlTransaction Transakcija = null;
                try
                {
                    konb.Open();
                    Transakcija = konb.BeginTransaction();
                    for (int i = 0; i < dgvBonovi.Rows.Count; i++)
                    {
                        // Rows whose Knjiženo cell (column 10) is already true are skipped, so
                        // they are never posted twice.
                        if (Convert.ToBoolean(dgvBonovi.Rows[i].Cells[10].Value) == false)
                        {
                            // Values come from the grid as loaded, not from a fresh read. Example:
                            // a BON15 row with Količina 4 and Cijena 15 inserts a RACUNI line with
                            // @UKUPNO 60 and raises STANJE.Količina for BON15 in this store by 4,
                            // or inserts a STANJE row of 4 if none exists. BR is the store's
                            // highest BR in RACUNI plus one. Convert.ToInt32 rounds Cijena to a
                            // whole number, with halves going to even.
                            SqlCommand KnjiziStavku = new SqlCommand("" +
                            "declare @BROJSKLAD int = " + CM +
                            " declare @SIFRAMAT nvarchar(20) = @pSifraMat" +
                            " declare @KOLICINA money = " + dgvBonovi.Rows[i].Cells[2].Value?.ToString() +
                            " declare @CIJENA money = " + Convert.ToInt32(dgvBonovi.Rows[i].Cells[3].Value).ToString() +
                            " declare @UKUPNO money = @KOLICINA * @CIJENA " +
                            "declare @OPERATER nvarchar(10) = @pOperater " +
                            "declare @DATUM smalldatetime = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                            "declare @Broj int = " + BZ +
                            " declare @BR int select @BR = ISNULL(max(BR), 0) + 1 from RACUNI where BrojSklad = @BROJSKLAD " +
                            "insert into RACUNI values(@BR, @BROJSKLAD, @SIFRAMAT, @KOLICINA, @CIJENA, @UKUPNO, @OPERATER, @DATUM, @Broj, 0, '') " +
                            "if exists(select SifraMat from STANJE where SifraMat = @SIFRAMAT and BrojSklad = @BROJSKLAD) update STANJE set Količina = Količina + @KOLICINA, Roperater = @OPERATER, Rdatum = @DATUM where SifraMat = @SIFRAMAT and BrojSklad = @BROJSKLAD else insert into STANJE values (@BROJSKLAD, @SIFRAMAT, @KOLICINA, @CIJENA, @OPERATER, @DATUM, '', '') " +
                            "update ZADUZENJES set Knjizeno = 1 where BrojSklad = @BROJSKLAD and SifraMat = @SIFRAMAT and Broj = @Broj"
                            , konb, Transakcija);
                            // The voucher code comes from grid column 1 (Artikal); a null cell
                            // becomes an empty string.
                            KnjiziStavku.Parameters.AddWithValue("@pSifraMat", dgvBonovi.Rows[i].Cells[1].Value?.ToString() ?? "");
                            KnjiziStavku.Parameters.AddWithValue("@pOperater", Operater ?? "");
                            KnjiziStavku.ExecuteNonQuery();
                        
                        }
                    }

                    // The header is flagged only after every row command has succeeded, inside the
                    // same transaction, so header and items commit together. The smalldatetime
                    // value keeps minutes only.
                    SqlCommand KnjizeniDokument = new SqlCommand("update ZADUZENJE set Knjizeno = 1, FoperaterI = @pOperater, FdatumI = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where BrojSklad = " + CM + " and Broj = " + BZ + "", konb, Transakcija);
                    KnjizeniDokument.Parameters.AddWithValue("@pOperater", Operater ?? "");
                    KnjizeniDokument.ExecuteNonQuery();
                    // Commit makes all row and header changes durable at once; closing afterwards
                    // runs the FormClosed refresh.
                    Transakcija.Commit();
                    konb.Close();
                    this.Close();
                }
                catch (Exception ex)
                {
                    // Transakcija is still null if Open or BeginTransaction threw, hence the
                    // null-conditional call; otherwise Rollback undoes every command already run
                    // in this attempt.
                    Transakcija?.Rollback();
                    konb.Close();
                    MessageBox.Show("Greška prilikom knjiženja: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Metode

        /// <summary>
        /// Also fires when code changes the selection, including the reset in OsvjeziSpisakBonova
        /// and the Text assignment in the double-click handler.
        /// </summary>
        private void cbVrstaBona_SelectedIndexChanged(object sender, EventArgs e) { nudKolicinaBonova.Enabled = true; btnDodajArtikal.Enabled = true; }

        /// <summary>
        /// Item deletion is allowed only for a row whose Knjiženo cell (column 10) is false; each
        /// click disables it first, so clicking a posted row leaves it off.
        /// </summary>
        private void dgvBonovi_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            btnIzbrisiArtikal.Enabled = false;
            if (dgvBonovi.CurrentRow != null && Convert.ToBoolean(dgvBonovi.CurrentRow.Cells[10].Value) == false)
            {
                btnIzbrisiArtikal.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on every close path, including after posting, reversing and deleting, so
        /// OsvjeziZaduzenja on UnosBonova.unosbonova is called after each of them.
        /// </summary>
        private void Zaduzenje_FormClosed(object sender, FormClosedEventArgs e) { UnosBonova.unosbonova.OsvjeziZaduzenja(); }

        /// <summary>
        /// Deletes the ZADUZENJES rows of this document that have the selected row's SifraMat; the
        /// button is enabled only after a click on an unposted row.
        /// </summary>
        private void btnIzbrisiArtikal_Click(object sender, EventArgs e)
        {
            DialogResult IzbrisiArtikal;
            IzbrisiArtikal = MessageBox.Show("Želite li obrisati obilježenu stavku?", "Oprez!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (IzbrisiArtikal == DialogResult.Yes)
            {
                SqlCommand IzbrisiStavku = new SqlCommand("delete from ZADUZENJES where Broj = " + BZ + " and BrojSklad = " + CM + " and SifraMat = @pSifraMat", konb);
                IzbrisiStavku.Parameters.AddWithValue("@pSifraMat", dgvBonovi.CurrentRow.Cells[1].Value.ToString());
                Clipboard.SetText(IzbrisiStavku.CommandText);
                try { konb.Open(); IzbrisiStavku.ExecuteNonQuery(); konb.Close(); } catch (Exception ex) { MessageBox.Show("Greška Query ili u konekciji: " + ex, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                this.OsvjeziSpisakBonova();
            }
        }

        /// <summary>
        /// A double click on an unposted row enters edit mode: the add button becomes Spremi, the
        /// combo is set to the row's voucher and locked, the quantity is loaded, and the grid is
        /// disabled so the current row cannot change. A refresh, from saving or from Escape, leaves
        /// this mode.
        /// </summary>
        private void dgvBonovi_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvBonovi.CurrentRow != null && Convert.ToBoolean(dgvBonovi.CurrentRow.Cells[10].Value) == false)
            {
                btnIzbrisiArtikal.Enabled = false;
                btnDodajArtikal.Text = "Spremi";
                btnDodajArtikal.Enabled = true;
                // With DropDownList style, setting Text selects the item whose display text
                // matches, so SelectedItem then supplies the price the save path reads.
                cbVrstaBona.Text = dgvBonovi.CurrentRow.Cells[1].Value.ToString();
                cbVrstaBona.Enabled = false;
                // Količina is shown as an int; NumericUpDown throws if the value is outside the
                // designer's -1000 to 1000 range.
                nudKolicinaBonova.Value = Convert.ToInt32(dgvBonovi.CurrentRow.Cells[2].Value);
                dgvBonovi.Enabled = false;
            }
            else if (dgvBonovi.CurrentRow != null)
            {
                MessageBox.Show("Ovaj artikal je knjižen, ne možete ga mijenjati!", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Escape in any of the four entry controls calls the refresh, which cancels an edit and
        /// clears the selection and quantity.
        /// </summary>
        private void nudKolicinaBonova_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                OsvjeziSpisakBonova();
            }
        }

        private void btnDodajArtikal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                OsvjeziSpisakBonova();
            }
        }

        private void cbVrstaBona_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                OsvjeziSpisakBonova();
            }
        }

        private void dgvBonovi_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                OsvjeziSpisakBonova();
            }
        }

        /// <summary>
        /// Reverses a posted document. For each row marked posted, its open RACUNI lines are
        /// flagged Stornirano, the stock in STANJE is lowered by the row quantity, and the item is
        /// unflagged; then the header is unflagged and the form closes. As in posting, all commands
        /// share one transaction and roll back together on any exception.
        /// </summary>
        private void btnStorno_Click(object sender, EventArgs e)
        {
            DialogResult StornirajDokument;
            StornirajDokument = MessageBox.Show("Želite li Stornirati dokument?", "Pitanje?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (StornirajDokument == DialogResult.Yes)
            {
                SqlTransaction Transakcija = null;
                try
                {
                    konb.Open();
                    Transakcija = konb.BeginTransaction();
                    for (int i = 0; i < dgvBonovi.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dgvBonovi.Rows[i].Cells[10].Value) == true)
                        {
                            // Example: a posted BON15 row of 4 lowers STANJE.Količina for BON15 in
                            // this store by 4. Only RACUNI lines with Stornirano = 0 are changed,
                            // so lines reversed earlier stay as they are; STANJE is updated
                            // without an existence check, so if the row is missing nothing changes
                            // there.
                            SqlCommand StornirajStavku = new SqlCommand("" +
                            "declare @BROJSKLAD int = " + CM +
                            " declare @SIFRAMAT nvarchar(20) = @pSifraMat" +
                            " declare @KOLICINA money = " + dgvBonovi.Rows[i].Cells[2].Value?.ToString() +
                            " declare @OPERATER nvarchar(10) = @pOperater " +
                            "declare @DATUM smalldatetime = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                            "declare @Broj int = " + BZ +
                            " update RACUNI set Stornirano = 1, Roperater = @OPERATER, Rdatum = @DATUM where BrojSklad = @BROJSKLAD and SifraMat = @SIFRAMAT and Broj = @Broj and Stornirano = 0 update STANJE set Količina = Količina - @KOLICINA, Roperater = @OPERATER, Rdatum = @DATUM where BrojSklad = @BROJSKLAD and SifraMat = @SIFRAMAT update ZADUZENJES set Knjizeno = 0, FoperaterI = @OPERATER, FdatumI = @DATUM where BrojSklad = @BROJSKLAD and SifraMat = @SIFRAMAT and Broj = @Broj" +
                            ""
                            , konb, Transakcija);
                            StornirajStavku.Parameters.AddWithValue("@pSifraMat", dgvBonovi.Rows[i].Cells[1].Value?.ToString() ?? "");
                            StornirajStavku.Parameters.AddWithValue("@pOperater", Operater ?? "");
                            StornirajStavku.ExecuteNonQuery();
                        
                        }
                    }

                    SqlCommand StorniraniDokument = new SqlCommand("update ZADUZENJE set Knjizeno = 0, FoperaterI = @pOperater, FdatumI = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where BrojSklad = " + CM + " and Broj = " + BZ + "", konb, Transakcija);
                    StorniraniDokument.Parameters.AddWithValue("@pOperater", Operater ?? "");
                    StorniraniDokument.ExecuteNonQuery();
                    Transakcija.Commit();
                    konb.Close();
                    this.Close();
                }
                catch (Exception ex)
                {
                    Transakcija?.Rollback();
                    konb.Close();
                    MessageBox.Show("Greška prilikom storniranja: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Builds the printout in two passes: iTextSharp writes the content to
        /// PrijemnicaKalkulacija.pdf in the working directory, then the file is read back, page
        /// numbers are stamped on with PdfStamper, and the file is overwritten and opened. An
        /// exception in either pass is shown in one message.
        /// </summary>
        private void btnPrintaj_Click(object sender, EventArgs e)
        {
            DialogResult UnesiPrimku;
            UnesiPrimku = MessageBox.Show("Želite li štampati prijemnicu / kalkulaciju?", "Pitanje?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (UnesiPrimku == DialogResult.Yes)
            {
                try
                {
                    // Uzmi naziv komitenta za cm
                    kon.Open();
                    // The customer name comes from the BAZA database, with KOMITENT.SifKomit
                    // matched against CM; kon is closed before konb is opened.
                    SqlCommand ImeKomitenta = new SqlCommand("select ImeKomit1 from KOMITENT where SifKomit = " + CM + "", kon);
                    String ImeKom = (String)ImeKomitenta.ExecuteScalar();
                    kon.Close();

                    // Uzmi datum zaduženja
                    konb.Open();
                    SqlCommand DatumDokumenta = new SqlCommand("select Fdatum from ZADUZENJE where BrojSklad = " + CM + " and Broj = " + BZ + "", konb);
                    // Fdatum is converted to text in the current culture's date format and printed
                    // as it is.
                    String DatDok = DatumDokumenta.ExecuteScalar().ToString();
                    konb.Close();

                    // Excuta renderovanja i pisanja PDF fajla
                    Document doc = new Document(PageSize.A4, 30, 30, 30, 30);
                    // FileMode.Create overwrites the previous printout; if another process still
                    // holds the file open, the constructor throws and the error message is shown.
                    FileStream PdfDatoteka = new FileStream(".\\PrijemnicaKalkulacija.pdf", FileMode.Create);
                    PdfWriter PdfRenderer = PdfWriter.GetInstance(doc, PdfDatoteka);
                    // IDENTITY_H writes text as Unicode glyph indexes, so letters such as č and ž
                    // print with Arial from the Windows fonts folder.
                    Font Font20 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 20);
                    Font Font20bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 20);
                    Font Font18 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 18);
                    Font Font18bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 18);
                    Font Font16 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 16);
                    Font Font16bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 16);
                    Font Font14 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 14);
                    Font Font14bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 14);
                    Font Font12 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 12);
                    Font Font12bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 12);
                    Font Font10 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 10);
                    Font Font10bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 10);
                    Font Font8 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 8);
                    Font Font8bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 8);
                    Font Font4 = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 4);
                    Font Font4bold = new Font(BaseFont.CreateFont(Environment.GetEnvironmentVariable("WINDIR") + @"\FONTS\arialbd.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 4);

                    doc.Open();

                    // Header tabela
                    PdfPTable HeaderTable = new PdfPTable(1);
                    // A4 is 595 points wide; with 30-point margins on both sides 535 remain, so
                    // the 525-point locked width fits with 10 points to spare.
                    HeaderTable.TotalWidth = 525f;
                    HeaderTable.LockedWidth = true;
                    float[] HeaderWidths = new float[] { 525f };
                    HeaderTable.SetWidths(HeaderWidths);
                    HeaderTable.HorizontalAlignment = Element.ALIGN_LEFT;
                    HeaderTable.SpacingBefore = 2f;
                    HeaderTable.SpacingAfter = 2f;

                    //Left Align Customer Details
                    PdfPCell cell = new PdfPCell(new Phrase("\"PRIMJER TRGOVINA\" D.O.O. GRAD" + Environment.NewLine + " " + ImeKom + Environment.NewLine + " Datum: " + DatDok, Font10));
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.FixedHeight = 40f;
                    cell.BorderWidthBottom = 2f;
                    cell.BorderWidthLeft = 0.1f;
                    cell.BorderWidthTop = 0.1f;
                    cell.BorderWidthRight = 2f;
                    HeaderTable.AddCell(cell);

                    // Informacije o dokumentu
                    PdfPCell cell2 = new PdfPCell(new Phrase("Prijemnica - kalkulacija broj: " + BZ + "-" + CM + "/" + System.DateTime.Now.Year + "", Font12bold));
                    cell2.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell2.FixedHeight = 55f;
                    cell2.BorderWidthBottom = 0f;
                    cell2.BorderWidthLeft = 0f;
                    cell2.BorderWidthTop = 0f;
                    cell2.BorderWidthRight = 0f;
                    HeaderTable.AddCell(cell2);

                    doc.Add(HeaderTable);
                    doc.Add(new Paragraph("Zaduženje bonova" + Environment.NewLine + "", Font10));

                    // Six columns are selected to match the six widths below. ROW_NUMBER numbers
                    // the rows by price, and FORMAT turns prices and amounts into text with two
                    // decimals and a KM suffix.
                    SqlCommand FillTable = new SqlCommand("select ROW_NUMBER() OVER (ORDER BY Cijena) AS [R/B], SifraMat as Artikal, FORMAT(Cijena, 'N2') + 'KM' AS Cijena, CAST(Količina AS Int) AS Količina, FORMAT(Iznos, 'N2') + 'KM'as Iznos, Foperater AS Operater from ZADUZENJES where BrojSklad = " + CM + " and Broj = " + BZ + "", konb);
                    // ISNULL makes the total 0 for a document with no items, so BonTotal is never
                    // DBNull and the decimal.Parse below has a number to read.
                    SqlCommand SUMasTotal = new SqlCommand("select ISNULL(SUM(Iznos), 0) from ZADUZENJES where BrojSklad = " + CM + " and Broj = " + BZ + "", konb);
                    konb.Open();
                    object BonTotal = SUMasTotal.ExecuteScalar();
                    konb.Close();
                    
                    SqlDataAdapter da = new SqlDataAdapter(FillTable);
                    DataTable table = new DataTable();
                    // Fill opens the closed konb itself and closes it again afterwards.
                    da.Fill(table);

                    PdfPTable ZaduzenjeTabela = new PdfPTable(table.Columns.Count);
                    ZaduzenjeTabela.TotalWidth = 525f;
                    ZaduzenjeTabela.LockedWidth = true;

                    // SetWidths needs one entry per column. The entries add up to 634 and are
                    // scaled to the 525-point total, so the Artikal column gets 234/634 of it,
                    // about 194 points.
                    float[] widths = new float[] { 40f, 234f, 60f, 60f, 90f, 150f };
                    ZaduzenjeTabela.SetWidths(widths);
                    ZaduzenjeTabela.HorizontalAlignment = Element.ALIGN_LEFT;
                    ZaduzenjeTabela.SpacingBefore = 2f;
                    ZaduzenjeTabela.SpacingAfter = 2f;

                    //Add table headers
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        PdfPCell cell3 = new PdfPCell(new Phrase(table.Columns[i].ColumnName, Font10));
                        cell3.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell3.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell3.BackgroundColor = new BaseColor(211, 211, 211);
                        cell3.Padding = 7f;
                        ZaduzenjeTabela.AddCell(cell3);
                    }

                    //Add table data
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        for (int j = 0; j < table.Columns.Count; j++)
                        {
                            PdfPCell cell4 = new PdfPCell(new Phrase(table.Rows[i][j].ToString(), Font8));
                            // By column index: 0 (R/B) is centred, 1 (Artikal) left-aligned, 2 to
                            // 5 right-aligned; none of the six columns reaches the final centre
                            // fallback.
                            cell4.HorizontalAlignment = (j == 0 ? Element.ALIGN_CENTER
                                : (j == 5 ? Element.ALIGN_RIGHT
                                : (j == 3 ? Element.ALIGN_RIGHT
                                : (j == 4 ? Element.ALIGN_RIGHT
                                : (j == 2 ? Element.ALIGN_RIGHT
                                : (j == 1 ? Element.ALIGN_LEFT
                                : Element.ALIGN_CENTER))))));
                            cell4.VerticalAlignment = Element.ALIGN_MIDDLE;
                            cell4.BorderWidthLeft = 0f;
                            cell4.BorderWidthRight = 0f;
                            cell4.BorderWidthTop = 0f;
                            ZaduzenjeTabela.AddCell(cell4);
                        }
                    }

                    // Header row repeats on each page
                    ZaduzenjeTabela.HeaderRows = 1;
                    doc.Add(ZaduzenjeTabela);

                    //Add new table for total prices
                    PdfPTable TotalTable = new PdfPTable(3);
                    TotalTable.TotalWidth = 525f;
                    TotalTable.LockedWidth = true;
                    float[] TotalWidths = new float[] { 325f, 100f, 100f };
                    TotalTable.SetWidths(TotalWidths);
                    TotalTable.HorizontalAlignment = Element.ALIGN_LEFT;
                    TotalTable.SpacingBefore = 2f;
                    TotalTable.SpacingAfter = 2f;


                    //Ispisati redove sa ukupnim iznosima
                    PdfPCell TotalCell00 = new PdfPCell();
                    TotalCell00.BorderWidthBottom = 0f;
                    TotalCell00.BorderWidthLeft = 0f;
                    TotalCell00.BorderWidthTop = 0f;
                    TotalCell00.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell00);
                    
                    PdfPCell TotalCell01 = new PdfPCell(new Phrase("Ukupno:", Font8));
                    TotalCell01.HorizontalAlignment = Element.ALIGN_LEFT;
                    TotalCell01.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell01.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell01.BorderWidthBottom = 0.1f;
                    TotalCell01.BorderWidthLeft = 0f;
                    TotalCell01.BorderWidthTop = 0f;
                    TotalCell01.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell01);

                    // BonTotal is formatted with n2 in the current culture and followed by KM, so
                    // a total of 60 prints with two decimals and then KM.
                    PdfPCell TotalCell02 = new PdfPCell(new Phrase(decimal.Parse(BonTotal.ToString()).ToString("n2") + "KM", Font8));
                    TotalCell02.HorizontalAlignment = Element.ALIGN_RIGHT;
                    TotalCell02.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell02.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell02.BorderWidthBottom = 0.1f;
                    TotalCell02.BorderWidthLeft = 0f;
                    TotalCell02.BorderWidthTop = 0f;
                    TotalCell02.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell02);

                    // The three rows after the total have empty grey cells with no text.
                    TotalTable.AddCell(TotalCell00);
                    PdfPCell TotalCell11 = new PdfPCell(new Phrase("", Font8));
                    TotalCell11.HorizontalAlignment = Element.ALIGN_LEFT;
                    TotalCell11.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell11.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell11.BorderWidthBottom = 0.1f;
                    TotalCell11.BorderWidthLeft = 0f;
                    TotalCell11.BorderWidthTop = 0f;
                    TotalCell11.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell11);

                    PdfPCell TotalCell12 = new PdfPCell(new Phrase("", Font8));
                    TotalCell12.HorizontalAlignment = Element.ALIGN_RIGHT;
                    TotalCell12.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell12.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell12.BorderWidthBottom = 0.1f;
                    TotalCell12.BorderWidthLeft = 0f;
                    TotalCell12.BorderWidthTop = 0f;
                    TotalCell12.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell12);

                    TotalTable.AddCell(TotalCell00);
                    PdfPCell TotalCell21 = new PdfPCell(new Phrase("", Font8));
                    TotalCell21.HorizontalAlignment = Element.ALIGN_LEFT;
                    TotalCell21.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell21.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell21.BorderWidthBottom = 0.1f;
                    TotalCell21.BorderWidthLeft = 0f;
                    TotalCell21.BorderWidthTop = 0f;
                    TotalCell21.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell21);

                    PdfPCell TotalCell22 = new PdfPCell(new Phrase("", Font8));
                    TotalCell22.HorizontalAlignment = Element.ALIGN_RIGHT;
                    TotalCell22.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell22.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell22.BorderWidthBottom = 0.1f;
                    TotalCell22.BorderWidthLeft = 0f;
                    TotalCell22.BorderWidthTop = 0f;
                    TotalCell22.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell22);

                    TotalTable.AddCell(TotalCell00);
                    PdfPCell TotalCell31 = new PdfPCell(new Phrase("", Font8));
                    TotalCell31.HorizontalAlignment = Element.ALIGN_LEFT;
                    TotalCell31.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell31.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell31.BorderWidthBottom = 0.1f;
                    TotalCell31.BorderWidthLeft = 0f;
                    TotalCell31.BorderWidthTop = 0f;
                    TotalCell31.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell31);

                    PdfPCell TotalCell32 = new PdfPCell(new Phrase("", Font8));
                    TotalCell32.HorizontalAlignment = Element.ALIGN_RIGHT;
                    TotalCell32.VerticalAlignment = Element.ALIGN_MIDDLE;
                    TotalCell32.BackgroundColor = new BaseColor(211, 211, 211);
                    TotalCell32.BorderWidthBottom = 0.1f;
                    TotalCell32.BorderWidthLeft = 0f;
                    TotalCell32.BorderWidthTop = 0f;
                    TotalCell32.BorderWidthRight = 0f;
                    TotalTable.AddCell(TotalCell32);

                    doc.Add(TotalTable);

                    // Napomena i potpis
                    doc.Add(new Paragraph("" + Environment.NewLine + "Napomena: _____________________________________________________________________________________" + Environment.NewLine + "", Font10));
                    doc.Add(new Paragraph("" + Environment.NewLine + "                                                                                                                                                      ___________________" + Environment.NewLine + "", Font10));
                    doc.Add(new Paragraph("                                                                                                                                                                  P o t p i s" + Environment.NewLine + "", Font10));

                    // The document and the file stream are closed before the file is read back, so
                    // the reader gets the finished PDF.
                    doc.Close();
                    PdfDatoteka.Close();

                    // Reading all the bytes into memory first frees the path, so the stamped
                    // result can be written over the same file.
                    byte[] bytes = File.ReadAllBytes(".\\PrijemnicaKalkulacija.pdf");
                    using (MemoryStream stream = new MemoryStream())
                    {
                        PdfReader reader = new PdfReader(bytes);
                        using (PdfStamper stamper = new PdfStamper(reader, stream))
                        {
                            // Pages are numbered from 1; each page gets "Strana" and its number,
                            // right-aligned at x 568 and y 15 points near the bottom-right corner,
                            // on the under-content layer.
                            int pages = reader.NumberOfPages;
                            for (int i = 1; i <= pages; i++)
                            {
                                ColumnText.ShowTextAligned(
                                   stamper.GetUnderContent(i),
                                   Element.ALIGN_RIGHT,
                                   new Phrase("Strana " + i, Font8),
                                   568, 15, 0);
                            }
                        }
                        // ToArray runs after the stamper's using block, because disposing the
                        // stamper completes the PDF in the stream; ToArray still works on a closed
                        // MemoryStream.
                        bytes = stream.ToArray();
                    }
                    File.WriteAllBytes(".\\PrijemnicaKalkulacija.pdf", bytes);

                    // The relative path resolves against the current working directory, the same
                    // place the file was written.
                    Process.Start(".\\PrijemnicaKalkulacija.pdf");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Greška: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        } 
        #endregion
    }
}

/*
 * Lets an operator pick a customer and open charge records kept in a second database. Construction
 * fills the customer list from the BAZA connection and the grid of ZADUZENJE rows from BONOVI.
 * Creating a charge inserts a row numbered one past that customer's highest number, refreshes the
 * grid and opens a Zaduzenje form on the new row. Double-clicking a grid row opens the same form
 * for an existing row. Closing this form ends the whole application.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace vellaVan
{
    public partial class UnosBonova : Form
    {
        /// <summary>
        /// Holds the most recently constructed instance of this form.
        /// </summary>
        public static UnosBonova unosbonova;
        private string Operater;

        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["BAZA"].ConnectionString);
        SqlConnection konb = new SqlConnection(ConfigurationManager.ConnectionStrings["BONOVI"].ConnectionString);

        public UnosBonova(string Operater)
        {
            InitializeComponent();
            unosbonova = this;
            this.Operater = Operater;
            this.PopuniListuKomitenata();
            this.OsvjeziZaduzenja();
        }

        #region Metode

        private void PopuniListuKomitenata()
        {
            SqlCommand show = new SqlCommand("select SifKomit, ImeKomit1 from KOMITENT", kon);

            try
            {
                SqlDataAdapter all = new SqlDataAdapter(show);
                DataTable table = new DataTable();
                all.Fill(table);
                cbKomitent.DisplayMember = "ImeKomit1";
                cbKomitent.ValueMember = "SifKomit";
                cbKomitent.DataSource = table;
                // Clearing the selection after binding makes the new-charge button show a warning
                // instead of inserting until the user picks a customer.
                cbKomitent.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Greška Query: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void OsvjeziZaduzenja()
        {
            // Unbinding first leaves the grid empty, not stale, if the query below fails.
            dgvZaduzenja.DataSource = null;
            // The column order matters: the double-click handler reads cell 0 as the customer
            // number and cell 1 as the document number.
            SqlCommand show = new SqlCommand("select BrojSklad as CM, Broj as BrojDok, Iznos, Knjizeno as Knjiženo, Foperater as Zadužio, Fdatum as [Datum Zaduženja] from ZADUZENJE", konb);

            try
            {
                SqlDataAdapter all = new SqlDataAdapter(show);
                DataTable table = new DataTable();
                all.Fill(table);
                dgvZaduzenja.DataSource = table;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Greška Query: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Gumbi

        private void btnNovoZaduzenje_Click(object sender, EventArgs e)
        {
            if (cbKomitent.SelectedIndex != -1)
            {
                int CM = Convert.ToInt32(cbKomitent.SelectedValue);
                // Numbers count per customer. If customer 5 already has numbers 1 to 3, the new
                // row gets 4. If it has none, ISNULL turns the missing maximum into 0, giving 1.
                // The row starts with amount 0 and the current local time, and the final select
                // returns the new number to ExecuteScalar.
                SqlCommand NovoZaduzenje = new SqlCommand("" +
                    "declare @BROJSKLAD int = " + CM +
                    " declare @Broj int select @Broj = ISNULL(max(Broj), 0) + 1 from ZADUZENJE where BrojSklad = @BROJSKLAD " +
                    "insert into ZADUZENJE values (@BROJSKLAD, @Broj, 0, @pOperater, '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '', '', 0) " +
                    "select @Broj" +
                    "", konb);
                NovoZaduzenje.Parameters.AddWithValue("@pOperater", Operater ?? "");
                try
                {
                    konb.Open();
                    int BZ = Convert.ToInt32(NovoZaduzenje.ExecuteScalar());
                    // ExecuteScalar needs a connection that was opened explicitly, so it is closed
                    // on both paths, since a second Open on an already open connection throws.
                    konb.Close();
                    this.OsvjeziZaduzenja();
                    Zaduzenje zaduzenje = new Zaduzenje(Operater, CM, BZ);
                    zaduzenje.Show();
                }
                catch (Exception ex)
                {
                    konb.Close();
                    MessageBox.Show("Greška prilikom unosa zaduženja: " + ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else { MessageBox.Show("Odaberite CM za novo zaduženje!", "Upozorenje!", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        #endregion

        private void dgvZaduzenja_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have a negative row index and are ignored.
            if (e.RowIndex >= 0)
            {
                Zaduzenje zaduzenje = new Zaduzenje(Operater, Convert.ToInt32(dgvZaduzenja.Rows[e.RowIndex].Cells[0].Value), Convert.ToInt32(dgvZaduzenja.Rows[e.RowIndex].Cells[1].Value));
                zaduzenje.Show();
            }
        }

        private void UnosBonova_FormClosed(object sender, FormClosedEventArgs e) { Application.Exit(); }
    }
}

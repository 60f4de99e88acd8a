/*
 * Runs a two-step operator login against the Operateri table. Pressing Enter in the operator box
 * looks the name up; on a match it locks that name and enables the password box and login button.
 * The login button compares the typed password with the stored value in the Email column. A match
 * opens UnosBonova for that operator and hides this form, a stored empty value offers to save the
 * typed password, and anything else is rejected. Escape in any control returns to the first step,
 * and Escape in an empty operator box exits the application.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace vellaVan
{
    public partial class Prijava : Form
    {
        /// <summary>
        /// Both database handlers share this one connection. Each opens it at the start and closes
        /// it at the end, so it stays closed between events. The "BAZA" entry must exist in the
        /// config file, or constructing the form fails.
        /// </summary>
        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["BAZA"].ConnectionString);
        
        public Prijava()
        {
            InitializeComponent();
            // Password entry and login stay disabled until txtOperater_PreviewKeyDown confirms an
            // existing operator.
            txtLozinka.Enabled = false;
            btnPrijava.Enabled = false;
        }

        private void btnPrijava_Click(object sender, EventArgs e)
        {
            // An empty password is rejected before any database work.
            if (txtLozinka.Text != "")
            {
                try
                {
                    kon.Open();
                }
                catch (Exception p)
                {
                    MessageBox.Show("Greška spajanja: " + p.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                try
                {
                    // ISNULL turns a NULL Email into an empty string. This gives three outcomes: a
                    // match, a non-empty mismatch, or "no password yet". For example, a stored
                    // NULL compared with typed "abc" yields "", which leads to the offer to save.
                    SqlCommand selectLozinka = new SqlCommand("select ISNULL(Email, '') AS Lozinka from Operateri where Ime = @ime");
                    selectLozinka.Parameters.AddWithValue("@ime", txtOperater.Text);
                    selectLozinka.Connection = kon;
                    // If no row has this name, ExecuteScalar returns null. The cast keeps it null,
                    // so it fails both the equality and the != "" test and ends in the
                    // wrong-password message.
                    string rez = (string)selectLozinka.ExecuteScalar();
                    if (rez == txtLozinka.Text)
                    {
                        
                        // The confirmed operator name is passed on to the next form, and this form
                        // is only hidden, not closed.
                        UnosBonova una = new UnosBonova(txtOperater.Text);
                        una.Show();
                        this.Hide();


                    }
                    else if (rez != "")
                    {
                        MessageBox.Show("Lozinka nije ispravna!", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtLozinka.Clear();
                        txtLozinka.Focus();
                    }
                    else
                    {
                        DialogResult rezult = MessageBox.Show("Korisnik trenutno nema lozinku!" + Environment.NewLine + "Želite li spremiti ovu?", "Pitanje?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rezult == DialogResult.Yes)
                        {
                            // Stores the typed text as that operator's password. The fields are
                            // then cleared, so the user has to enter it again and press login to
                            // get in.
                            SqlCommand update = new SqlCommand("UPDATE Operateri set Email = @lozinka where Ime = @ime");
                            update.Parameters.AddWithValue("@lozinka", txtLozinka.Text);
                            update.Parameters.AddWithValue("@ime", txtOperater.Text);
                            update.Connection = kon;
                            update.ExecuteNonQuery();
                            MessageBox.Show("Uspješno dodana lozinka za Operatera " + txtOperater.Text + "! Za nastavak rada unesite lozinku ponovo.", "Obavještenje!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtLozinka.Clear();
                            txtLozinka.Focus();
                        }
                        else if (rezult == DialogResult.No) 
                        {
                            txtLozinka.Clear();
                            txtLozinka.Focus();
                        }
                    }
                }
                catch (Exception p)
                {
                    MessageBox.Show("Greška u proceduri: " + p.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                try
                {
                    // Close runs whether the query succeeded or failed. This leaves the shared
                    // connection closed, so the next handler's Open does not hit an already-open
                    // connection.
                    kon.Close();
                }
                catch (Exception p)
                {
                    MessageBox.Show("Greška prekida: " + p.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Lozinka ne smije biti prazna!", "Upozorenje!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtLozinka.Focus();         
            }
        }

        private void btnOtkaziPrijavu_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this form.
            Application.Exit();
        }

        private void txtOperater_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    kon.Open();
                }
                catch (Exception p)
                {
                    MessageBox.Show("Greška spajanja: " + p.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                try
                {
                    // The name is matched with LIKE, so wildcard characters typed into the box act
                    // as patterns. The loop below writes each matching name into the box, so when
                    // several rows match, the last one read stays.
                    SqlCommand selectOperater = new SqlCommand("select Ime from Operateri where Ime like @ime");
                    selectOperater.Parameters.AddWithValue("@ime", txtOperater.Text);
                    selectOperater.Connection = kon;
                    SqlDataReader sqlReader = selectOperater.ExecuteReader();
                    if (sqlReader.HasRows)
                    {
                        while (sqlReader.Read())
                        {
                            btnPrijava.Enabled = true;
                            lbLozinka.Enabled = true;
                            txtLozinka.Enabled = true;
                            txtOperater.Text = sqlReader["Ime"].ToString();
                            // Disabling the box locks the chosen operator until one of the Escape
                            // handlers re-enables it.
                            txtOperater.Enabled = false;
                            txtLozinka.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Operater " + txtOperater.Text + " ne postoji!", "Upozorenje!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtOperater.Clear();
                    }
                }
                catch (Exception p)
                {
                    MessageBox.Show("SQL greška: " + p.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                try
                {
                    kon.Close();
                }
                catch (Exception p)
                {
                    MessageBox.Show("Greška prekida: " + p.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void txtLozinka_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with a password only moves focus to the login button; the login itself still
            // needs the button to be activated.
            if (e.KeyCode == Keys.Return)
            {
                if (txtLozinka.Text != "")
                {
                    btnPrijava.Select();
                }
                else
                {
                    MessageBox.Show("Lozinka ne smije biti prazna!", "Upozorenje!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtLozinka.Focus();
                }           
            }
            // Escape resets to the first step: it clears and disables the password box, disables
            // login, and reopens the operator box.
            if (e.KeyCode == Keys.Escape)
            {
                btnPrijava.Enabled = false;
                txtLozinka.Clear();
                txtLozinka.Enabled = false;
                txtOperater.Enabled = true;
                txtOperater.Clear();
                txtOperater.Focus();
            }
        }

        /// <summary>
        /// This applies the same reset as the password box, so Escape behaves the same wherever
        /// focus sits in the second step.
        /// </summary>
        private void btnOtkaziPrijavu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnPrijava.Enabled = false;
                txtLozinka.Clear();
                txtLozinka.Enabled = false;
                txtOperater.Enabled = true;
                txtOperater.Clear();
                txtOperater.Focus();
            }
        }

        private void btnPrijava_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnPrijava.Enabled = false;
                txtLozinka.Clear();
                txtLozinka.Enabled = false;
                txtOperater.Enabled = true;
                txtOperater.Clear();
                txtOperater.Focus();
            }
        }

        /// <summary>
        /// The first Escape with text in the box resets it. A second Escape, on the now-empty box,
        /// exits the application.
        /// </summary>
        private void txtOperater_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (txtOperater.Text != "")
                {
                    btnPrijava.Enabled = false;
                    txtLozinka.Clear();
                    txtLozinka.Enabled = false;
                    txtOperater.Enabled = true;
                    txtOperater.Clear();
                    txtOperater.Focus();
                }
                else
                {
                    Application.Exit();
                }
            }
        }

    }
}

namespace vellaVan
{
    partial class Zaduzenje
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zaduzenje));
            this.dgvBonovi = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnIzbrisiArtikal = new System.Windows.Forms.Button();
            this.btnDodajArtikal = new System.Windows.Forms.Button();
            this.lblArtikal = new System.Windows.Forms.Label();
            this.lblKoličina = new System.Windows.Forms.Label();
            this.nudKolicinaBonova = new System.Windows.Forms.NumericUpDown();
            this.cbVrstaBona = new System.Windows.Forms.ComboBox();
            this.btnIzlazZaduzenje = new System.Windows.Forms.Button();
            this.btnIzbrisiDokument = new System.Windows.Forms.Button();
            this.btnPrintaj = new System.Windows.Forms.Button();
            this.lblBrojZapisaBonova = new System.Windows.Forms.Label();
            this.btnKnjizi = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBonovi)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKolicinaBonova)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBonovi
            // 
            this.dgvBonovi.AllowUserToAddRows = false;
            this.dgvBonovi.AllowUserToDeleteRows = false;
            this.dgvBonovi.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgvBonovi.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBonovi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBonovi.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBonovi.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBonovi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBonovi.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBonovi.Location = new System.Drawing.Point(12, 69);
            this.dgvBonovi.MultiSelect = false;
            this.dgvBonovi.Name = "dgvBonovi";
            this.dgvBonovi.ReadOnly = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBonovi.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvBonovi.RowHeadersVisible = false;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBonovi.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvBonovi.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBonovi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBonovi.Size = new System.Drawing.Size(838, 495);
            this.dgvBonovi.TabIndex = 66;
            this.dgvBonovi.TabStop = false;
            this.dgvBonovi.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBonovi_CellMouseClick);
            this.dgvBonovi.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBonovi_CellMouseDoubleClick);
            this.dgvBonovi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvBonovi_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnIzbrisiArtikal);
            this.groupBox1.Controls.Add(this.btnDodajArtikal);
            this.groupBox1.Controls.Add(this.lblArtikal);
            this.groupBox1.Controls.Add(this.lblKoličina);
            this.groupBox1.Controls.Add(this.nudKolicinaBonova);
            this.groupBox1.Controls.Add(this.cbVrstaBona);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(838, 51);
            this.groupBox1.TabIndex = 67;
            this.groupBox1.TabStop = false;
            // 
            // btnIzbrisiArtikal
            // 
            this.btnIzbrisiArtikal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzbrisiArtikal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btnIzbrisiArtikal.Location = new System.Drawing.Point(711, 12);
            this.btnIzbrisiArtikal.Name = "btnIzbrisiArtikal";
            this.btnIzbrisiArtikal.Size = new System.Drawing.Size(121, 31);
            this.btnIzbrisiArtikal.TabIndex = 71;
            this.btnIzbrisiArtikal.Text = "Izbriši Artikal";
            this.btnIzbrisiArtikal.UseVisualStyleBackColor = true;
            this.btnIzbrisiArtikal.Click += new System.EventHandler(this.btnIzbrisiArtikal_Click);
            // 
            // btnDodajArtikal
            // 
            this.btnDodajArtikal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btnDodajArtikal.Location = new System.Drawing.Point(384, 12);
            this.btnDodajArtikal.Name = "btnDodajArtikal";
            this.btnDodajArtikal.Size = new System.Drawing.Size(121, 31);
            this.btnDodajArtikal.TabIndex = 66;
            this.btnDodajArtikal.Text = "Dodaj";
            this.btnDodajArtikal.UseVisualStyleBackColor = true;
            this.btnDodajArtikal.Click += new System.EventHandler(this.btnDodajArtikal_Click);
            this.btnDodajArtikal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDodajArtikal_KeyDown);
            // 
            // lblArtikal
            // 
            this.lblArtikal.AutoSize = true;
            this.lblArtikal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.lblArtikal.Location = new System.Drawing.Point(6, 17);
            this.lblArtikal.Name = "lblArtikal";
            this.lblArtikal.Size = new System.Drawing.Size(61, 20);
            this.lblArtikal.TabIndex = 56;
            this.lblArtikal.Text = "Artikal:";
            // 
            // lblKoličina
            // 
            this.lblKoličina.AutoSize = true;
            this.lblKoličina.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.lblKoličina.Location = new System.Drawing.Point(230, 17);
            this.lblKoličina.Name = "lblKoličina";
            this.lblKoličina.Size = new System.Drawing.Size(73, 20);
            this.lblKoličina.TabIndex = 57;
            this.lblKoličina.Text = "Količina:";
            // 
            // nudKolicinaBonova
            // 
            this.nudKolicinaBonova.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.nudKolicinaBonova.Location = new System.Drawing.Point(309, 16);
            this.nudKolicinaBonova.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudKolicinaBonova.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.nudKolicinaBonova.Name = "nudKolicinaBonova";
            this.nudKolicinaBonova.Size = new System.Drawing.Size(69, 24);
            this.nudKolicinaBonova.TabIndex = 54;
            this.nudKolicinaBonova.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKolicinaBonova.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudKolicinaBonova.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKolicinaBonova_KeyDown);
            // 
            // cbVrstaBona
            // 
            this.cbVrstaBona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVrstaBona.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.cbVrstaBona.FormattingEnabled = true;
            this.cbVrstaBona.Location = new System.Drawing.Point(73, 12);
            this.cbVrstaBona.Name = "cbVrstaBona";
            this.cbVrstaBona.Size = new System.Drawing.Size(151, 28);
            this.cbVrstaBona.TabIndex = 53;
            this.cbVrstaBona.SelectedIndexChanged += new System.EventHandler(this.cbVrstaBona_SelectedIndexChanged);
            this.cbVrstaBona.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbVrstaBona_KeyDown);
            // 
            // btnIzlazZaduzenje
            // 
            this.btnIzlazZaduzenje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzlazZaduzenje.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnIzlazZaduzenje.ForeColor = System.Drawing.Color.Black;
            this.btnIzlazZaduzenje.Location = new System.Drawing.Point(686, 570);
            this.btnIzlazZaduzenje.Name = "btnIzlazZaduzenje";
            this.btnIzlazZaduzenje.Size = new System.Drawing.Size(164, 31);
            this.btnIzlazZaduzenje.TabIndex = 68;
            this.btnIzlazZaduzenje.Text = "Izlaz";
            this.btnIzlazZaduzenje.UseVisualStyleBackColor = true;
            this.btnIzlazZaduzenje.Click += new System.EventHandler(this.btnZavrsi_Click);
            // 
            // btnIzbrisiDokument
            // 
            this.btnIzbrisiDokument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzbrisiDokument.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnIzbrisiDokument.ForeColor = System.Drawing.Color.Red;
            this.btnIzbrisiDokument.Location = new System.Drawing.Point(176, 570);
            this.btnIzbrisiDokument.Name = "btnIzbrisiDokument";
            this.btnIzbrisiDokument.Size = new System.Drawing.Size(164, 31);
            this.btnIzbrisiDokument.TabIndex = 67;
            this.btnIzbrisiDokument.Text = "Izbriši dokument";
            this.btnIzbrisiDokument.UseVisualStyleBackColor = true;
            this.btnIzbrisiDokument.Click += new System.EventHandler(this.btnIzbrisiDokument_Click);
            // 
            // btnPrintaj
            // 
            this.btnPrintaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintaj.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPrintaj.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnPrintaj.Location = new System.Drawing.Point(12, 570);
            this.btnPrintaj.Name = "btnPrintaj";
            this.btnPrintaj.Size = new System.Drawing.Size(130, 31);
            this.btnPrintaj.TabIndex = 69;
            this.btnPrintaj.Text = "Printaj";
            this.btnPrintaj.UseVisualStyleBackColor = true;
            this.btnPrintaj.Click += new System.EventHandler(this.btnPrintaj_Click);
            // 
            // lblBrojZapisaBonova
            // 
            this.lblBrojZapisaBonova.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBrojZapisaBonova.AutoSize = true;
            this.lblBrojZapisaBonova.Location = new System.Drawing.Point(12, 580);
            this.lblBrojZapisaBonova.Name = "lblBrojZapisaBonova";
            this.lblBrojZapisaBonova.Size = new System.Drawing.Size(0, 13);
            this.lblBrojZapisaBonova.TabIndex = 70;
            // 
            // btnKnjizi
            // 
            this.btnKnjizi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKnjizi.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKnjizi.ForeColor = System.Drawing.Color.Green;
            this.btnKnjizi.Location = new System.Drawing.Point(516, 570);
            this.btnKnjizi.Name = "btnKnjizi";
            this.btnKnjizi.Size = new System.Drawing.Size(164, 31);
            this.btnKnjizi.TabIndex = 71;
            this.btnKnjizi.Text = "Knjiži";
            this.btnKnjizi.UseVisualStyleBackColor = true;
            this.btnKnjizi.Click += new System.EventHandler(this.btnKnjizi_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStorno.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStorno.ForeColor = System.Drawing.Color.Red;
            this.btnStorno.Location = new System.Drawing.Point(346, 570);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Size = new System.Drawing.Size(164, 31);
            this.btnStorno.TabIndex = 72;
            this.btnStorno.Text = "Storniraj";
            this.btnStorno.UseVisualStyleBackColor = true;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // Zaduzenje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 613);
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.btnKnjizi);
            this.Controls.Add(this.lblBrojZapisaBonova);
            this.Controls.Add(this.btnPrintaj);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvBonovi);
            this.Controls.Add(this.btnIzbrisiDokument);
            this.Controls.Add(this.btnIzlazZaduzenje);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Zaduzenje";
            this.Text = "Zaduženje";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Zaduzenje_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBonovi)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKolicinaBonova)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvBonovi;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDodajArtikal;
        private System.Windows.Forms.Label lblArtikal;
        private System.Windows.Forms.Label lblKoličina;
        private System.Windows.Forms.NumericUpDown nudKolicinaBonova;
        private System.Windows.Forms.ComboBox cbVrstaBona;
        private System.Windows.Forms.Button btnIzlazZaduzenje;
        private System.Windows.Forms.Button btnIzbrisiDokument;
        private System.Windows.Forms.Button btnIzbrisiArtikal;
        private System.Windows.Forms.Button btnPrintaj;
        private System.Windows.Forms.Label lblBrojZapisaBonova;
        private System.Windows.Forms.Button btnKnjizi;
        private System.Windows.Forms.Button btnStorno;
    }
}

namespace vellaVan
{
    partial class UnosBonova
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
            this.dgvZaduzenja = new System.Windows.Forms.DataGridView();
            this.cbKomitent = new System.Windows.Forms.ComboBox();
            this.btnNovoZaduzenje = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZaduzenja)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvZaduzenja
            // 
            this.dgvZaduzenja.AllowUserToAddRows = false;
            this.dgvZaduzenja.AllowUserToDeleteRows = false;
            this.dgvZaduzenja.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvZaduzenja.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvZaduzenja.Location = new System.Drawing.Point(12, 49);
            this.dgvZaduzenja.MultiSelect = false;
            this.dgvZaduzenja.Name = "dgvZaduzenja";
            this.dgvZaduzenja.ReadOnly = true;
            this.dgvZaduzenja.RowHeadersVisible = false;
            this.dgvZaduzenja.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvZaduzenja.Size = new System.Drawing.Size(760, 500);
            this.dgvZaduzenja.TabIndex = 2;
            this.dgvZaduzenja.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvZaduzenja_CellMouseDoubleClick);
            // 
            // cbKomitent
            // 
            this.cbKomitent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKomitent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.cbKomitent.FormattingEnabled = true;
            this.cbKomitent.Location = new System.Drawing.Point(12, 12);
            this.cbKomitent.Name = "cbKomitent";
            this.cbKomitent.Size = new System.Drawing.Size(300, 28);
            this.cbKomitent.TabIndex = 0;
            // 
            // btnNovoZaduzenje
            // 
            this.btnNovoZaduzenje.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btnNovoZaduzenje.Location = new System.Drawing.Point(318, 10);
            this.btnNovoZaduzenje.Name = "btnNovoZaduzenje";
            this.btnNovoZaduzenje.Size = new System.Drawing.Size(164, 31);
            this.btnNovoZaduzenje.TabIndex = 1;
            this.btnNovoZaduzenje.Text = "Novo zaduženje";
            this.btnNovoZaduzenje.UseVisualStyleBackColor = true;
            this.btnNovoZaduzenje.Click += new System.EventHandler(this.btnNovoZaduzenje_Click);
            // 
            // UnosBonova
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.btnNovoZaduzenje);
            this.Controls.Add(this.cbKomitent);
            this.Controls.Add(this.dgvZaduzenja);
            this.Name = "UnosBonova";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zaduženja bonova";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UnosBonova_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZaduzenja)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvZaduzenja;
        private System.Windows.Forms.ComboBox cbKomitent;
        private System.Windows.Forms.Button btnNovoZaduzenje;
    }
}

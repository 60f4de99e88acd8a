namespace vellaVan
{
    partial class Prijava
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Prijava));
            this.txtLozinka = new System.Windows.Forms.TextBox();
            this.txtOperater = new System.Windows.Forms.TextBox();
            this.lbOperater = new System.Windows.Forms.Label();
            this.lbLozinka = new System.Windows.Forms.Label();
            this.btnOtkaziPrijavu = new System.Windows.Forms.Button();
            this.btnPrijava = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtLozinka
            // 
            this.txtLozinka.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.txtLozinka.Location = new System.Drawing.Point(98, 39);
            this.txtLozinka.MaxLength = 30;
            this.txtLozinka.Name = "txtLozinka";
            this.txtLozinka.PasswordChar = '*';
            this.txtLozinka.Size = new System.Drawing.Size(212, 26);
            this.txtLozinka.TabIndex = 22;
            this.txtLozinka.WordWrap = false;
            this.txtLozinka.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLozinka_KeyDown);
            // 
            // txtOperater
            // 
            this.txtOperater.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.txtOperater.Location = new System.Drawing.Point(98, 6);
            this.txtOperater.MaxLength = 30;
            this.txtOperater.Name = "txtOperater";
            this.txtOperater.Size = new System.Drawing.Size(212, 26);
            this.txtOperater.TabIndex = 21;
            this.txtOperater.WordWrap = false;
            this.txtOperater.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOperater_KeyDown);
            this.txtOperater.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtOperater_PreviewKeyDown);
            // 
            // lbOperater
            // 
            this.lbOperater.AutoSize = true;
            this.lbOperater.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.lbOperater.Location = new System.Drawing.Point(12, 9);
            this.lbOperater.Name = "lbOperater";
            this.lbOperater.Size = new System.Drawing.Size(80, 20);
            this.lbOperater.TabIndex = 23;
            this.lbOperater.Text = "Operater:";
            // 
            // lbLozinka
            // 
            this.lbLozinka.AutoSize = true;
            this.lbLozinka.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.lbLozinka.Location = new System.Drawing.Point(26, 42);
            this.lbLozinka.Name = "lbLozinka";
            this.lbLozinka.Size = new System.Drawing.Size(66, 20);
            this.lbLozinka.TabIndex = 24;
            this.lbLozinka.Text = "lozinka:";
            // 
            // btnOtkaziPrijavu
            // 
            this.btnOtkaziPrijavu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOtkaziPrijavu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btnOtkaziPrijavu.Location = new System.Drawing.Point(226, 71);
            this.btnOtkaziPrijavu.Name = "btnOtkaziPrijavu";
            this.btnOtkaziPrijavu.Size = new System.Drawing.Size(84, 31);
            this.btnOtkaziPrijavu.TabIndex = 69;
            this.btnOtkaziPrijavu.Text = "Otkaži";
            this.btnOtkaziPrijavu.UseVisualStyleBackColor = true;
            this.btnOtkaziPrijavu.Click += new System.EventHandler(this.btnOtkaziPrijavu_Click);
            this.btnOtkaziPrijavu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnOtkaziPrijavu_KeyDown);
            // 
            // btnPrijava
            // 
            this.btnPrijava.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrijava.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.btnPrijava.Location = new System.Drawing.Point(136, 71);
            this.btnPrijava.Name = "btnPrijava";
            this.btnPrijava.Size = new System.Drawing.Size(84, 31);
            this.btnPrijava.TabIndex = 68;
            this.btnPrijava.Text = "Prijava";
            this.btnPrijava.UseVisualStyleBackColor = true;
            this.btnPrijava.Click += new System.EventHandler(this.btnPrijava_Click);
            this.btnPrijava.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnPrijava_KeyDown);
            // 
            // Prijava
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 116);
            this.Controls.Add(this.btnOtkaziPrijavu);
            this.Controls.Add(this.btnPrijava);
            this.Controls.Add(this.txtLozinka);
            this.Controls.Add(this.txtOperater);
            this.Controls.Add(this.lbOperater);
            this.Controls.Add(this.lbLozinka);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(338, 154);
            this.MinimumSize = new System.Drawing.Size(338, 154);
            this.Name = "Prijava";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prijava";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtLozinka;
        private System.Windows.Forms.TextBox txtOperater;
        private System.Windows.Forms.Label lbOperater;
        private System.Windows.Forms.Label lbLozinka;
        private System.Windows.Forms.Button btnOtkaziPrijavu;
        private System.Windows.Forms.Button btnPrijava;
    }
}

namespace PrileLix.FatturazioneElettronicaHelper
{
    partial class MainForm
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
            this.lbErrore = new System.Windows.Forms.Label();
            this.lbRagioneSocialeCognome = new System.Windows.Forms.Label();
            this.txtRagioneSocialeCognome = new System.Windows.Forms.TextBox();
            this.lbNomeBattesimo = new System.Windows.Forms.Label();
            this.txtNomeBattesimo = new System.Windows.Forms.TextBox();
            this.lbPartitaIVA = new System.Windows.Forms.Label();
            this.txtPartitaIVA = new System.Windows.Forms.TextBox();
            this.lbCodiceFiscale = new System.Windows.Forms.Label();
            this.txtCodiceFiscale = new System.Windows.Forms.TextBox();
            this.lbCodiceDestinatarioSDI = new System.Windows.Forms.Label();
            this.txtCodiceDestinatarioSDI = new System.Windows.Forms.TextBox();
            this.lbPEC = new System.Windows.Forms.Label();
            this.txtPEC = new System.Windows.Forms.TextBox();
            this.lbIndirizzo = new System.Windows.Forms.Label();
            this.txtIndirizzo = new System.Windows.Forms.TextBox();
            this.lbCap = new System.Windows.Forms.Label();
            this.txtCap = new System.Windows.Forms.TextBox();
            this.lbComune = new System.Windows.Forms.Label();
            this.txtComune = new System.Windows.Forms.TextBox();
            this.lbProvincia = new System.Windows.Forms.Label();
            this.txtProvincia = new System.Windows.Forms.TextBox();
            this.lbIdPaese = new System.Windows.Forms.Label();
            this.txtIdPaese = new System.Windows.Forms.TextBox();
            this.chkPrivato = new System.Windows.Forms.CheckBox();
            this.btnSalva = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbErrore
            // 
            this.lbErrore.ForeColor = System.Drawing.Color.Red;
            this.lbErrore.Location = new System.Drawing.Point(12, 9);
            this.lbErrore.Name = "lbErrore";
            this.lbErrore.Size = new System.Drawing.Size(776, 40);
            this.lbErrore.TabIndex = 0;
            // 
            // lbRagioneSocialeCognome
            // 
            this.lbRagioneSocialeCognome.AutoSize = true;
            this.lbRagioneSocialeCognome.Location = new System.Drawing.Point(12, 55);
            this.lbRagioneSocialeCognome.Name = "lbRagioneSocialeCognome";
            this.lbRagioneSocialeCognome.TabIndex = 1;
            this.lbRagioneSocialeCognome.Text = "Ragione sociale / Cognome";
            // 
            // txtRagioneSocialeCognome
            // 
            this.txtRagioneSocialeCognome.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRagioneSocialeCognome.Location = new System.Drawing.Point(15, 71);
            this.txtRagioneSocialeCognome.Name = "txtRagioneSocialeCognome";
            this.txtRagioneSocialeCognome.Size = new System.Drawing.Size(370, 29);
            this.txtRagioneSocialeCognome.TabIndex = 2;
            // 
            // lbNomeBattesimo
            // 
            this.lbNomeBattesimo.AutoSize = true;
            this.lbNomeBattesimo.Location = new System.Drawing.Point(400, 55);
            this.lbNomeBattesimo.Name = "lbNomeBattesimo";
            this.lbNomeBattesimo.TabIndex = 3;
            this.lbNomeBattesimo.Text = "Nome";
            // 
            // txtNomeBattesimo
            // 
            this.txtNomeBattesimo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeBattesimo.Location = new System.Drawing.Point(403, 71);
            this.txtNomeBattesimo.Name = "txtNomeBattesimo";
            this.txtNomeBattesimo.Size = new System.Drawing.Size(370, 29);
            this.txtNomeBattesimo.TabIndex = 4;
            // 
            // lbPartitaIVA
            // 
            this.lbPartitaIVA.AutoSize = true;
            this.lbPartitaIVA.Location = new System.Drawing.Point(12, 107);
            this.lbPartitaIVA.Name = "lbPartitaIVA";
            this.lbPartitaIVA.TabIndex = 5;
            this.lbPartitaIVA.Text = "Partita IVA";
            // 
            // txtPartitaIVA
            // 
            this.txtPartitaIVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPartitaIVA.Location = new System.Drawing.Point(15, 123);
            this.txtPartitaIVA.Name = "txtPartitaIVA";
            this.txtPartitaIVA.Size = new System.Drawing.Size(370, 29);
            this.txtPartitaIVA.TabIndex = 6;
            // 
            // lbCodiceFiscale
            // 
            this.lbCodiceFiscale.AutoSize = true;
            this.lbCodiceFiscale.Location = new System.Drawing.Point(400, 107);
            this.lbCodiceFiscale.Name = "lbCodiceFiscale";
            this.lbCodiceFiscale.TabIndex = 7;
            this.lbCodiceFiscale.Text = "Codice fiscale";
            // 
            // txtCodiceFiscale
            // 
            this.txtCodiceFiscale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodiceFiscale.Location = new System.Drawing.Point(403, 123);
            this.txtCodiceFiscale.Name = "txtCodiceFiscale";
            this.txtCodiceFiscale.Size = new System.Drawing.Size(370, 29);
            this.txtCodiceFiscale.TabIndex = 8;
            // 
            // lbCodiceDestinatarioSDI
            // 
            this.lbCodiceDestinatarioSDI.AutoSize = true;
            this.lbCodiceDestinatarioSDI.Location = new System.Drawing.Point(12, 159);
            this.lbCodiceDestinatarioSDI.Name = "lbCodiceDestinatarioSDI";
            this.lbCodiceDestinatarioSDI.TabIndex = 9;
            this.lbCodiceDestinatarioSDI.Text = "Codice destinatario SDI";
            // 
            // txtCodiceDestinatarioSDI
            // 
            this.txtCodiceDestinatarioSDI.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodiceDestinatarioSDI.Location = new System.Drawing.Point(15, 175);
            this.txtCodiceDestinatarioSDI.Name = "txtCodiceDestinatarioSDI";
            this.txtCodiceDestinatarioSDI.Size = new System.Drawing.Size(370, 29);
            this.txtCodiceDestinatarioSDI.TabIndex = 10;
            // 
            // lbPEC
            // 
            this.lbPEC.AutoSize = true;
            this.lbPEC.Location = new System.Drawing.Point(400, 159);
            this.lbPEC.Name = "lbPEC";
            this.lbPEC.TabIndex = 11;
            this.lbPEC.Text = "PEC";
            // 
            // txtPEC
            // 
            this.txtPEC.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPEC.Location = new System.Drawing.Point(403, 175);
            this.txtPEC.Name = "txtPEC";
            this.txtPEC.Size = new System.Drawing.Size(370, 29);
            this.txtPEC.TabIndex = 12;
            // 
            // lbIndirizzo
            // 
            this.lbIndirizzo.AutoSize = true;
            this.lbIndirizzo.Location = new System.Drawing.Point(12, 211);
            this.lbIndirizzo.Name = "lbIndirizzo";
            this.lbIndirizzo.TabIndex = 13;
            this.lbIndirizzo.Text = "Indirizzo";
            // 
            // txtIndirizzo
            // 
            this.txtIndirizzo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIndirizzo.Location = new System.Drawing.Point(15, 227);
            this.txtIndirizzo.Name = "txtIndirizzo";
            this.txtIndirizzo.Size = new System.Drawing.Size(370, 29);
            this.txtIndirizzo.TabIndex = 14;
            // 
            // lbCap
            // 
            this.lbCap.AutoSize = true;
            this.lbCap.Location = new System.Drawing.Point(400, 211);
            this.lbCap.Name = "lbCap";
            this.lbCap.TabIndex = 15;
            this.lbCap.Text = "CAP";
            // 
            // txtCap
            // 
            this.txtCap.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCap.Location = new System.Drawing.Point(403, 227);
            this.txtCap.Name = "txtCap";
            this.txtCap.Size = new System.Drawing.Size(370, 29);
            this.txtCap.TabIndex = 16;
            // 
            // lbComune
            // 
            this.lbComune.AutoSize = true;
            this.lbComune.Location = new System.Drawing.Point(12, 263);
            this.lbComune.Name = "lbComune";
            this.lbComune.TabIndex = 17;
            this.lbComune.Text = "Comune";
            // 
            // txtComune
            // 
            this.txtComune.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtComune.Location = new System.Drawing.Point(15, 279);
            this.txtComune.Name = "txtComune";
            this.txtComune.Size = new System.Drawing.Size(370, 29);
            this.txtComune.TabIndex = 18;
            // 
            // lbProvincia
            // 
            this.lbProvincia.AutoSize = true;
            this.lbProvincia.Location = new System.Drawing.Point(400, 263);
            this.lbProvincia.Name = "lbProvincia";
            this.lbProvincia.TabIndex = 19;
            this.lbProvincia.Text = "Provincia";
            // 
            // txtProvincia
            // 
            this.txtProvincia.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProvincia.Location = new System.Drawing.Point(403, 279);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(370, 29);
            this.txtProvincia.TabIndex = 20;
            // 
            // lbIdPaese
            // 
            this.lbIdPaese.AutoSize = true;
            this.lbIdPaese.Location = new System.Drawing.Point(12, 315);
            this.lbIdPaese.Name = "lbIdPaese";
            this.lbIdPaese.TabIndex = 21;
            this.lbIdPaese.Text = "Paese";
            // 
            // txtIdPaese
            // 
            this.txtIdPaese.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIdPaese.Location = new System.Drawing.Point(15, 331);
            this.txtIdPaese.Name = "txtIdPaese";
            this.txtIdPaese.Size = new System.Drawing.Size(370, 29);
            this.txtIdPaese.TabIndex = 22;
            // 
            // chkPrivato
            // 
            this.chkPrivato.AutoSize = true;
            this.chkPrivato.Location = new System.Drawing.Point(403, 337);
            this.chkPrivato.Name = "chkPrivato";
            this.chkPrivato.TabIndex = 23;
            this.chkPrivato.Text = "Privato";
            this.chkPrivato.UseVisualStyleBackColor = true;
            // 
            // btnSalva
            // 
            this.btnSalva.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalva.Location = new System.Drawing.Point(15, 381);
            this.btnSalva.Name = "btnSalva";
            this.btnSalva.Size = new System.Drawing.Size(137, 54);
            this.btnSalva.TabIndex = 24;
            this.btnSalva.Text = "Salva";
            this.btnSalva.UseVisualStyleBackColor = true;
            this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnnulla.Location = new System.Drawing.Point(651, 381);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(137, 54);
            this.btnAnnulla.TabIndex = 25;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 447);
            this.Controls.Add(this.lbErrore);
            this.Controls.Add(this.lbRagioneSocialeCognome);
            this.Controls.Add(this.txtRagioneSocialeCognome);
            this.Controls.Add(this.lbNomeBattesimo);
            this.Controls.Add(this.txtNomeBattesimo);
            this.Controls.Add(this.lbPartitaIVA);
            this.Controls.Add(this.txtPartitaIVA);
            this.Controls.Add(this.lbCodiceFiscale);
            this.Controls.Add(this.txtCodiceFiscale);
            this.Controls.Add(this.lbCodiceDestinatarioSDI);
            this.Controls.Add(this.txtCodiceDestinatarioSDI);
            this.Controls.Add(this.lbPEC);
            this.Controls.Add(this.txtPEC);
            this.Controls.Add(this.lbIndirizzo);
            this.Controls.Add(this.txtIndirizzo);
            this.Controls.Add(this.lbCap);
            this.Controls.Add(this.txtCap);
            this.Controls.Add(this.lbComune);
            this.Controls.Add(this.txtComune);
            this.Controls.Add(this.lbProvincia);
            this.Controls.Add(this.txtProvincia);
            this.Controls.Add(this.lbIdPaese);
            this.Controls.Add(this.txtIdPaese);
            this.Controls.Add(this.chkPrivato);
            this.Controls.Add(this.btnSalva);
            this.Controls.Add(this.btnAnnulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Destinatario fattura rifiutato";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lbErrore;
        private System.Windows.Forms.Label lbRagioneSocialeCognome;
        private System.Windows.Forms.TextBox txtRagioneSocialeCognome;
        private System.Windows.Forms.Label lbNomeBattesimo;
        private System.Windows.Forms.TextBox txtNomeBattesimo;
        private System.Windows.Forms.Label lbPartitaIVA;
        private System.Windows.Forms.TextBox txtPartitaIVA;
        private System.Windows.Forms.Label lbCodiceFiscale;
        private System.Windows.Forms.TextBox txtCodiceFiscale;
        private System.Windows.Forms.Label lbCodiceDestinatarioSDI;
        private System.Windows.Forms.TextBox txtCodiceDestinatarioSDI;
        private System.Windows.Forms.Label lbPEC;
        private System.Windows.Forms.TextBox txtPEC;
        private System.Windows.Forms.Label lbIndirizzo;
        private System.Windows.Forms.TextBox txtIndirizzo;
        private System.Windows.Forms.Label lbCap;
        private System.Windows.Forms.TextBox txtCap;
        private System.Windows.Forms.Label lbComune;
        private System.Windows.Forms.TextBox txtComune;
        private System.Windows.Forms.Label lbProvincia;
        private System.Windows.Forms.TextBox txtProvincia;
        private System.Windows.Forms.Label lbIdPaese;
        private System.Windows.Forms.TextBox txtIdPaese;
        private System.Windows.Forms.CheckBox chkPrivato;
        private System.Windows.Forms.Button btnSalva;
        private System.Windows.Forms.Button btnAnnulla;
    }
}

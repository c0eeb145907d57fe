/*
 * Shows a refused invoice recipient together with the refusal reason and lets the user correct it.
 * The constructor loads the recipient's fields into the text boxes. Salva copies them back into
 * the same Anagrafica and checks them by building a DestinatarioFattura. It writes through the
 * manager only when that check succeeds. Annulla closes without writing anything.
 */
using System;
using System.Windows.Forms;
using PrileLix.FatturazioneElettronica.Common;
using PrileLix.FatturazioneElettronica.Common.Fattura;
using PrileLix.FatturazioneElettronicaHelper.Interfaces;

namespace PrileLix.FatturazioneElettronicaHelper
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// This is the caller's own instance. Salva overwrites its properties before validating, so
        /// the caller sees the edits even when the check fails and nothing is written.
        /// </summary>
        private Anagrafica ana;
        /// <summary>
        /// Used only on a successful Salva, to persist the corrected recipient.
        /// </summary>
        private IApplicationManager app;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ana">Destinatario rifiutato</param>
        /// <param name="app">Manager della modalita, che scrive la correzione</param>
        /// <param name="exVerify">Motivo del rifiuto</param>
        internal MainForm(Anagrafica ana, IApplicationManager app, Exception exVerify)
        {
            InitializeComponent();
            this.ana = ana;
            this.app = app;
            // Appends the client identifier to the designer title, so the window shows which
            // client is being edited.
            Text += " - cliente " + ana.Identificativo;
            lbErrore.Text = exVerify.Message;
            txtRagioneSocialeCognome.Text = ana.RagioneSocialeCognome;
            txtNomeBattesimo.Text = ana.NomeBattesimo;
            txtPartitaIVA.Text = ana.PartitaIVA;
            txtCodiceFiscale.Text = ana.CodiceFiscale;
            txtCodiceDestinatarioSDI.Text = ana.CodiceDestinatarioSDI;
            txtPEC.Text = ana.PEC;
            chkPrivato.Checked = ana.Privato;
            txtIndirizzo.Text = ana.Indirizzo;
            txtCap.Text = ana.Cap;
            txtComune.Text = ana.Comune;
            txtProvincia.Text = ana.Provincia;
            txtIdPaese.Text = ana.IdPaese;
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            ana.RagioneSocialeCognome = txtRagioneSocialeCognome.Text;
            ana.NomeBattesimo = txtNomeBattesimo.Text;
            ana.PartitaIVA = txtPartitaIVA.Text;
            ana.CodiceFiscale = txtCodiceFiscale.Text;
            ana.CodiceDestinatarioSDI = txtCodiceDestinatarioSDI.Text;
            ana.PEC = txtPEC.Text;
            ana.Privato = chkPrivato.Checked;
            ana.Indirizzo = txtIndirizzo.Text;
            ana.Cap = txtCap.Text;
            ana.Comune = txtComune.Text;
            ana.Provincia = txtProvincia.Text;
            ana.IdPaese = txtIdPaese.Text;
            // Validated as the verification loop does: nothing is written while the recipient
            // would still be refused, and the new reason is shown instead.
            try
            {
                // The constructed object is discarded: only whether its constructor throws
                // matters. TrimEnd drops trailing spaces before the check, but the untrimmed
                // values are what gets saved.
                new DestinatarioFattura(ana.RagioneSocialeCognome.TrimEnd(), ana.NomeBattesimo.TrimEnd(),
                    ana.PartitaIVA.TrimEnd(), ana.CodiceFiscale.TrimEnd(), ana.CodiceDestinatarioSDI.TrimEnd(),
                    ana.PEC.TrimEnd(), ana.Privato, ana.Indirizzo.TrimEnd(), ana.Cap.TrimEnd(),
                    ana.Comune.TrimEnd(), ana.Provincia.TrimEnd(), ana.IdPaese.TrimEnd());
            }
            catch (Exception ex)
            {
                lbErrore.Text = ex.Message;
                return;
            }
            // Reached only when the check passed. Setting DialogResult to OK then closes the modal
            // form and tells the caller the correction was stored.
            app.AggiornaDestinatario(ana);
            DialogResult = DialogResult.OK;
        }

        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            // The invoice is not marked as verified, so it comes back on the next pass.
            Close();
        }
    }
}

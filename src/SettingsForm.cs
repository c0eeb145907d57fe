/*
 * Provides a dialog that edits the settings kept in the local database: operating mode, connection
 * string and start date. The last verified invoice id is shown but can't be edited. The
 * constructor fills the mode list from ModalitaEnum and loads the stored values. Salva writes the
 * settings back and returns OK, while Annulla closes without saving. The "..." button picks an
 * .mdb file for Access-based modes or opens a connection string builder for the others.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PrileLix.FatturazioneElettronicaHelper
{
    public partial class SettingsForm : Form
    {
        private LocalDatabase.DB db;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="dB">Database locale delle impostazioni</param>
        internal SettingsForm(LocalDatabase.DB dB)
        {
            InitializeComponent();
            // The items are the enum values themselves, so SelectedItem can be cast back to
            // ModalitaEnum and to int.
            foreach (ModalitaEnum modalita in Enum.GetValues(typeof(ModalitaEnum)))
            {
                cbModalita.Items.Add(modalita);
            }
            db = dB;
            cbModalita.SelectedItem = (ModalitaEnum)db.GetSetting(LocalDatabase.DB.Settings.ModalitaFunzionamento, 0);
            txtConnectionString.Text = db.GetSetting(LocalDatabase.DB.Settings.ConnectionString, string.Empty);
            // This id is only displayed. Salva does not write it back.
            txtLastID.Text = db.GetSetting(LocalDatabase.DB.Settings.LastIdVerified, 0).ToString();
            dtStart.Value = db.GetSetting(LocalDatabase.DB.Settings.DateStart, DateTime.Now);
        }

        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            db.SetSetting(LocalDatabase.DB.Settings.ModalitaFunzionamento, (int)cbModalita.SelectedItem);
            db.SetSetting(LocalDatabase.DB.Settings.ConnectionString, txtConnectionString.Text);
            // The date is saved as text with the invariant culture, so the format doesn't follow
            // the machine's regional settings.
            db.SetSetting(LocalDatabase.DB.Settings.DateStart, dtStart.Value.ToString("yyyy-MM-dd HH:mm:ss.sss", CultureInfo.InvariantCulture));
            // On a form shown with ShowDialog, setting DialogResult closes it and hands OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // When nothing is selected, the cast gives null and the user is asked to pick a mode.
            ModalitaEnum? modalita = (ModalitaEnum?)cbModalita.SelectedItem;
            if (modalita.HasValue)
            {
                // For these two modes, the connection string box simply holds the chosen file
                // path.
                if (modalita == ModalitaEnum.ContoTouch || modalita == ModalitaEnum.RistoTouch)
                {
                    using (OpenFileDialog dialog = new OpenFileDialog())
                    {
                        dialog.InitialDirectory = "c:\\";
                        dialog.Filter = "Access database(*.mdb)|*.mdb|All files (*.*)|*.*";
                        // FilterIndex counts from 1, so 2 preselects "All files".
                        dialog.FilterIndex = 2;
                        dialog.RestoreDirectory = true;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            txtConnectionString.Text = dialog.FileName;
                        }
                    }
                }
                else
                {
                    using (Forms.ConnectionStringBuilderForm builder = new Forms.ConnectionStringBuilderForm(txtConnectionString.Text))
                    {
                        builder.ShowDialog();
                        // Only OK copies the built string. Cancelling leaves the current text
                        // unchanged.
                        if (builder.DialogResult == DialogResult.OK)
                            txtConnectionString.Text = builder.ConnectionString;
                    }
                }
            }
            else
            {
                MessageBox.Show("Seleziona una modalita");
            }
        }
    }
}

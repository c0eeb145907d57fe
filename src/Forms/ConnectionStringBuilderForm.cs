using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PrileLix.FatturazioneElettronicaHelper.Forms
{
    public partial class ConnectionStringBuilderForm : Form
    {
        private SqlConnectionStringBuilder builder;

        /// <summary>
        /// Stringa di connessione SQL Server composta; valida dopo Salva.
        /// </summary>
        public string ConnectionString
        {
            get { return builder.ConnectionString; }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="connectionString">Stringa di connessione da modificare</param>
        public ConnectionStringBuilderForm(string connectionString)
        {
            InitializeComponent();
            // A text that is not a connection string, such as the .mdb path of an Access mode,
            // opens the form empty.
            try
            {
                builder = new SqlConnectionStringBuilder(connectionString);
            }
            catch (ArgumentException)
            {
                builder = new SqlConnectionStringBuilder();
            }
            txtServer.Text = builder.DataSource;
            txtDatabase.Text = builder.InitialCatalog;
            chkIntegratedSecurity.Checked = builder.IntegratedSecurity;
            txtUtente.Text = builder.UserID;
            txtPassword.Text = builder.Password;
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            builder.DataSource = txtServer.Text;
            builder.InitialCatalog = txtDatabase.Text;
            builder.IntegratedSecurity = chkIntegratedSecurity.Checked;
            builder.UserID = txtUtente.Text;
            builder.Password = txtPassword.Text;
            DialogResult = DialogResult.OK;
        }

        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

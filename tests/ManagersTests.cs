/*
 * Runs the Octopus and OctopusDotNet managers over SqlClient against an SQLite file that
 * SqlServerStandIn serves as SQL Server. Serve builds the tables from the mode's script, appends
 * the test's rows and starts the server. xUnit makes a new instance for every test, so each test
 * gets its own file, server and connection, which Dispose releases.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using PrileLix.DbUtils;
using PrileLix.FatturazioneElettronica.Common;
using PrileLix.FatturazioneElettronicaHelper;
using PrileLix.FatturazioneElettronicaHelper.Interfaces;
using PrileLix.FatturazioneElettronicaHelper.Managers;
using PrileLix.Stubs.SqlServer;
using Xunit;

namespace FatturazioneElettronicaHelper.Tests
{
    /// <summary>
    /// The SQL Server managers on a point-of-sale database served by the SQL Server stand-in.
    /// </summary>
    public class ManagersTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, which SQLite opens as a new database.
        /// </summary>
        private readonly string file = Path.GetTempFileName();
        /// <summary>
        /// Only Serve sets these fields, and Dispose uses them without a null check, so every test
        /// must call Serve.
        /// </summary>
        private SqlServerStandIn server;
        private SQLiteConnection db;

        /// <summary>
        /// Makes the tables of the mode, their rows, and serves them; returns the connection string.
        /// </summary>
        private string Serve(string mode, string rows)
        {
            db = SQLiteUtils.GetConnection(file);
            // The schema and the rows run as one batch with the rows last, so the inserts follow
            // the column order of the mode's script.
            SQLiteUtils.ExecuteNonQuery(File.ReadAllText(Path.Combine(HelperContext.AssemblyDirectory, "SqlServer", mode + ".sql")) + rows, db);
            server = new SqlServerStandIn(file, 0);
            return "Data Source=127.0.0.1," + server.Port + ";User ID=sa;Password=x";
        }

        public void Dispose()
        {
            server.Dispose();
            db.Close();
            File.Delete(file);
        }

        private static IApplicationManager Manager(string mode, string connectionString)
        {
            // The start is 14:30, yet receipts at 08:00 that day count in the theory below, so the
            // start is compared by day.
            DateTime start = new DateTime(2019, 1, 5, 14, 30, 0);
            if (mode == "Octopus")
                return new Octopus(connectionString, start);
            return new OctopusDotNet(connectionString, start);
        }

        [Theory]
        [InlineData("Octopus", "Terminali", "RicevuteFiscali")]
        [InlineData("OctopusDotNet", "TE_Terminali", "RI_RicevuteFiscali")]
        public void NextInvoiceIsOfTypeTwoOfThisTerminalFromTheStartDayAfterTheLastId(string mode, string terminals, string receipts)
        {
            // Terminal 2 gets the name each manager is expected to match: the machine name for
            // Octopus, and the Windows account with its backslash turned into a slash for
            // OctopusDotNet.
            string me = mode == "Octopus" ? Environment.MachineName : WindowsIdentity.GetCurrent().Name.Replace('\\', '/');
            // By the outcome, the second value is the terminal and the third the type. Receipt 10
            // is a day early, 11 belongs to the other terminal and 12 is of type 1, so from 0 the
            // next receipt is 13. Receipt 14, a month later, still counts, and after 14 there is
            // none.
            string rows = string.Format("INSERT INTO {0} VALUES (1, 'ALTRA'), (2, '{1}');", terminals, me)
                + "INSERT INTO " + receipts + " VALUES (10, 2, 2, 1, '2019-01-04 23:59:00'), (11, 1, 2, 1, '2019-01-05 08:00:00'),"
                + " (12, 2, 1, 1, '2019-01-05 08:00:00'), (13, 2, 2, 1, '2019-01-05 08:00:00'), (14, 2, 2, 1, '2019-02-01 08:00:00');";
            using (IApplicationManager app = Manager(mode, Serve(mode, rows)))
            {
                Assert.Equal(13, app.GetProssimaFattura(0));
                Assert.Equal(14, app.GetProssimaFattura(13));
                Assert.Null(app.GetProssimaFattura(14));
            }
        }

        [Fact]
        public void OctopusReadsTheRecipientWithDefaultsThenInsertsAndUpdatesItsHelperRow()
        {
            string cs = Serve("Octopus", "INSERT INTO RicevuteFiscali VALUES (20, 2, 1, 7, '2019-01-05');"
                + "INSERT INTO Anagrafica VALUES (7, 'Rossi', 'Mario', NULL, NULL, 'Via Roma 1', '00100', 'Roma', 'RM');");
            Anagrafica ana;
            using (Octopus app = new Octopus(cs, DateTime.Now))
            {
                ana = app.GetDestinatarioErrato("20");
                // NULL columns and the fields the table lacks come back as empty strings, and
                // IdPaese defaults to IT.
                Assert.Equal(new[] { "7", "Rossi", "Mario", "", "", "", "", "Via Roma 1", "00100", "Roma", "RM", "IT" }, Values(ana));
                Assert.True(ana.Privato);
                Assert.Equal("Cliente mancante su fattura 99", Assert.Throws<Exception>(() => app.GetDestinatarioErrato("99")).Message);

                ana.CodiceFiscale = "RSSMRA80A01H501U";
                ana.CodiceDestinatarioSDI = "0000000";
                // The first update inserts the helper row and the second updates it, as the single
                // row counted at the end shows.
                app.AggiornaDestinatario(ana);
                ana.RagioneSocialeCognome = "Rossi Srl";
                ana.PartitaIVA = "01234567890";
                ana.PEC = "rossi@pec.it";
                ana.Privato = false;
                app.AggiornaDestinatario(ana);
            }
            // A second manager runs the helper script again on the same database.
            using (Octopus app = new Octopus(cs, DateTime.Now))
            {
                Anagrafica read = app.GetDestinatarioErrato("20");
                Assert.Equal(Values(ana), Values(read));
                Assert.False(read.Privato);
            }
            Assert.Equal(1L, SQLiteUtils.ExecuteScalar("SELECT count(*) FROM AN_FatturazioneElettronicaHelper", db));
        }

        [Fact]
        public void OctopusDotNetReadsACompanyAndAPersonWithNullNamesAndMainFormSalvaWritesTheCorrection()
        {
            string cs = Serve("OctopusDotNet", "INSERT INTO RI_RicevuteFiscali VALUES (30, 2, 1, 8, '2019-01-05'), (31, 2, 1, 9, '2019-01-05');"
                + "INSERT INTO AN_Anagrafiche VALUES (8, 'Bianchi Srl', 'Bianchi', 'Luca', 'A', NULL, '0123', 'Via Po 2', '10100', 'Torino', 'TO'),"
                + " (9, NULL, 'Verdi', NULL, NULL, NULL, NULL, 'Via Po 3', '10100', 'Torino', 'TO');");
            using (OctopusDotNet app = new OctopusDotNet(cs, DateTime.Now))
            {
                Anagrafica ana = app.GetDestinatarioErrato("30");
                // With a company name present, the recipient takes that name, leaves NomeBattesimo
                // empty, and does not use the values 'Bianchi' and 'Luca'. For row 9, which has no
                // company name, 'Verdi' is used instead.
                Assert.Equal(new[] { "8", "Bianchi Srl", "", "0123", "", "", "", "Via Po 2", "10100", "Torino", "TO", "IT" }, Values(ana));
                Assert.Equal(new[] { "9", "Verdi", "", "", "", "", "", "Via Po 3", "10100", "Torino", "TO", "IT" }, Values(app.GetDestinatarioErrato("31")));
                // 0123 fails the eleven-digit Partita IVA check. Turning the customer into a
                // company with a valid Partita IVA and SDI code lets Salva write through app.
                using (MainForm form = new MainForm(ana, app, new Exception("Partita IVA non valida")))
                {
                    FormsTests.Field<CheckBox>(form, "chkPrivato").Checked = false;
                    FormsTests.Field<TextBox>(form, "txtPartitaIVA").Text = "01234567890";
                    FormsTests.Field<TextBox>(form, "txtCodiceDestinatarioSDI").Text = "ABC1234";
                    FormsTests.Click(form, "btnSalva");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Anagrafica read = app.GetDestinatarioErrato("30");
                Assert.Equal("01234567890", read.PartitaIVA);
                Assert.Equal("ABC1234", read.CodiceDestinatarioSDI);
                Assert.False(read.Privato);
            }
        }

        /// <summary>
        /// Every string field of Anagrafica in declaration order; Privato, the one bool, is
        /// asserted separately.
        /// </summary>
        private static string[] Values(Anagrafica a)
        {
            return new[] { a.Identificativo, a.RagioneSocialeCognome, a.NomeBattesimo, a.PartitaIVA, a.CodiceFiscale,
                a.CodiceDestinatarioSDI, a.PEC, a.Indirizzo, a.Cap, a.Comune, a.Provincia, a.IdPaese };
        }
    }
}

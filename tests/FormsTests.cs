/*
 * Drives the settings, connection-string and main forms the way an operator does. Each test finds
 * controls by their Name, sets their values, clicks a button through Click, and then checks the
 * DialogResult, the stored settings or the text the form shows. The settings test reopens the form
 * on the same store to read the values back. The main-form test passes a null manager, so it
 * passes only if validation stops the save.
 */
using System;
using System.Windows.Forms;
using PrileLix.FatturazioneElettronica.Common;
using PrileLix.FatturazioneElettronicaHelper;
using PrileLix.FatturazioneElettronicaHelper.Forms;
using PrileLix.FatturazioneElettronicaHelper.LocalDatabase;
using Xunit;

namespace FatturazioneElettronicaHelper.Tests
{
    public class FormsTests
    {
        /// <summary>
        /// Looks the name up among the form's direct child controls. A name that is absent gives
        /// null, and a control of another type makes the cast throw InvalidCastException.
        /// </summary>
        internal static T Field<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        /// <summary>
        /// Clicks a button of a shown form, as the operator does.
        /// </summary>
        internal static void Click(Form form, string button)
        {
            // PerformClick raises Click only when the button can be selected, which needs it to be
            // visible, so the form is shown first.
            form.Show();
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// A private Italian customer that meets DestinatarioFattura's checks: a 16-character
        /// codice fiscale, a seven-character SDI code, a five-digit CAP, a two-letter province, and
        /// an empty PEC, which is allowed. The main-form test spoils its CAP.
        /// </summary>
        internal static Anagrafica ValidCustomer()
        {
            return new Anagrafica
            {
                Identificativo = "7", RagioneSocialeCognome = "Rossi", NomeBattesimo = "Mario", PartitaIVA = "",
                CodiceFiscale = "RSSMRA80A01H501U", CodiceDestinatarioSDI = "0000000", PEC = "", Privato = true,
                Indirizzo = "Via Roma 1", Cap = "00100", Comune = "Roma", Provincia = "RM", IdPaese = "IT"
            };
        }

        [Fact]
        public void SettingsSalvaStoresTheChoicesAndTheNextOpeningReadsThemBack()
        {
            DB db = SettingsStoreTests.NewStore();
            using (SettingsForm form = new SettingsForm(db))
            {
                Field<ComboBox>(form, "cbModalita").SelectedItem = ModalitaEnum.OctopusDotNet;
                Field<TextBox>(form, "txtConnectionString").Text = "Data Source=127.0.0.1,1433";
                // The start value carries a time of day, so reading 15:30 back shows that the
                // setting keeps more than the date.
                Field<DateTimePicker>(form, "dtStart").Value = new DateTime(2019, 1, 5, 15, 30, 0);
                Click(form, "btnSalva");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The mode is stored as the enum's integer value, read here straight from the store
            // rather than through the form.
            Assert.Equal((int)ModalitaEnum.OctopusDotNet, db.GetSetting<int>(DB.Settings.ModalitaFunzionamento, -1));
            using (SettingsForm form = new SettingsForm(db))
            {
                Assert.Equal(ModalitaEnum.OctopusDotNet, Field<ComboBox>(form, "cbModalita").SelectedItem);
                Assert.Equal("Data Source=127.0.0.1,1433", Field<TextBox>(form, "txtConnectionString").Text);
                Assert.Equal(new DateTime(2019, 1, 5, 15, 30, 0), Field<DateTimePicker>(form, "dtStart").Value);
            }
            db.CloseConnection();
        }

        [Fact]
        public void ConnectionStringBuilderEditsTheStringAndOpensEmptyOnAFilePath()
        {
            // The fields are filled from the keys of the string. The saved string below keeps the
            // password but also carries Integrated Security=False, which the input lacked.
            using (ConnectionStringBuilderForm form = new ConnectionStringBuilderForm("Data Source=srv;Initial Catalog=pos;User ID=sa;Password=pw"))
            {
                Assert.Equal("srv", Field<TextBox>(form, "txtServer").Text);
                Assert.Equal("sa", Field<TextBox>(form, "txtUtente").Text);
                Field<TextBox>(form, "txtDatabase").Text = "cassa";
                Click(form, "btnSalva");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Data Source=srv;Initial Catalog=cassa;Integrated Security=False;User ID=sa;Password=pw", form.ConnectionString);
            }
            // A path to an .mdb file is not a connection string, so the server field and the
            // resulting string both stay empty.
            using (ConnectionStringBuilderForm form = new ConnectionStringBuilderForm("C:\\Dati\\conto.mdb"))
            {
                Assert.Equal("", Field<TextBox>(form, "txtServer").Text);
                Assert.Equal("", form.ConnectionString);
            }
        }

        [Fact]
        public void MainFormRefusesInvalidDataWithItsReasonAndWritesNothing()
        {
            Anagrafica ana = ValidCustomer();
            ana.Cap = "1";
            // No manager: a write would throw.
            using (MainForm form = new MainForm(ana, null, new Exception("CAP non valido")))
            {
                // The CAP is corrected, but the province is a name rather than two capital
                // letters. For an Italian customer that is the check DestinatarioFattura makes
                // right after the CAP, so Salva fails there.
                Field<TextBox>(form, "txtCap").Text = "00100";
                Field<TextBox>(form, "txtProvincia").Text = "Roma";
                Click(form, "btnSalva");
                // DialogResult None means the form stays open, and the label shows the new reason
                // instead of the CAP error the form was opened with.
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.StartsWith("Provincia non valida", Field<Label>(form, "lbErrore").Text);
            }
        }
    }
}

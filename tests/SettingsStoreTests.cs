/*
 * Tests a settings store kept in an SQLite file beside the assembly. One test writes typed
 * settings, reopens the store and reads them back. The other puts numbered upgrade scripts in the
 * Scripts folder and checks which ones a fresh store applies. Both tests start from a deleted file
 * through NewStore, and parallel runs are turned off so they never use that file at once.
 */
using System;
using System.IO;
using PrileLix.DbUtils;
using PrileLix.FatturazioneElettronicaHelper;
using PrileLix.FatturazioneElettronicaHelper.LocalDatabase;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FatturazioneElettronicaHelper.Tests
{
    public class SettingsStoreTests
    {
        /// <summary>
        /// A settings store on a new file beside the assembly, as the program opens it.
        /// </summary>
        internal static DB NewStore()
        {
            // Deleting first makes each store start empty; File.Delete does not throw when the
            // file is absent.
            File.Delete(Path.Combine(HelperContext.AssemblyDirectory, "FatturaElettronicaHelperSettings.db"));
            return new DB();
        }

        [Fact]
        public void TypedValuesRoundTripAndMissingOnesGiveTheDefault()
        {
            DB db = NewStore();
            DateTime start = new DateTime(2019, 1, 5, 15, 30, 15);
            Assert.Equal(-1, db.GetSetting<int>(DB.Settings.ModalitaFunzionamento, -1));
            Assert.Equal("?", db.GetSetting<string>(DB.Settings.IdentificativoCliente, "?"));
            Assert.Equal(start, db.GetSetting<DateTime>(DB.Settings.DateStart, start));

            db.SetSetting(DB.Settings.ModalitaFunzionamento, 1);
            // Writing the same key twice checks that the later value replaces the earlier one,
            // since 3 is expected on reading.
            db.SetSetting(DB.Settings.ModalitaFunzionamento, 3);
            // The apostrophe checks that a quote inside a value survives storage unchanged.
            db.SetSetting(DB.Settings.ConnectionString, "Server=x;Password=l'apostrofo");
            db.SetSetting(DB.Settings.LastIdVerified, true);
            // Written as a string with a fraction of a second, yet the later read expects start,
            // which has none.
            db.SetSetting(DB.Settings.DateStart, "2019-01-05 15:30:15.15");
            db.CloseConnection();

            // A new DB after closing proves the values come from the file and not from memory.
            db = new DB();
            Assert.Equal(3, db.GetSetting<int>(DB.Settings.ModalitaFunzionamento, -1));
            Assert.Equal("Server=x;Password=l'apostrofo", db.GetSetting<string>(DB.Settings.ConnectionString, string.Empty));
            Assert.True(db.GetSetting<bool>(DB.Settings.LastIdVerified, false));
            // The default is DateTime.Now, so a match with start can only come from the stored
            // value.
            Assert.Equal(start, db.GetSetting<DateTime>(DB.Settings.DateStart, DateTime.Now));
            db.CloseConnection();
        }

        [Fact]
        public void UpgradeRunsEachScriptInTurnAndStopsAtAGap()
        {
            string scripts = Path.Combine(HelperContext.AssemblyDirectory, "Scripts");
            // With no UpTo4 script, the expected version is 3, so T_UpTo3 must exist and T_UpTo5
            // must not.
            string[] added = { "UpTo2.sql", "UpTo3.sql", "UpTo5.sql" };
            foreach (string name in added)
                File.WriteAllText(Path.Combine(scripts, name), "CREATE TABLE T_" + name.Substring(0, 5) + " (Id INTEGER);");
            try
            {
                DB db = NewStore();
                db.CloseConnection();
                using (var cn = SQLiteUtils.GetConnection(Path.Combine(HelperContext.AssemblyDirectory, "FatturaElettronicaHelperSettings.db")))
                {
                    Assert.Equal(3L, SQLiteUtils.GetDBVersion(cn));
                    // A count of zero needs the settings table to exist, yet hold no rows.
                    Assert.Equal(0L, SQLiteUtils.ExecuteScalar("SELECT count(*) FROM SY_MainSettings", cn));
                    Assert.Equal(1L, SQLiteUtils.ExecuteScalar("SELECT count(*) FROM sqlite_master WHERE name='T_UpTo3'", cn));
                    Assert.Equal(0L, SQLiteUtils.ExecuteScalar("SELECT count(*) FROM sqlite_master WHERE name='T_UpTo5'", cn));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so later runs see the Scripts folder without
                // these files.
                foreach (string name in added)
                    File.Delete(Path.Combine(scripts, name));
            }
        }
    }
}

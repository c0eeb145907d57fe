/*
 * Reads and updates customer billing data in an Access database through OleDb. The constructor
 * connects and, if either helper table is missing, runs the statements of an SQL script one at a
 * time. GetProssimaFattura picks the next invoice id after a given one. GetDestinatarioErrato
 * loads that invoice's customer, joined with its helper row, into an Anagrafica.
 * AggiornaDestinatario writes an edited Anagrafica back to AnClienti and inserts or updates the
 * helper row. Every member uses the one shared connection cn, which CreaComando opens on demand
 * and Dispose closes and sets to null, so no method can be used after Dispose.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using PrileLix.FatturazioneElettronica.Common;
using System.Data;
using PrileLix.DbUtils;
using System.IO;

namespace PrileLix.FatturazioneElettronicaHelper.Managers
{
    class ContoTouch : Interfaces.IApplicationManager, IDisposable
    {
        /// <summary>
        /// Lower bound on the document date, applied only by GetProssimaFattura.
        /// </summary>
        private DateTime dataStart;

        /// <summary>
        /// Connessione
        /// </summary>
        public OleDbConnection cn { get; private set; }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="connectionString">Stringa di connessione</param>
        public ContoTouch(string connectionString, DateTime dtStart)
        {
            dataStart = dtStart;
            cn = AccessUtils.GetConnection(connectionString);
            try
            {
                // The script runs only when at least one of the two helper tables is missing. When
                // both exist, nothing is executed.
                if (!AccessUtils.TableExists(cn, "AN_FatturazioneElettronicaHelper") || !AccessUtils.TableExists(cn, "FE_StatiFattureElettroniche"))
                {
                    string file = System.IO.Path.Combine(HelperContext.AssemblyDirectory, "Managers\\ContoTouch\\Scripts\\HelperScript.sql");
                    // Splitting on ';' gives one statement per piece. A trailing ';' leaves a last
                    // piece that is empty or only whitespace.
                    string[] istruzioni = System.IO.File.ReadAllText(file, Encoding.Default).Split(';');
                    foreach (var istruzione in istruzioni)
                    {
                        // A failing statement is swallowed and the loop goes on, so the rest of
                        // the script still runs.
                        try
                        {
                            AccessUtils.ExecuteNonQuery(istruzione.Trim(), cn);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                // No instance is returned to dispose, so the open connection is closed here.
                Dispose();
                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }
        }

        /// <summary>
        /// PartitaIVA goes to CLPivaCf and CodiceFiscale to CLCfPiva, the same pairing
        /// GetDestinatarioErrato reads back, so a read-edit-write cycle keeps each value in its
        /// column.
        /// </summary>
        public void AggiornaDestinatario(Anagrafica destinatario)
        {
            string str = "UPDATE AnClienti SET CLLocali=?, CLProvin=?, ";
            str = str + "CL___Cap=?, CLIndiri=?,CLNomina=?,";
            str = str + "CLPivaCf=?,CLCfPiva=? ";
            str = str + "WHERE CL_IdCli=?";
            // OleDb binds '?' by position, so the values must follow the order of the columns in
            // the SQL. CLNomina gets "surname name": "Rossi" with an empty NomeBattesimo stays
            // "Rossi".
            using (OleDbCommand cmd = CreaComando(str, destinatario.Comune, destinatario.Provincia, destinatario.Cap,
                destinatario.Indirizzo, (destinatario.RagioneSocialeCognome + " " + destinatario.NomeBattesimo).TrimEnd(),
                destinatario.PartitaIVA, destinatario.CodiceFiscale, destinatario.Identificativo))
            {
                cmd.ExecuteNonQuery();
            }

            int conteggio;
            using (OleDbCommand cmd = CreaComando("SELECT Count(*) FROM AN_FatturazioneElettronicaHelper WHERE FKeyAnagrafica=?", destinatario.Identificativo))
            {
                conteggio = (int)cmd.ExecuteScalar();
            }

            // Zero helper rows for this customer means a new row is inserted. Otherwise the UPDATE
            // rewrites every row with that FKeyAnagrafica.
            if (conteggio == 0)
            {
                // With no column list, the five values fill the table's columns by position. This
                // order must match the column layout the helper script creates.
                string ins = "INSERT INTO AN_FatturazioneElettronicaHelper VALUES (?,?,?,?,? )";
                // Privato is stored as 1 or 0.
                using (OleDbCommand cmd = CreaComando(ins, destinatario.Identificativo, destinatario.CodiceDestinatarioSDI,
                    destinatario.PEC, destinatario.IdPaese, destinatario.Privato ? 1 : 0))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            else
            {
                string upd = "UPDATE AN_FatturazioneElettronicaHelper SET CodiceDestinatarioSDI=?, PEC=?, ";
                upd += "Paese=?, Privato=? ";
                upd = upd + "WHERE FKeyAnagrafica=?";

                using (OleDbCommand cmd = CreaComando(upd, destinatario.CodiceDestinatarioSDI, destinatario.PEC,
                    destinatario.IdPaese, destinatario.Privato ? 1 : 0, destinatario.Identificativo))
                {
                    cmd.ExecuteNonQuery();
                }
            }


        }

        /// <summary>
        /// Opens the shared connection only when it is Closed. Every parameter is named "?",
        /// because OleDb matches them by position and ignores the name. The caller owns the
        /// returned command and disposes it.
        /// </summary>
        private OleDbCommand CreaComando(string sql, params object[] valori)
        {
            if (cn.State == ConnectionState.Closed)
                cn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, cn);
            foreach (object valore in valori)
                cmd.Parameters.AddWithValue("?", valore);
            return cmd;
        }

        /// <summary>
        /// Libera le risorse
        /// </summary>
        public void Dispose()
        {
            // Setting cn to null makes a second Dispose call do nothing.
            if (cn != null)
                cn.Close();
            cn = null;
        }

        /// <summary>
        /// recupero di un numero fattura successivo
        /// </summary>
        public int? GetProssimaFattura(int lastIDFattura)
        {
            // Takes the smallest type-3 document id above lastIDFattura dated on or after
            // dataStart. For example, with ids 10, 12 and 15, a lastIDFattura of 12 gives 15. The
            // date is written as an Access #…# literal read month first, so 5 Jan 2019 becomes
            // #01-05-2019#, and the time of day is dropped. MIN over no rows yields NULL, so null
            // is returned.
            object result = AccessUtils.ExecuteScalar(string.Format("select min(DODOC_ID)  from PRDOCUMENTI where DODOCTIP=3 AND DODOCDAT>=#{0}# and  DODOC_ID >{1}", dataStart.ToString("MM-dd-yyyy"), lastIDFattura), cn);
            if (result != DBNull.Value)
                return (int)result;
            else
                return default(int?);
        }

        public Anagrafica GetDestinatarioErrato(string idFattura)
        {
            int? idAnag;
            using (OleDbCommand cmd = CreaComando("select DO_idCli  from PRDOCUMENTI   where  DODOC_ID =?", idFattura))
            {
                // With "as int?", a missing row, a NULL value or a value that is not an int all
                // leave idAnag without a value.
                idAnag = cmd.ExecuteScalar() as int?;
            }

            // An invoice with no customer, or a NULL one, stops the check with an exception instead
            // of returning null.
            if (!idAnag.HasValue)
                throw new Exception("Cliente mancante su fattura " + idFattura);
            // idAnag.Value is an int, so only its digits are formatted into the SQL text.
            String strSelect = @" Select 
    AnClienti.CL_IdCli,
    AnClienti.CLNomina,
    AnClienti.CLCfPiva,
    AnClienti.CLPivaCf,
    AnClienti.CLIndiri,
    AnClienti.CL___Cap ,
    AnClienti.CLLocali ,
    AnClienti.CLProvin,
    AN_FatturazioneElettronicaHelper.* from AnClienti "
    + string.Format(@"   LEFT JOIN AN_FatturazioneElettronicaHelper ON AN_FatturazioneElettronicaHelper.FKeyAnagrafica = AnClienti.CL_IdCli  WHERE CL_IdCli={0}", idAnag.Value)
            ;
            // The LEFT JOIN keeps the customer even without a helper row. The helper columns are
            // then DBNull and fall back to the defaults below: Privato true, Paese "IT", and empty
            // SDI code and PEC.
            DataTable dtAnag = AccessUtils.CreateTableAndFill(strSelect, cn);
            if (dtAnag.Rows.Count > 0)
            {
                DataRow r = dtAnag.Rows[0];
                // NomeBattesimo is left empty because CLNomina holds the whole name, which
                // AggiornaDestinatario writes as surname and name joined.
                return new Anagrafica()
                {
                    Identificativo = Convert.ToString(r["CL_IdCli"]),
                    RagioneSocialeCognome = r["CLNomina"] == DBNull.Value ? string.Empty : (string)r["CLNomina"],
                    NomeBattesimo = string.Empty,
                    PartitaIVA = r["CLPivaCf"] == DBNull.Value ? string.Empty : (string)r["CLPivaCf"],
                    CodiceFiscale = r["CLCfPiva"] == DBNull.Value ? string.Empty : (string)r["CLCfPiva"],
                    CodiceDestinatarioSDI = r["CodiceDestinatarioSDI"] == DBNull.Value ? string.Empty : (string)r["CodiceDestinatarioSDI"],
                    PEC = r["PEC"] == DBNull.Value ? string.Empty : (string)r["PEC"],
                    Privato = r["Privato"] == DBNull.Value ? true : (bool)r["Privato"],
                    Indirizzo = r["CLIndiri"] == DBNull.Value ? string.Empty : (string)r["CLIndiri"],
                    Cap = r["CL___Cap"] == DBNull.Value ? string.Empty : (string)r["CL___Cap"],
                    Comune = r["CLLocali"] == DBNull.Value ? string.Empty : (string)r["CLLocali"],
                    Provincia = r["CLProvin"] == DBNull.Value ? string.Empty : (string)r["CLProvin"],
                    IdPaese = r["Paese"] == DBNull.Value ? "IT" : (string)r["Paese"]
                };
            }
            else
                return null;

        }
    }
}

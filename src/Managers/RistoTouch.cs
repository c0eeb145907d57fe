/*
 * Gives the helper the same receipt and customer operations over an OleDb connection. The
 * constructor connects and, while AN_FatturazioneElettronicaHelper is missing, runs a setup script
 * statement by statement. Documents are read from SRic and customers from Convenzioni, and the
 * extra electronic-invoicing fields are kept in AN_FatturazioneElettronicaHelper, keyed by
 * COCodCli. Documents are selected only by type 'F' and start date, with no terminal filter.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using PrileLix.FatturazioneElettronicaHelper.Interfaces;
using PrileLix.FatturazioneElettronica.Common;
using System.IO;
using System.Data;

namespace PrileLix.FatturazioneElettronicaHelper.Managers
{
    class RistoTouch: IApplicationManager,IDisposable
    {
        /// <summary>
        /// Shared by every method and set to null by Dispose.
        /// </summary>
        public OleDbConnection cn { get; private set; }
        /// <summary>
        /// Lower bound on SRDatDoc in GetProssimaFattura.
        /// </summary>
        DateTime dataStart;
        public RistoTouch(string connectionString, DateTime dtStart)
        {
            dataStart = dtStart;
            cn=DbUtils.AccessUtils.GetConnection(connectionString);
            try
            {
                //verifico ha già effettuato per questo database il caricamento dello script di inizializzazione
                //verifico l'esistenza della tabella AN_FatturazioneElettronicaHelper
                if (!DbUtils.AccessUtils.TableExists(cn, "AN_FatturazioneElettronicaHelper"))
                {
                    // The script runs only while the helper table is missing, so a database that
                    // already has it skips the script entirely.
                    string cmdText = Path.Combine(HelperContext.AssemblyDirectory, @"Managers\RistoTouch\Scripts\HelperScript.sql");
                    // Split on ';' so each statement is sent on its own; a ';' inside a string
                    // literal in the script would split that statement as well.
                    string[] scripts=File.ReadAllText(cmdText, Encoding.Default).Split(';');
                    //eseguo gli script
                    foreach (string script in scripts)
                    {
                        // A failing statement is ignored and the remaining statements still run,
                        // so a partial setup raises no error here.
                        try
                        { DbUtils.AccessUtils.ExecuteNonQuery(script.Trim(), cn); }
                        catch { }
                    }
                }
            }
            catch
            {
                // No instance is returned to dispose, so the open connection is closed here.
                Dispose();
                // A bare throw rethrows the original exception once the connection is closed.
                throw;
            }
        }
        public void AggiornaDestinatario(Anagrafica destinatario)
        {
            string cmd = "UPDATE Convenzioni SET COCittà='" + destinatario.Comune.Replace("'", "''") + "', COProv='" + destinatario.Provincia.Replace("'", "''") + "', ";
            // Convenzioni has a single name field, so surname and first name are joined with a
            // space, e.g. "X" and "Y" become "X Y", and "X" alone stays "X". On reading, the whole
            // value goes back into RagioneSocialeCognome.
            cmd += "COCap='" + destinatario.Cap.Replace("'", "''") + "', COIndir='" + destinatario.Indirizzo.Replace("'", "''") + "',CONome='" + (destinatario.RagioneSocialeCognome.Replace("'", "''") + " " + destinatario.NomeBattesimo.Replace("'","''")).TrimEnd()+"',";
            // Tax codes are written as given; only single quotes are doubled for the string
            // literals.
            cmd+="COPARIVA='" + destinatario.PartitaIVA.Replace("'", "''") + "',COCODFIS='" + destinatario.CodiceFiscale.Replace("'", "''") + "' ";
            // int.Parse throws on an Identificativo that isn't a number, before any command runs,
            // because the key is matched as a number.
            cmd+="WHERE COCodCli=" + int.Parse(destinatario.Identificativo);
            DbUtils.AccessUtils.ExecuteNonQuery(cmd, cn);
            
            //controllo l'esistenza in AN_FatturazioneElettronicaHelper
            if ((int)DbUtils.AccessUtils.ExecuteScalar("SELECT Count(*) FROM AN_FatturazioneElettronicaHelper WHERE FKeyAnagrafica=" + int.Parse(destinatario.Identificativo), cn) == 0)
            {
                //non esiste lo inserisco
                string cmdIns = "INSERT INTO AN_FatturazioneElettronicaHelper VALUES (" + int.Parse(destinatario.Identificativo) + ",'" + destinatario.CodiceDestinatarioSDI.Replace("'", "''") + "','" + destinatario.PEC.Replace("'", "''") + "',";
                // The INSERT names no columns, so its values follow the table's column order: key,
                // SDI code, PEC, Paese, and Privato as 1 or 0.
                cmdIns+=string.Format("'{0}',{1} )",destinatario.IdPaese.Replace("'","''"),destinatario.Privato?1:0);
                DbUtils.AccessUtils.ExecuteNonQuery(cmdIns, cn);
            }
            else
            {
                //esiste lo aggiorno
                string cmdUp = "UPDATE AN_FatturazioneElettronicaHelper SET CodiceDestinatarioSDI='" + destinatario.CodiceDestinatarioSDI.Replace("'", "''") + "', PEC='" + destinatario.PEC.Replace("'", "''") + "', ";
                cmdUp+=string.Format("Paese='{0}', Privato={1} ",destinatario.IdPaese.Replace("'","''"),destinatario.Privato?1:0);
                cmdUp+="WHERE FKeyAnagrafica=" + int.Parse(destinatario.Identificativo);
                DbUtils.AccessUtils.ExecuteNonQuery(cmdUp, cn);
            }



        }

        /// <summary>
        /// Safe to call twice, because the null check skips a second Close; the constructor also
        /// calls it on failure.
        /// </summary>
        public void Dispose()
        {
            if (cn != null)
                cn.Close();
            cn = null;
        }

        public int? GetProssimaFattura(int lastIDFattura)
        {
            // The date literal sits inside #...# with the month first, so day 5 of month 3 is sent
            // as 03-05 followed by the year. The query returns the smallest 'F' document number
            // above lastIDFattura, and feeding results back in walks the documents in ascending
            // order.
            string sql=string.Format("select min(srnumser)  from  SRic where  SRTIPDOC='F' AND SRDatDoc>=#{0}# and  srnumser >{1}",dataStart.ToString("MM-dd-yyyy") ,lastIDFattura);
            object result = DbUtils.AccessUtils.ExecuteScalar(sql,cn);
            // MIN over no rows gives DBNull, which is returned as null rather than being unboxed.
            return result == DBNull.Value ? null : (int?)result;
        }

        /// <summary>
        /// Reads SRCodCli for the document, then loads that Convenzioni row joined to its helper
        /// row. Returns null when the customer code has no Convenzioni row.
        /// </summary>
        public Anagrafica GetDestinatarioErrato(string idFattura)
        {
            // Null when no document has this number, or when its customer is NULL.
            int? idCliente =DbUtils.AccessUtils.ExecuteScalar("select SRCodCli  from SRic   where  srnumser =" + int.Parse(idFattura), cn) as int?;
            if (idCliente == null)
                throw new Exception("Cliente mancante su fattura " + idFattura);
            string cmdText = " SELECT     Convenzioni.COCodCli,     Convenzioni.CONome,     Convenzioni.COCODFIS,     Convenzioni.COPARIVA,     Convenzioni.COIndir,     Convenzioni.COCap ,     Convenzioni.COCittà , "+
                "    Convenzioni.COProv,   AN_FatturazioneElettronicaHelper.* from Convenzioni     ";
            cmdText += string.Format(" LEFT JOIN AN_FatturazioneElettronicaHelper ON AN_FatturazioneElettronicaHelper.FKeyAnagrafica = Convenzioni.COCodCli  WHERE COCodCli={0}", idCliente.Value);
            DataTable dt = DbUtils.AccessUtils.CreateTableAndFill(cmdText, cn);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // NomeBattesimo is left empty because CONome holds the joined name. Missing helper
                // fields fall back to empty text, Privato true and Paese "IT", as in the SQL
                // Server manager.
                return new Anagrafica()
                {
                    Identificativo = Convert.ToString(dr["COCodCli"]),
                    RagioneSocialeCognome = (dr["CONome"] == DBNull.Value ? string.Empty : (string)dr["CONome"]),
                    NomeBattesimo = string.Empty,
                    PartitaIVA = (dr["COPARIVA"] == DBNull.Value ? string.Empty : (string)dr["COPARIVA"]),
                    CodiceFiscale = (dr["COCODFIS"] == DBNull.Value ? string.Empty : (string)dr["COCODFIS"]),
                    CodiceDestinatarioSDI = (dr["CodiceDestinatarioSDI"] == DBNull.Value ? string.Empty : (string)dr["CodiceDestinatarioSDI"]),
                    PEC = (dr["PEC"] == DBNull.Value ? string.Empty : (string)dr["PEC"]),
                    Privato = (dr["Privato"] == DBNull.Value ? true : (bool)dr["Privato"]),
                    Indirizzo = (dr["COIndir"] == DBNull.Value ? string.Empty : (string)dr["COIndir"]),
                    Cap = (dr["COCap"] == DBNull.Value ? string.Empty : (string)dr["COCap"]),
                    Comune = (dr["COCittà"] == DBNull.Value ? string.Empty : (string)dr["COCittà"]),
                    Provincia=(dr["COProv"]==DBNull.Value?string.Empty:(string)dr["COProv"]),
                    IdPaese = (dr["Paese"] == DBNull.Value ? "IT" : (string)dr["Paese"])
                };
            }
            else
                return null;

        }
    }
}

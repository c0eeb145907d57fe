/*
 * Reads and corrects receipt customers in a SQL Server database over one connection. The
 * constructor opens the connection, runs a setup script, and looks up the TE_Terminali row named
 * after the current Windows account. GetProssimaFattura steps through that terminal's receipts by
 * id from a start date. GetDestinatarioErrato loads one receipt's customer as an Anagrafica, and
 * AggiornaDestinatario writes an edited Anagrafica back to AN_Anagrafiche and
 * AN_FatturazioneElettronicaHelper. Dispose closes the connection and sets it to null.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PrileLix.FatturazioneElettronicaHelper.Interfaces;
using System.Data;
using PrileLix.FatturazioneElettronica.Common;
using System.Security.Principal;
using System.IO;

namespace PrileLix.FatturazioneElettronicaHelper.Managers
{
    class OctopusDotNet:IApplicationManager, IDisposable
    {
        
        /// <summary>
        /// Shared by every method and set to null by Dispose.
        /// </summary>
        public SqlConnection cn { get; private set; }

        /// <summary>
        /// Null when no terminal matches the current account; GetProssimaFattura then returns null
        /// without querying.
        /// </summary>
        int? idTerminale;
        /// <summary>
        /// Lower bound on DataOra in GetProssimaFattura.
        /// </summary>
        DateTime dataStart;
        public OctopusDotNet(string connectionString,DateTime dtStart)
        {
            cn = new SqlConnection(connectionString);
            cn.Open();
            try
            {
                dataStart = dtStart;
                string cmdText = Path.Combine(HelperContext.AssemblyDirectory, @"Managers\OctopusNET\Scripts\HelperScript.sql");
                DbUtils.SQLServerUtils.CommandExecuteNonQuery(File.ReadAllText(cmdText, Encoding.Default),cn);
                //recupero il terminale
                idTerminale = (int?)DbUtils.SQLServerUtils.CommandExecuteScalar("SELECT ID_Terminale FROM TE_Terminali WHERE NomeTerminale='" + WindowsIdentity.GetCurrent().Name.Replace('\\','/').Replace("'", "''") + "'",cn);
            }
            catch
            {
                // No instance is returned to dispose, so the open connection is closed here.
                Dispose();
                // A bare throw rethrows the original exception with its stack trace once the
                // connection is closed.
                throw;
            }
                        
        }
        /// <summary>
        /// The whole UPDATE string is built before it runs, so a null text property or an
        /// Identificativo that int.Parse rejects throws before anything is written. AN_Anagrafiche
        /// is updated first, then the helper row is inserted or updated.
        /// </summary>
        public void AggiornaDestinatario(Anagrafica destinatario)
        {
            string cmd = "UPDATE AN_Anagrafiche SET Comune='" + destinatario.Comune.Replace("'", "''") + "', Provincia='" + destinatario.Provincia.Replace("'", "''") + "', CAP='" + destinatario.Cap.Replace("'", "''") + "', Indirizzo='" + destinatario.Indirizzo.Replace("'", "''") + "',RagioneSocialeCognome='" + destinatario.RagioneSocialeCognome.Replace("'", "''") + "',NomeBattesimo='" + destinatario.NomeBattesimo.Replace("'", "''") + "',PartitaIva='" + destinatario.PartitaIVA.Replace("'", "''") + "',CodiceFiscale='" + destinatario.CodiceFiscale.Replace("'", "''") + "' WHERE ID_Anagrafica=" + int.Parse(destinatario.Identificativo);
            DbUtils.SQLServerUtils.CommandExecuteNonQuery(cmd, cn);

            //controllo l'esistenza in AN_FatturazioneElettronicaHelper
            if ((int)DbUtils.SQLServerUtils.CommandExecuteScalar("SELECT Count(*) FROM AN_FatturazioneElettronicaHelper WHERE FKeyAnagrafica=" + int.Parse(destinatario.Identificativo), cn) == 0)
            {
                //non esiste lo inserisco
                string cmdIns = "INSERT INTO AN_FatturazioneElettronicaHelper VALUES (" + int.Parse(destinatario.Identificativo) + ",'" + destinatario.CodiceDestinatarioSDI.Replace("'", "''") + "','" + destinatario.PEC.Replace("'", "''") + "','" + destinatario.IdPaese.Replace("'", "''") + "',"+string.Format("{0} )",destinatario.Privato?1:0);
                // The INSERT names no columns, so its values follow the table's column order: the
                // customer key, SDI code, PEC, Paese, and Privato as 1 or 0.
                DbUtils.SQLServerUtils.CommandExecuteNonQuery(cmdIns, cn);
            }
            else
            {
                //esiste lo aggiorno
                string cmdUp = "UPDATE AN_FatturazioneElettronicaHelper SET CodiceDestinatarioSDI='" + destinatario.CodiceDestinatarioSDI.Replace("'", "''") + "', PEC='" + destinatario.PEC.Replace("'", "''") + "', Paese='"+destinatario.IdPaese.Replace("'", "''")+"', "+string.Format("Privato={0} ",destinatario.Privato?1:0)+"WHERE FKeyAnagrafica=" + int.Parse(destinatario.Identificativo);
                DbUtils.SQLServerUtils.CommandExecuteNonQuery(cmdUp, cn);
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

        /// <summary>
        /// Returns the smallest qualifying receipt id above lastIDFattura, so feeding each result
        /// back in visits receipts in ascending id order. For example, with ids 5, 8 and 12
        /// qualifying and lastIDFattura 5, it returns 8. MIN over no rows yields NULL, which comes
        /// back as null.
        /// </summary>
        public int? GetProssimaFattura(int lastIDFattura)
        {
            if (idTerminale == null)
                return null;//non esiste il mio terminale in questo database
            // The date is written as yyyyMMdd, so the query text does not depend on the current
            // culture, and SQL Server reads it the same in every login language.
            object result=DbUtils.SQLServerUtils.CommandExecuteScalar(string.Format("select min(ID_Ricevuta)  from RI_RicevuteFiscali where fkeytipo=2 and FKeyTerminale={0} AND DataOra>='{1}'  AND  ID_Ricevuta >{2} ",idTerminale.Value,dataStart.ToString("yyyyMMdd"),lastIDFattura), cn);
            // DBNull is checked before the unboxing cast, which would throw on it.
            return  result==DBNull.Value?null:(int?)result;
        }

        /// <summary>
        /// Works in two steps: it reads the receipt's FKeyCliente, then loads that customer. The
        /// LEFT JOIN keeps a customer with no helper row, and those fields then fall back to empty
        /// text, Privato true and Paese "IT". Returns null when the customer id has no
        /// AN_Anagrafiche row.
        /// </summary>
        public Anagrafica GetDestinatarioErrato(string idFattura)
        {
            // Null when no receipt has this id, or when its customer is NULL.
            int? idCliente = DbUtils.SQLServerUtils.CommandExecuteScalar("select FKeyCliente  from RI_RicevuteFiscali   where  ID_Ricevuta =" + int.Parse(idFattura), cn) as int?;
            if (idCliente == null)
                throw new Exception("Cliente mancante su fattura "+idFattura);
            string cmdText = " Select     AN_Anagrafiche.ID_Anagrafica,     AN_Anagrafiche.DescAnagrafica,     AN_Anagrafiche.RagioneSocialeCognome,     AN_Anagrafiche.NomeBattesimo,     AN_Anagrafiche.Sesso,      AN_Anagrafiche.CodiceFiscale,     AN_Anagrafiche.PartitaIva,     AN_Anagrafiche.Indirizzo,     AN_Anagrafiche.CAP ,     AN_Anagrafiche.Comune ,     AN_Anagrafiche.Provincia,     AN_FatturazioneElettronicaHelper.* from AN_Anagrafiche "+
                string.Format("   LEFT JOIN AN_FatturazioneElettronicaHelper ON FKeyAnagrafica = ID_Anagrafica  WHERE ID_Anagrafica={0}", idCliente.Value);
            DataTable dt = DbUtils.SQLServerUtils.CreateDataTableAndFill(cmdText, cn);
            if(dt.Rows.Count >0)
            {
                DataRow dr = dt.Rows[0];
                // When Sesso is "A", DescAnagrafica takes the place of RagioneSocialeCognome and
                // NomeBattesimo is empty.
                return  new Anagrafica()
                {
                    Identificativo = Convert.ToString(dr["ID_Anagrafica"]),
                    RagioneSocialeCognome = (Convert.ToString(dr["Sesso"]) == "A" ? Convert.ToString(dr["DescAnagrafica"]) : Convert.ToString(dr["RagioneSocialeCognome"])),
                    NomeBattesimo = (Convert.ToString(dr["Sesso"]) == "A" ? string.Empty : Convert.ToString(dr["NomeBattesimo"])),
                    PartitaIVA = (dr["PartitaIva"] ==DBNull.Value ? string.Empty : (string)dr["PartitaIva"]),
                    CodiceFiscale = (dr["CodiceFiscale"] == DBNull.Value ? string.Empty : (string)dr["CodiceFiscale"]),
                    CodiceDestinatarioSDI = (dr["CodiceDestinatarioSDI"] == DBNull.Value ? string.Empty : (string)dr["CodiceDestinatarioSDI"]),
                    PEC = (dr["PEC"] == DBNull.Value ? string.Empty : (string)dr["PEC"]),
                    Privato = (dr["Privato"] == DBNull.Value ? true : (bool)dr["Privato"]),
                    Indirizzo = (dr["indirizzo"] == DBNull.Value ? string.Empty : (string)dr["indirizzo"]),
                    Cap = (dr["cap"] == DBNull.Value ? string.Empty : (string)dr["cap"]),
                    Comune = (dr["Comune"] == DBNull.Value ? string.Empty : (string)dr["Comune"]),
                    Provincia = (dr["Provincia"] == DBNull.Value ? string.Empty : (string)dr["Provincia"]),
                    IdPaese = (dr["Paese"] == DBNull.Value ? "IT" : (string)dr["Paese"])
                };
            }
            else
                return null;
        }
    }
}

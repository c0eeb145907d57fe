/*
 * Works like the ContoTouch manager but against a SQL Server database, reading fiscal receipts
 * instead of Access documents. The constructor opens the connection, runs the helper script as a
 * single batch on every construction, and looks up this machine's terminal id by its name.
 * GetProssimaFattura searches only that terminal's receipts and returns null when no terminal was
 * found. AggiornaDestinatario and GetDestinatarioErrato move customer data between the Anagrafica
 * table, the helper table and an Anagrafica object. Commands come from CreaComando, which uses
 * named @pN parameters on the connection opened once in the constructor. Dispose closes that
 * connection and clears cn.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PrileLix.FatturazioneElettronica.Common;
using System.Data;
using PrileLix.DbUtils;
using System.IO;

namespace PrileLix.FatturazioneElettronicaHelper.Managers
{
    class Octopus : Interfaces.IApplicationManager, IDisposable
    {

        /// <summary>
        /// Stays null when the terminal lookup in the constructor yields null. GetProssimaFattura
        /// then returns null whatever it is given.
        /// </summary>
        private int? idTerminale = null;
        private DateTime dataStart;

        /// <summary>
        /// Connessione
        /// </summary>
        public SqlConnection cn { get; private set; }


        /// <summary>
        /// Costruttore
        /// </summary>
        public Octopus(string connectionString, DateTime dtStart)
        {
            cn = new SqlConnection(connectionString);
            // The connection is opened before the try, so an exception from Open leaves the
            // constructor without reaching Dispose.
            cn.Open();
            try
            {
                dataStart = dtStart;
                //crea tabella helper e vista per stato fattura
                string script = Path.Combine(HelperContext.AssemblyDirectory, "Managers\\Octopus\\Scripts\\HelperScript.sql");
                // The whole script is sent in one call. Any error reaches the catch below and
                // stops construction.
                SQLServerUtils.CommandExecuteNonQuery(File.ReadAllText(script, Encoding.Default), cn, null);
                idTerminale = (int?)SQLServerUtils.CommandExecuteScalar("SELECT ID_Terminale FROM Terminali WHERE NomeTerminale='" + Environment.MachineName + "'", cn, null);
            }
            catch
            {
                // No instance is returned to dispose, so the open connection is closed here.
                Dispose();
                // Rethrows the original exception after the connection is closed.
                throw;
            }
        }

        /// <summary>
        /// The name is split over two columns: RagioneSocialeCognome goes to LongName and
        /// NomeBattesimo to ShortName. GetDestinatarioErrato reads them back the same way.
        /// </summary>
        public void AggiornaDestinatario(Anagrafica destinatario)
        {
            string str = "UPDATE Anagrafica SET Città=@p0, Provincia=@p1, CAP=@p2, Indirizzo=@p3,LongName=@p4,ShortName=@p5,PIVA=@p6,CodFisc=@p7 WHERE ID_Anagrafica=@p8";
            using (SqlCommand cmd = CreaComando(str, destinatario.Comune, destinatario.Provincia, destinatario.Cap,
                destinatario.Indirizzo, destinatario.RagioneSocialeCognome, destinatario.NomeBattesimo,
                destinatario.PartitaIVA, destinatario.CodiceFiscale, destinatario.Identificativo))
            {
                cmd.ExecuteNonQuery();
            }

            int conteggio;
            using (SqlCommand cmd = CreaComando("SELECT Count(*) FROM AN_FatturazioneElettronicaHelper WHERE FKeyAnagrafica=@p0", destinatario.Identificativo))
            {
                // COUNT(*) returns int in SQL Server, so the unboxing cast matches.
                conteggio = (int)cmd.ExecuteScalar();
            }

            if (conteggio == 0)
            {
                
                // With no column list, values fill the helper table's columns by position, in the
                // order the helper script defines.
                string ins = "INSERT INTO AN_FatturazioneElettronicaHelper VALUES (@p0,@p1,@p2,@p3,@p4 )";
                using (SqlCommand cmd = CreaComando(ins, destinatario.Identificativo, destinatario.CodiceDestinatarioSDI,
                    destinatario.PEC, destinatario.IdPaese, destinatario.Privato ? 1 : 0))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            else
            {
                string upd = "UPDATE AN_FatturazioneElettronicaHelper SET CodiceDestinatarioSDI=@p0, PEC=@p1, Paese=@p2, ";
                upd += "Privato=@p3 ";
                upd = upd + "WHERE FKeyAnagrafica=@p4";
                using (SqlCommand cmd = CreaComando(upd, destinatario.CodiceDestinatarioSDI, destinatario.PEC,
                    destinatario.IdPaese, destinatario.Privato ? 1 : 0, destinatario.Identificativo))
                {
                    cmd.ExecuteNonQuery();
                }
            }

        }

        private SqlCommand CreaComando(string sql, params object[] valori)
        {
            SqlCommand cmd = new SqlCommand(sql, cn);
            for (int i = 0; i < valori.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, valori[i]);
            return cmd;
        }

        /// <summary>
        /// recupero di un numero fattura successivo
        /// </summary>
        public int? GetProssimaFattura(int lastIDFattura)
        {
            // Without a terminal id the receipt filter can't be built, so no next invoice is
            // reported.
            if (!idTerminale.HasValue)
                return null;
            // The date is passed as 'yyyyMMdd' text, which SQL Server reads the same in every
            // login language, so a start of 5 Jan 2019 14:30 compares from '20190105' midnight.
            // Only this terminal's receipts are searched.
            object result = SQLServerUtils.CommandExecuteScalar(string.Format("select min(ID_Ricevuta)  from RicevuteFiscali   where fkeytipo=2 AND DataOra>='{0}' and ID_Ricevuta >{1} AND fkeyterminale={2}",
                dataStart.ToString("yyyyMMdd"),  lastIDFattura,idTerminale.Value), cn, null);
            // MIN over no matching receipts gives NULL, which comes back as DBNull and maps to
            // null.
            if (result != DBNull.Value)
                return (int)result;
            else
                return default(int?);
        }

        public Anagrafica GetDestinatarioErrato(string idFattura)
        {
            int? idAnag;
            using (SqlCommand cmd = CreaComando("select FKeyCliente  from RicevuteFiscali   where  ID_Ricevuta =@p0", idFattura))
            {
                // A missing receipt, a NULL customer key or a non-int value all leave idAnag
                // without a value, which raises the exception below.
                idAnag = cmd.ExecuteScalar() as int?;
            }

            if (!idAnag.HasValue)
                throw new Exception("Cliente mancante su fattura " + idFattura);
            String strSelect = @" Select 
  Anagrafica.LongName ,
  Anagrafica.ShortName  ,
  Anagrafica.CodFisc,
  Anagrafica.PIVA, 
  Anagrafica.Indirizzo,
  Anagrafica.CAP ,
  Anagrafica.Città ,
  Anagrafica.Provincia,
  AN_FatturazioneElettronicaHelper.* from Anagrafica "
  + string.Format(@" left join AN_FatturazioneElettronicaHelper on FKeyAnagrafica = ID_Anagrafica  WHERE ID_Anagrafica={0}", idAnag.Value );
            // As in the Access manager, the LEFT JOIN keeps customers without a helper row, and
            // their helper fields take the defaults below.
            DataTable dtAnag = SQLServerUtils.CreateDataTableAndFill(strSelect,  cn, null, null);
            if (dtAnag.Rows.Count > 0)
            {
                DataRow r = dtAnag.Rows[0];
                return new Anagrafica()
                {
                    Identificativo = idAnag.Value.ToString(),
                    RagioneSocialeCognome = r["LongName"] == DBNull.Value ? string.Empty : (string)r["LongName"],
                    NomeBattesimo = r["ShortName"] == DBNull.Value ? string.Empty : (string)r["ShortName"],
                    PartitaIVA = r["PIVA"] == DBNull.Value ? string.Empty : (string)r["PIVA"],
                    CodiceFiscale = r["CodFisc"] == DBNull.Value ? string.Empty : (string)r["CodFisc"],
                    CodiceDestinatarioSDI = r["CodiceDestinatarioSDI"] == DBNull.Value ? string.Empty : (string)r["CodiceDestinatarioSDI"],
                    PEC = r["PEC"] == DBNull.Value ? string.Empty : (string)r["PEC"],
                    Privato = r["Privato"] == DBNull.Value ? true : (bool)r["Privato"],
                    Indirizzo = r["indirizzo"] == DBNull.Value ? string.Empty : (string)r["indirizzo"],
                    Cap = r["cap"] == DBNull.Value ? string.Empty : (string)r["cap"],
                    Comune = r["Città"] == DBNull.Value ? string.Empty : (string)r["Città"],
                    Provincia = r["Provincia"] == DBNull.Value ? string.Empty : (string)r["Provincia"],
                    IdPaese = r["Paese"] == DBNull.Value ? "IT" : (string)r["Paese"]
                };
            }
            else
                return null;


        }

       

        /// <summary>
        /// Libera le risorse
        /// </summary>
        public void Dispose()
        {
            if (cn != null)
                cn.Close();
            // Setting cn to null makes a second Dispose call do nothing.
            cn = null;
        }
    }
}

// Stand-in for the maker's PrileLix.FatturazioneElettronica library (not available): the recipient
// of an electronic invoice, whose constructor refuses the values the exchange would refuse.
using System;
using System.Text.RegularExpressions;

namespace PrileLix.FatturazioneElettronica.Common.Fattura
{
    public class DestinatarioFattura
    {
        /// <summary>
        /// Throws an Exception naming the first value that is not valid.
        /// </summary>
        public DestinatarioFattura(string ragioneSocialeCognome, string nomeBattesimo, string partitaIVA,
            string codiceFiscale, string codiceDestinatarioSDI, string pec, bool privato, string indirizzo,
            string cap, string comune, string provincia, string idPaese)
        {
            Verifica(ragioneSocialeCognome != "", "Ragione sociale o cognome mancante");
            Verifica(Regex.IsMatch(idPaese, "^[A-Z]{2}$"), "Paese non valido: servono due lettere maiuscole");
            Verifica(indirizzo != "", "Indirizzo mancante");
            Verifica(comune != "", "Comune mancante");
            if (idPaese == "IT")
            {
                Verifica(Regex.IsMatch(cap, "^[0-9]{5}$"), "CAP non valido: servono 5 cifre");
                Verifica(Regex.IsMatch(provincia, "^[A-Z]{2}$"), "Provincia non valida: servono due lettere maiuscole");
                if (privato)
                    Verifica(Regex.IsMatch(codiceFiscale, "^([A-Za-z0-9]{16}|[0-9]{11})$"), "Codice fiscale non valido");
                else
                    Verifica(Regex.IsMatch(partitaIVA, "^[0-9]{11}$"), "Partita IVA non valida: servono 11 cifre");
                Verifica(Regex.IsMatch(codiceDestinatarioSDI, "^[A-Z0-9]{7}$"), "Codice destinatario SDI non valido: servono 7 caratteri");
            }
            else
                Verifica(codiceDestinatarioSDI == "XXXXXXX", "Codice destinatario SDI non valido: per l'estero e' XXXXXXX");
            Verifica(pec == "" || Regex.IsMatch(pec, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"), "PEC non valida");
        }

        private static void Verifica(bool valido, string messaggio)
        {
            if (!valido)
                throw new Exception(messaggio);
        }
    }
}

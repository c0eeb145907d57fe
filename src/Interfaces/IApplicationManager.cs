using System;
using PrileLix.FatturazioneElettronica.Common;

namespace PrileLix.FatturazioneElettronicaHelper.Interfaces
{
    /// <summary>
    /// Accesso al database del punto cassa di una modalita.
    /// </summary>
    interface IApplicationManager : IDisposable
    {
        /// <summary>
        /// Id della prima fattura dopo lastIDFattura, null se non ce ne sono.
        /// </summary>
        int? GetProssimaFattura(int lastIDFattura);

        /// <summary>
        /// Destinatario della fattura, null se il cliente non esiste.
        /// </summary>
        Anagrafica GetDestinatarioErrato(string idFattura);

        /// <summary>
        /// Scrive il destinatario corretto.
        /// </summary>
        void AggiornaDestinatario(Anagrafica destinatario);
    }
}

// Stand-in for the maker's PrileLix.FatturazioneElettronica library (not available): the customer
// record the managers read and write.
namespace PrileLix.FatturazioneElettronica.Common
{
    public class Anagrafica
    {
        public string Identificativo { get; set; }
        public string RagioneSocialeCognome { get; set; }
        public string NomeBattesimo { get; set; }
        public string PartitaIVA { get; set; }
        public string CodiceFiscale { get; set; }
        public string CodiceDestinatarioSDI { get; set; }
        public string PEC { get; set; }
        public bool Privato { get; set; }
        public string Indirizzo { get; set; }
        public string Cap { get; set; }
        public string Comune { get; set; }
        public string Provincia { get; set; }
        public string IdPaese { get; set; }
    }
}

namespace PrileLix.FatturazioneElettronicaHelper
{
    /// <summary>
    /// Modalita di funzionamento: il valore intero e' quello salvato nelle impostazioni, dove -1
    /// significa nessuna modalita.
    /// </summary>
    enum ModalitaEnum
    {
        Octopus,
        OctopusDotNet,
        ContoTouch,
        RistoTouch
    }
}

CREATE TABLE AN_FatturazioneElettronicaHelper (
    FKeyAnagrafica LONG NOT NULL PRIMARY KEY,
    CodiceDestinatarioSDI TEXT(7),
    PEC TEXT(255),
    Paese TEXT(2),
    Privato YESNO
)

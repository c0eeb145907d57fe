CREATE TABLE AN_FatturazioneElettronicaHelper (
    FKeyAnagrafica LONG NOT NULL PRIMARY KEY,
    CodiceDestinatarioSDI TEXT(7),
    PEC TEXT(255),
    Paese TEXT(2),
    Privato YESNO
);
CREATE TABLE FE_StatiFattureElettroniche (
    ID_Stato LONG NOT NULL PRIMARY KEY,
    Descrizione TEXT(255)
)

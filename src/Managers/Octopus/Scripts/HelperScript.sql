IF OBJECT_ID('AN_FatturazioneElettronicaHelper') IS NULL
CREATE TABLE AN_FatturazioneElettronicaHelper (
    FKeyAnagrafica int NOT NULL PRIMARY KEY,
    CodiceDestinatarioSDI nvarchar(7) NULL,
    PEC nvarchar(255) NULL,
    Paese nvarchar(2) NULL,
    Privato bit NULL
)

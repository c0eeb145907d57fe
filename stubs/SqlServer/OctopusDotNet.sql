-- Point-of-sale tables of the OctopusDotNet mode, with the columns the manager uses.
CREATE TABLE TE_Terminali (ID_Terminale int PRIMARY KEY, NomeTerminale nvarchar(100));
CREATE TABLE RI_RicevuteFiscali (ID_Ricevuta int PRIMARY KEY, FKeyTipo int, FKeyTerminale int, FKeyCliente int, DataOra datetime);
CREATE TABLE AN_Anagrafiche (ID_Anagrafica int PRIMARY KEY, DescAnagrafica nvarchar(100), RagioneSocialeCognome nvarchar(100),
    NomeBattesimo nvarchar(100), Sesso nvarchar(1), CodiceFiscale nvarchar(16), PartitaIva nvarchar(11), Indirizzo nvarchar(100),
    CAP nvarchar(5), Comune nvarchar(50), Provincia nvarchar(2));

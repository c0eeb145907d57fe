-- Point-of-sale tables of the Octopus mode, with the columns the manager uses.
CREATE TABLE Terminali (ID_Terminale int PRIMARY KEY, NomeTerminale nvarchar(50));
CREATE TABLE RicevuteFiscali (ID_Ricevuta int PRIMARY KEY, FKeyTipo int, FKeyTerminale int, FKeyCliente int, DataOra datetime);
CREATE TABLE Anagrafica (ID_Anagrafica int PRIMARY KEY, LongName nvarchar(100), ShortName nvarchar(100), CodFisc nvarchar(16),
    PIVA nvarchar(11), Indirizzo nvarchar(100), CAP nvarchar(5), Città nvarchar(50), Provincia nvarchar(2));

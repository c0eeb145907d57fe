CREATE TABLE SY_MainSettings (
    SettingName TEXT NOT NULL PRIMARY KEY,
    StringValue TEXT,
    NumericValue INTEGER
);

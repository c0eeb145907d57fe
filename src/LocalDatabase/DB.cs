/*
 * Keeps the helper's settings in a local SQLite file beside the assembly. The constructor opens
 * the file and brings its schema up to date by running numbered scripts. After that, the typed
 * SetSetting and GetSetting overloads read and write rows of SY_MainSettings, keyed by the
 * Settings member name. Numbers and booleans share the NumericValue column and strings use
 * StringValue, so a setting has to be read back as the same kind it was written as. The one
 * connection stays open until CloseConnection is called.
 */
using System;
using System.Text;
using SQLiteUtils = PrileLix.DbUtils.SQLiteUtils;
using System.Data.SQLite;
using System.IO;
using System.Security;

namespace PrileLix.FatturazioneElettronicaHelper.LocalDatabase
{
    class DB
    {
        /// <summary>
        /// Each member's name, taken through Enum.GetName, is the SettingName key stored in
        /// SY_MainSettings, so renaming a member leaves the row saved under the old name unread.
        /// </summary>
        public enum Settings
        {
            ModalitaFunzionamento,
            ConnectionString,
            IdentificativoCliente,
            DateStart,
            LastIdVerified

        }
        /// <summary>
        /// Opened in the constructor and shared by every query below; nothing here reopens it after
        /// CloseConnection.
        /// </summary>
        SQLiteConnection Connection;
        public DB()
        {
            Connection = SQLiteUtils.GetConnection(Path.Combine(HelperContext.AssemblyDirectory, "FatturaElettronicaHelperSettings.db"));
            // The upgrade runs before any setting call can be made, so the schema built by the
            // scripts is in place first.
            VerifyDatabaseVersion();
           
        }
        public void CloseConnection()
        {
            Connection.Close();
        }

        private void VerifyDatabaseVersion()
        {
            long dbVersion;
           
            // The version is read again on each pass, so SetDBVersion is what moves the loop
            // forward: with a stored version of 2 it runs Scripts\UpTo3.sql, records 3, then looks
            // for UpTo4.sql, and it stops at the first number with no file. A gap in the numbering
            // therefore leaves every later script unrun.
            while (true)
            {
                dbVersion = SQLiteUtils.GetDBVersion(Connection) +1;
                string cmdScript =Path.Combine(Path.Combine(HelperContext.AssemblyDirectory, "Scripts"), string.Format("UpTo{0}.sql",dbVersion));
                if (File.Exists(cmdScript))
                {
                    SQLiteUtils.ExecuteNonQuery(File.ReadAllText(cmdScript, Encoding.Default), Connection);
                    // The version is recorded only after the script succeeds, so a script that
                    // throws leaves the version unchanged and is tried again on the next
                    // construction.
                    SQLiteUtils.SetDBVersion(dbVersion, Connection);
                }
                else
                    break;
             
            }
        }

        /// <summary>
        /// Works as an upsert by counting rows first: with no row it inserts one with an empty
        /// StringValue, otherwise it updates only NumericValue and leaves StringValue as it was.
        /// </summary>
        public void SetSetting(Settings SettingName, int NumericValue)
        {
            string name = Enum.GetName(typeof(Settings), SettingName);
            if((long)SQLiteUtils.ExecuteScalar(string.Format("Select count(*) FROM SY_MainSettings WHERE SettingName='{0}'",name),Connection)==0)
                SQLiteUtils.ExecuteNonQuery(string.Format("INSERT INTO SY_MainSettings (SettingName,StringValue,NumericValue) VALUES ('{0}','',{1})", name,NumericValue), Connection);
            else
                SQLiteUtils.ExecuteNonQuery(string.Format("UPDATE SY_MainSettings SET NumericValue={1} WHERE SettingName='{0}'", name,NumericValue), Connection);

        }
        public void SetSetting(Settings SettingName, string StringValue)
        {
            // Quotes are doubled because the value goes inside a SQL string literal; for example
            // it's is written as it''s and stored as it's.
            StringValue = StringValue.Replace("'", "''");
            string name = Enum.GetName(typeof(Settings), SettingName);
            if ((long)SQLiteUtils.ExecuteScalar(string.Format("Select count(*) FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection) == 0)
                SQLiteUtils.ExecuteNonQuery(string.Format("INSERT INTO SY_MainSettings (SettingName,StringValue,NumericValue) VALUES ('{0}','{1}',0)", name, StringValue), Connection);
            else
                SQLiteUtils.ExecuteNonQuery(string.Format("UPDATE SY_MainSettings SET StringValue='{1}' WHERE SettingName='{0}'", name, StringValue), Connection);
        }
        /// <summary>
        /// Stored as 1 or 0 in NumericValue, the column the int overloads also use.
        /// </summary>
        public void SetSetting(Settings SettingName, bool Value)
        {
            
            string name = Enum.GetName(typeof(Settings), SettingName);
            if ((long)SQLiteUtils.ExecuteScalar(string.Format("Select count(*) FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection) == 0)
                SQLiteUtils.ExecuteNonQuery(string.Format("INSERT INTO SY_MainSettings (SettingName,StringValue,NumericValue) VALUES ('{0}','',{1})", name, Value?1:0), Connection);
            else
                SQLiteUtils.ExecuteNonQuery(string.Format("UPDATE SY_MainSettings SET NumericValue={1} WHERE SettingName='{0}'", name, Value ? 1 : 0), Connection);
        }
        /// <summary>
        /// The default is returned only when no row exists; a row written by the string overload
        /// still returns its NumericValue, which that overload set to 0.
        /// </summary>
        public int GetSetting(Settings SettingName, int DefaultNumericValue)
        {
            string name = Enum.GetName(typeof(Settings), SettingName);
            if ((long)SQLiteUtils.ExecuteScalar(string.Format("Select count(*) FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection) == 0)
                return DefaultNumericValue;
            else
                return Convert.ToInt32(SQLiteUtils.ExecuteScalar(string.Format("Select NumericValue FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection));
        }
        /// <summary>
        /// A row first written by an int or bool overload has an empty StringValue, so it returns
        /// that empty text rather than the default.
        /// </summary>
        public string GetSetting(Settings SettingName, string DefaultStringValue)
        {
            string name = Enum.GetName(typeof(Settings), SettingName);
            if ((long)SQLiteUtils.ExecuteScalar(string.Format("Select count(*) FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection) == 0)
                return DefaultStringValue;
            else
                return Convert.ToString(SQLiteUtils.ExecuteScalar(string.Format("Select StringValue FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection));
        }
        /// <summary>
        /// Only a stored 1 reads as true; 0 and any other number, such as 2 written by the int
        /// overload, read as false.
        /// </summary>
        public bool GetSetting(Settings SettingName, bool DefaultValue)
        {
            string name = Enum.GetName(typeof(Settings), SettingName);
            if ((long)SQLiteUtils.ExecuteScalar(string.Format("Select count(*) FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection) == 0)
                return DefaultValue;
            else
                return Convert.ToInt32(SQLiteUtils.ExecuteScalar(string.Format("Select NumericValue FROM SY_MainSettings WHERE SettingName='{0}'", name), Connection))==1;
        }
        /// <summary>
        /// Hands on to the overload for T: int, string, bool or DateTime.
        /// </summary>
        public T GetSetting<T>(Settings SettingName, T DefaultValue)
        {
            object value = DefaultValue;
            // Boxing lets the runtime type choose the overload. For any other T the default comes
            // back unchanged, without a query.
            if (value is int)
                value = GetSetting(SettingName, (int)value);
            else if (value is string)
                value = GetSetting(SettingName, (string)value);
            else if (value is bool)
                value = GetSetting(SettingName, (bool)value);
            else if (value is DateTime)
                value = GetSetting(SettingName, (DateTime)value);
            // The cast back always matches, because each branch returns the same type that it
            // tested.
            return (T)value;
        }
        public DateTime GetSetting(Settings SettingName, DateTime DefaultValue)
        {
            // The date goes through the string overload: the default is formatted with the same
            // pattern that ParseExact expects, so a missing row round-trips. A stored value has to
            // match that exact pattern, or ParseExact throws.
            string defValue=DefaultValue.ToString("yyyy-MM-dd HH:mm:ss.sss",System.Globalization.CultureInfo.InvariantCulture);
            return DateTime.ParseExact( GetSetting(SettingName, defValue), "yyyy-MM-dd HH:mm:ss.sss", System.Globalization.CultureInfo.InvariantCulture);

        }
    }
}

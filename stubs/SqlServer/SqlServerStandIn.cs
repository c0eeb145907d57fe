// Stand-in for SQL Server, which can't be had here: a small TDS 7.4 server on 127.0.0.1 that runs
// what the Octopus managers send on an SQLite file. It speaks only the part of TDS that
// System.Data.SqlClient uses with them: PRELOGIN (no encryption), LOGIN7 (always accepted), SQL
// batches and RPC sp_executesql with nvarchar, int and bit parameters. The T-SQL forms it knows
// beyond SQLite's own are "IF OBJECT_ID('name') IS NULL <statement>" and the date literal 'yyyymmdd'
// in a comparison.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PrileLix.Stubs.SqlServer
{
    public class SqlServerStandIn : IDisposable
    {
        private const byte SqlBatch = 0x01, Rpc = 0x03, TabularResult = 0x04, Login7 = 0x10, PreLogin = 0x12;
        private const byte TokenColMetadata = 0x81, TokenError = 0xAA, TokenLoginAck = 0xAD, TokenRow = 0xD1,
            TokenEnvChange = 0xE3, TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        private const byte TypeIntN = 0x26, TypeBitN = 0x68, TypeNVarChar = 0xE7;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
        // Latin1_General_CI_AS
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly Regex IfObjectIdIsNull = new Regex(@"IF\s+OBJECT_ID\s*\(\s*'([^']+)'\s*\)\s+IS\s+NULL\s+", RegexOptions.IgnoreCase);
        // Only a literal compared with < or > is read as a date, so text values of eight digits are
        // stored as sent.
        private static readonly Regex UnseparatedDate = new Regex(@"(?<=[<>]=?\s*)'(\d{4})(\d{2})(\d{2})'");

        private readonly string databaseFile;
        private readonly TcpListener listener;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Serves the SQLite file on 127.0.0.1; port 0 takes a free one.
        /// </summary>
        public SqlServerStandIn(string databaseFile, int port)
        {
            this.databaseFile = databaseFile;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Usage: PrileLix.Stubs.exe file.sqlite port
        /// </summary>
        public static void Main(string[] args)
        {
            SqlServerStandIn server = new SqlServerStandIn(args[0], int.Parse(args[1]));
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + server.Port + " for " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + databaseFile))
            {
                cn.Open();
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        if (type == PreLogin)
                            WriteMessage(stream, PreLoginResponse());
                        else if (type == Login7)
                            WriteMessage(stream, LoginResponse());
                        else if (type == SqlBatch)
                            WriteMessage(stream, Execute(cn, Encoding.Unicode.GetString(message, HeadersLength(message), message.Length - HeadersLength(message)), null, TokenDone));
                        else if (type == Rpc)
                            WriteMessage(stream, ExecuteRpc(cn, message));
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>
        /// Joins the packets of one client message; null when the connection is closed.
        /// </summary>
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(stream, header, 8))
                    return null;
                type = header[0];
                byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, data, data.Length))
                    return null;
                message.Write(data, 0, data.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        /// <summary>
        /// Sends a tabular result in packets of at most 4096 bytes, the smallest size a client
        /// accepts.
        /// </summary>
        private static void WriteMessage(Stream stream, byte[] data)
        {
            int offset = 0;
            do
            {
                int length = Math.Min(4096 - 8, data.Length - offset);
                bool last = offset + length == data.Length;
                int size = length + 8;
                stream.Write(new byte[] { TabularResult, (byte)(last ? 1 : 0), (byte)(size >> 8), (byte)size, 0, 0, 1, 0 }, 0, 8);
                stream.Write(data, offset, length);
                offset += length;
            } while (offset < data.Length);
            stream.Flush();
        }

        private static byte[] PreLoginResponse()
        {
            // VERSION and ENCRYPTION (not supported), then the terminator and their data.
            return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 0x02 };
        }

        private static byte[] LoginResponse()
        {
            Tokens t = new Tokens();
            // The default collation, which the client puts on the nvarchar values it sends.
            t.Byte(TokenEnvChange).UShort(3 + Collation.Length).Byte(7).Byte((byte)Collation.Length).Bytes(Collation).Byte(0);
            byte[] name = Encoding.Unicode.GetBytes("SQLite stand-in");
            t.Byte(TokenLoginAck).UShort(1 + 4 + 1 + name.Length + 4).Byte(1).Bytes(new byte[] { 0x74, 0, 0, 0x04 })
                .Byte((byte)(name.Length / 2)).Bytes(name).Bytes(new byte[] { 16, 0, 0, 0 });
            return t.Done(TokenDone, 0, 0, 0).ToArray();
        }

        /// <summary>
        /// Length of the ALL_HEADERS block that starts batches and RPC requests.
        /// </summary>
        private static int HeadersLength(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        /// <summary>
        /// sp_executesql: the statement, the parameter declarations, then the named values.
        /// </summary>
        private byte[] ExecuteRpc(SQLiteConnection cn, byte[] message)
        {
            int pos = HeadersLength(message);
            ushort nameLength = BitConverter.ToUInt16(message, pos);
            pos += nameLength == 0xFFFF ? 4 : 2 + nameLength * 2;
            pos += 2;
            string sql = null;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            for (int index = 0; pos < message.Length; index++)
            {
                string name = Encoding.Unicode.GetString(message, pos + 1, message[pos] * 2);
                pos += 1 + message[pos] * 2 + 1;
                object value = ReadValue(message, ref pos);
                if (index == 0)
                    sql = (string)value;
                else if (index > 1)
                    parameters.Add(new SQLiteParameter(name, value ?? DBNull.Value));
            }
            return Execute(cn, sql, parameters, TokenDoneProc);
        }

        private static object ReadValue(byte[] message, ref int pos)
        {
            byte type = message[pos++];
            if (type == TypeNVarChar)
            {
                pos += 2 + Collation.Length;
                int length = BitConverter.ToUInt16(message, pos);
                pos += 2;
                if (length == 0xFFFF)
                    return null;
                pos += length;
                return Encoding.Unicode.GetString(message, pos - length, length);
            }
            if (type != TypeIntN && type != TypeBitN)
                throw new NotSupportedException("Tipo di parametro TDS non gestito: 0x" + type.ToString("X2"));
            int size = message[pos + 1];
            pos += 2 + size;
            if (size == 0)
                return null;
            if (type == TypeBitN)
                return message[pos - 1] != 0;
            long number = 0;
            for (int i = size - 1; i >= 0; i--)
                number = (number << 8) | message[pos - size + i];
            return size == 8 ? (object)number : (int)number;
        }

        /// <summary>
        /// Runs the statements on SQLite and answers with their rows and counts, or an ERROR token.
        /// </summary>
        private byte[] Execute(SQLiteConnection cn, string sql, List<SQLiteParameter> parameters, byte doneToken)
        {
            Tokens t = new Tokens();
            byte doneInner = doneToken == TokenDone ? TokenDone : TokenDoneInProc;
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(Translate(cn, sql), cn))
                {
                    if (parameters != null)
                        cmd.Parameters.AddRange(parameters.ToArray());
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                                t.Done(doneInner, DoneMore | DoneCount, 0xC1, WriteResult(t, reader));
                        } while (reader.NextResult());
                        int affected = reader.RecordsAffected;
                        return t.Done(doneToken, affected < 0 ? (ushort)0 : DoneCount, 0, Math.Max(affected, 0)).ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                t = new Tokens();
                byte[] text = Encoding.Unicode.GetBytes(ex.Message);
                t.Byte(TokenError).UShort(4 + 1 + 1 + 2 + text.Length + 1 + 1 + 4).Int(50000).Byte(1).Byte(16)
                    .UShort(text.Length / 2).Bytes(text).Byte(0).Byte(0).Int(1);
                return t.Done(doneToken, DoneError, 0, 0).ToArray();
            }
        }

        /// <summary>
        /// Runs "IF OBJECT_ID('name') IS NULL statement" as SQLite can: the statement stays only
        /// while no table or view of that name exists. A 'yyyymmdd' literal compared with a
        /// less-than or greater-than becomes 'yyyy-mm-dd', the form the datetime columns hold.
        /// </summary>
        private static string Translate(SQLiteConnection cn, string sql)
        {
            Match m;
            while ((m = IfObjectIdIsNull.Match(sql)).Success)
            {
                int end = m.Index + m.Length;
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT count(*) FROM sqlite_master WHERE name=@name", cn))
                {
                    cmd.Parameters.AddWithValue("@name", m.Groups[1].Value);
                    if ((long)cmd.ExecuteScalar() > 0)
                    {
                        int semicolon = sql.IndexOf(';', end);
                        end = semicolon < 0 ? sql.Length : semicolon + 1;
                    }
                }
                sql = sql.Remove(m.Index, end - m.Index);
            }
            return UnseparatedDate.Replace(sql, "'$1-$2-$3'");
        }

        /// <summary>
        /// COLMETADATA and ROW tokens: int for integer columns (declared, or values of an undeclared
        /// expression such as count), bit for bit columns, nvarchar for the rest.
        /// </summary>
        private static long WriteResult(Tokens t, SQLiteDataReader reader)
        {
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            byte[] types = new byte[reader.FieldCount];
            t.Byte(TokenColMetadata).UShort(types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                string declared = reader.GetDataTypeName(i).ToLowerInvariant();
                types[i] = declared == "bit" ? TypeBitN
                    : declared.StartsWith("int") || (declared == "" && rows.TrueForAll(r => r[i] is long || r[i] is DBNull)) ? TypeIntN
                    : TypeNVarChar;
                t.Int(0).UShort(0x0001).Byte(types[i]);
                if (types[i] == TypeNVarChar)
                    t.UShort(8000).Bytes(Collation);
                else
                    t.Byte((byte)(types[i] == TypeIntN ? 4 : 1));
                t.BVarChar(reader.GetName(i));
            }
            foreach (object[] row in rows)
            {
                t.Byte(TokenRow);
                for (int i = 0; i < row.Length; i++)
                {
                    if (types[i] == TypeNVarChar)
                    {
                        if (row[i] is DBNull)
                            t.UShort(0xFFFF);
                        else
                        {
                            byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i], CultureInfo.InvariantCulture));
                            t.UShort(text.Length).Bytes(text);
                        }
                    }
                    else if (row[i] is DBNull)
                        t.Byte(0);
                    else if (types[i] == TypeIntN)
                        t.Byte(4).Int(Convert.ToInt32(row[i]));
                    else
                        t.Byte(1).Byte((byte)(Convert.ToBoolean(row[i]) ? 1 : 0));
                }
            }
            return rows.Count;
        }

        /// <summary>
        /// Little-endian token stream writer.
        /// </summary>
        private class Tokens
        {
            private readonly MemoryStream data = new MemoryStream();

            public Tokens Byte(byte value) { data.WriteByte(value); return this; }
            public Tokens Bytes(byte[] value) { data.Write(value, 0, value.Length); return this; }
            public Tokens UShort(int value) { return Bytes(BitConverter.GetBytes((ushort)value)); }
            public Tokens Int(int value) { return Bytes(BitConverter.GetBytes(value)); }
            public Tokens BVarChar(string value) { return Byte((byte)value.Length).Bytes(Encoding.Unicode.GetBytes(value)); }
            public Tokens Done(byte token, ushort status, ushort command, long count)
            {
                return Byte(token).UShort(status).UShort(command).Bytes(BitConverter.GetBytes(count));
            }
            public byte[] ToArray() { return data.ToArray(); }
        }
    }
}

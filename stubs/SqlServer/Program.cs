// A stand-in for SQL Server, not a server of its own: it speaks the part of SQL Server's wire
// protocol (TDS 7.4) that the site's System.Data.SqlClient sends (PRELOGIN, LOGIN7, SQL batch,
// RPC of sp_executesql and of stored procedures) on 127.0.0.1:1433, and hands every statement
// to MariaDB through MySqlConnector, which does all the SQL work. The sign-in is accepted as it
// comes. Argument: MariaDB's connection string; LOGIN7 names the database.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MySqlConnector;

var listener = new TcpListener(IPAddress.Loopback, 1433);
listener.Start();
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Session(client, args[0]).Run());
}

class Session
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General, code page 1252
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string mariaDb;
    MySqlConnection conn;

    public Session(TcpClient client, string mariaDb)
    {
        this.client = client;
        stream = client.GetStream();
        this.mariaDb = mariaDb;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, body) = Receive();
                var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(body, w); break;
                    case 0x01: Execute(w, new MySqlCommand(BatchText(body), conn), null); break;
                    case 0x03: Rpc(body, w); break;
                    // Any other packet type, such as an attention (0x06) sent to cancel a command,
                    // throws and ends the session, whereas SQL Server answers an attention with a
                    // DONE token.
                    default: throw new NotSupportedException("TDS packet type " + type);
                }
                Send(((MemoryStream)w.BaseStream).ToArray());
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        finally
        {
            conn?.Dispose();
            client.Dispose();
        }
    }

    (byte, byte[]) Receive()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            stream.ReadExactly(header);
            var data = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(data);
            body.Write(data);
            if ((header[1] & 1) != 0) return (header[0], body.ToArray());
        }
    }

    void Send(byte[] data)
    {
        const int max = 4088;
        int offset = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - offset);
            bool last = offset + n == data.Length;
            stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            stream.Write(data, offset, n);
            offset += n;
        } while (offset < data.Length);
    }

    static void PreLogin(BinaryWriter w)
    {
        // VERSION, ENCRYPTION (not supported: the login comes in the clear), INSTOPT, MARS (off)
        w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF });
        w.Write(new byte[] { 11, 0, 0x0C, 0x38, 0, 0, 2, 0, 0 });
    }

    void Login(byte[] body, BinaryWriter w)
    {
        string database = Encoding.Unicode.GetString(body, BitConverter.ToUInt16(body, 68), BitConverter.ToUInt16(body, 70) * 2);
        conn = new MySqlConnection(mariaDb + ";Database=" + database);
        conn.Open();
        var env = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        env.Write((byte)1); BVarChar(env, database); BVarChar(env, "");
        Token(w, 0xE3, env);
        env = new BinaryWriter(new MemoryStream());
        env.Write((byte)7); env.Write((byte)5); env.Write(Collation); env.Write((byte)0);
        Token(w, 0xE3, env);
        var ack = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        ack.Write((byte)1); ack.Write(new byte[] { 0x74, 0, 0, 4 }); BVarChar(ack, "SqlServer stand-in"); ack.Write(new byte[] { 11, 0, 0x0C, 0x38 });
        Token(w, 0xAD, ack);
        Done(w, 0xFD, 0, 0, 0);
    }

    static void Token(BinaryWriter w, byte token, BinaryWriter content)
    {
        var bytes = ((MemoryStream)content.BaseStream).ToArray();
        w.Write(token); w.Write((ushort)bytes.Length); w.Write(bytes);
    }

    static int SkipHeaders(byte[] body) => BitConverter.ToInt32(body, 0);

    static string BatchText(byte[] body)
    {
        int start = SkipHeaders(body);
        return Encoding.Unicode.GetString(body, start, body.Length - start);
    }

    void Rpc(byte[] body, BinaryWriter w)
    {
        var r = new BinaryReader(new MemoryStream(body), Encoding.Unicode);
        r.BaseStream.Position = SkipHeaders(body);
        int nameLength = r.ReadUInt16();
        string proc = nameLength == 0xFFFF ? "#" + r.ReadUInt16() : new string(r.ReadChars(nameLength));
        r.ReadUInt16();
        var names = new List<string>();
        var values = new List<object>();
        var outputs = new List<bool>();
        while (r.BaseStream.Position < body.Length)
        {
            names.Add(new string(r.ReadChars(r.ReadByte())));
            outputs.Add((r.ReadByte() & 1) != 0);
            values.Add(ReadValue(r));
        }
        var cmd = new MySqlCommand { Connection = conn };
        int first = 0;
        // Only procedure ID 10, sp_executesql, is handled by ID; any other ID goes to MariaDB as a
        // stored procedure named "#" and the number, where SQL Server runs its own system
        // procedure for that ID.
        if (proc == "#10") // sp_executesql: the statement, the parameters' declarations, then their values
        {
            cmd.CommandText = (string)values[0];
            first = 2;
        }
        else
        {
            cmd.CommandText = proc;
            cmd.CommandType = CommandType.StoredProcedure;
        }
        for (int i = first; i < names.Count; i++)
            cmd.Parameters.Add(new MySqlParameter(names[i], values[i]) { Direction = outputs[i] ? ParameterDirection.Output : ParameterDirection.Input });
        Execute(w, cmd, first);
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x6E: case 0x6F: // INTN (Int), MONEYN (Money), DATETIMN (DateTime)
            {
                // The actual length is only tested for zero. INTN always takes four bytes and
                // MONEYN and DATETIMN eight, whereas SQL Server sizes them by that length (bigint,
                // smallmoney, smalldatetime).
                r.ReadByte();
                if (r.ReadByte() == 0) return DBNull.Value;
                if (type == 0x26) return r.ReadInt32();
                if (type == 0x6E) return (((long)r.ReadInt32() << 32) | r.ReadUInt32()) / 10000m;
                return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(r.ReadUInt32() * 10 / 3.0);
            }
            case 0xA7: case 0xE7: // VARCHAR, NVARCHAR
            {
                r.ReadBytes(7);
                ushort length = r.ReadUInt16();
                if (length == 0xFFFF) return DBNull.Value;
                var bytes = r.ReadBytes(length);
                // VARCHAR is decoded as Latin-1 whatever collation the parameter carries, not by
                // the collation's code page as in SQL Server.
                return type == 0xE7 ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            }
            default:
                throw new NotSupportedException("TDS parameter type " + type);
        }
    }

    // Runs one command; firstOrdinal, the RPC's ordinal of cmd's first parameter, is null for a SQL batch.
    void Execute(BinaryWriter w, MySqlCommand cmd, int? firstOrdinal)
    {
        bool rpc = firstOrdinal != null;
        var result = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        try
        {
            using (var reader = cmd.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount == 0) continue;
                    ColumnMetadata(result, reader);
                    long rows = 0;
                    for (; reader.Read(); rows++) Row(result, reader);
                    Done(result, rpc ? (byte)0xFF : (byte)0xFD, 0x11, 0xC1, rows);
                } while (reader.NextResult());
                if (reader.RecordsAffected >= 0) Done(result, rpc ? (byte)0xFF : (byte)0xFD, 0x11, 0, reader.RecordsAffected);
            }
            if (rpc)
            {
                result.Write((byte)0x79); result.Write(0);
                for (int i = 0; i < cmd.Parameters.Count; i++)
                {
                    var p = cmd.Parameters[i];
                    if (p.Direction == ParameterDirection.Input) continue;
                    result.Write((byte)0xAC); result.Write((ushort)(i + firstOrdinal)); BVarChar(result, p.ParameterName);
                    result.Write((byte)1); result.Write(0); result.Write((ushort)1);
                    TypeInfo(result, p.Value?.GetType());
                    Value(result, p.Value);
                }
            }
            Done(result, rpc ? (byte)0xFE : (byte)0xFD, 0, 0, 0);
            w.Write(((MemoryStream)result.BaseStream).ToArray());
        }
        catch (Exception e)
        {
            var error = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            // Error numbers are MariaDB's own, or 50000 for any other exception, with state 1 and
            // class 16 always, so they differ from SQL Server's numbers for the same error.
            error.Write(e is MySqlException m ? m.Number : 50000); error.Write((byte)1); error.Write((byte)16);
            error.Write((ushort)e.Message.Length); error.Write(e.Message.ToCharArray());
            BVarChar(error, "SqlServer stand-in"); BVarChar(error, ""); error.Write(0);
            Token(w, 0xAA, error);
            Done(w, rpc ? (byte)0xFE : (byte)0xFD, 2, 0, 0);
        }
    }

    static void ColumnMetadata(BinaryWriter w, MySqlDataReader reader)
    {
        w.Write((byte)0x81); w.Write((ushort)reader.FieldCount);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            w.Write(0); w.Write((ushort)1);
            TypeInfo(w, reader.GetFieldType(i));
            BVarChar(w, reader.GetName(i));
        }
    }

    static void Row(BinaryWriter w, MySqlDataReader reader)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < reader.FieldCount; i++)
            Value(w, reader.IsDBNull(i) ? null : reader.GetValue(i), reader.GetFieldType(i));
    }

    // Whole numbers (and a value of no type) go as INTN, everything else as NVARCHAR(4000) text.
    static int IntSize(Type t) =>
        t == null || t == typeof(int) || t == typeof(short) || t == typeof(sbyte) || t == typeof(byte) || t == typeof(ushort) ? 4 :
        t == typeof(long) || t == typeof(uint) || t == typeof(ulong) ? 8 : 0;

    static void TypeInfo(BinaryWriter w, Type t)
    {
        // Every column or output value that is not a whole number, dates and decimals included, is
        // described as NVARCHAR(4000) and sent as text, where SQL Server sends typed values.
        int size = IntSize(t);
        if (size > 0) { w.Write((byte)0x26); w.Write((byte)size); }
        else { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); }
    }

    static void Value(BinaryWriter w, object value, Type t = null)
    {
        int size = IntSize(t ?? value?.GetType());
        if (value == null || value is DBNull)
        {
            if (size > 0) w.Write((byte)0); else w.Write((ushort)0xFFFF);
        }
        else if (size == 4) { w.Write((byte)4); w.Write(Convert.ToInt32(value)); }
        else if (size == 8) { w.Write((byte)8); w.Write(Convert.ToInt64(value)); }
        else
        {
            string s = value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (s.Length > 4000) s = s.Substring(0, 4000);
            w.Write((ushort)(s.Length * 2)); w.Write(s.ToCharArray());
        }
    }

    static void Done(BinaryWriter w, byte token, ushort status, ushort command, long rows)
    {
        w.Write(token); w.Write(status); w.Write(command); w.Write(rows);
    }

    static void BVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length); w.Write(s.ToCharArray());
    }
}

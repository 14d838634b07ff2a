// Stand-in for Microsoft SQL Server, which can't be had here. It listens on a loopback port,
// speaks as much of SQL Server's wire protocol (TDS 7.4) as the program's SqlClient needs, and
// runs the T-SQL it receives on SQLite, one file per database in the data folder. It accepts one
// login and refuses any other as SQL Server does.
// Usage: dotnet SqlServer.dll <port> <data folder> <user> <password>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

/// <summary>
/// Listens on a loopback port and starts one background thread for each client. Each Session reads
/// TDS messages, answers prelogin and login, and runs batches and sp_executesql calls on a SQLite
/// file for each database in the data folder, after rewriting the T-SQL forms it knows. Each
/// request gets a single reply message.
/// </summary>
static class Program
{
    internal static string DataFolder, User, Password;

    static void Main(string[] args)
    {
        DataFolder = Path.GetFullPath(args[1]);
        User = args[2];
        Password = args[3];
        Directory.CreateDirectory(DataFolder);
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: its login, its current database and the batches it sends.</summary>
class Session
{
    private readonly TcpClient client;
    private readonly NetworkStream stream;
    private SqliteConnection db;
    private string database;
    private byte packetId;

    public Session(TcpClient client)
    {
        this.client = client;
        client.NoDelay = true;
        stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            byte type;
            byte[] message;
            while ((message = Read(out type)) != null)
            {
                MemoryStream reply = new MemoryStream();
                BinaryWriter w = new BinaryWriter(reply);
                bool loggedIn = true;
                if (type == 0x12)
                    w.Write(new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 });
                else if (type == 0x10)
                    loggedIn = Login(message, w);
                else if (type == 0x01)
                    Batch(Encoding.Unicode.GetString(message, BitConverter.ToInt32(message, 0), message.Length - BitConverter.ToInt32(message, 0)), w);
                else if (type == 0x03)
                    Rpc(message, w);
                else if (type == 0x06)
                    Done(w, 0x20, 0, 0);
                Send(reply.ToArray());
                if (!loggedIn)
                    break;
            }
        }
        catch (IOException)
        {
        }
        finally
        {
            db?.Dispose();
            client.Dispose();
        }
    }

    private byte[] Read(out byte type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadExactly(header))
                return null;
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadExactly(body))
                return null;
            message.Write(body, 0, body.Length);
            if ((header[1] & 0x01) != 0)
                return message.ToArray();
        }
    }

    private bool ReadExactly(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
                return false;
        return true;
    }

    /// <summary>Sends a reply in packets of type 0x04, all in one write.</summary>
    private void Send(byte[] payload)
    {
        MemoryStream packets = new MemoryStream();
        int offset = 0;
        do
        {
            int size = Math.Min(4088, payload.Length - offset);
            bool last = offset + size == payload.Length;
            packets.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, ++packetId, 0 }, 0, 8);
            packets.Write(payload, offset, size);
            offset += size;
        } while (offset < payload.Length);
        packets.WriteTo(stream);
    }

    private bool Login(byte[] p, BinaryWriter w)
    {
        Func<int, string> field = at => Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, at), BitConverter.ToUInt16(p, at + 2) * 2);
        string user = field(40);
        byte[] password = new byte[BitConverter.ToUInt16(p, 46) * 2];
        for (int i = 0; i < password.Length; i++)
        {
            int b = p[BitConverter.ToUInt16(p, 44) + i] ^ 0xA5;
            password[i] = (byte)((b << 4 | b >> 4) & 0xFF);
        }
        if (user != Program.User || Encoding.Unicode.GetString(password) != Program.Password)
        {
            Error(w, 18456, 14, "Login failed for user '" + user + "'.");
            return false;
        }
        database = field(68);
        if (database == "")
            database = "master";
        // Any database name is accepted, because SQLite creates a missing file when it opens it,
        // whereas SQL Server refuses a login to a database that doesn't exist.
        db = new SqliteConnection("Data Source=" + Path.Combine(Program.DataFolder, database + ".db"));
        db.Open();
        w.Write(new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00 });
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + 2 * 10 + 4));
        w.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04 });
        BVarchar(w, "SQL Server");
        w.Write(new byte[] { 16, 0, 0, 0 });
        Done(w, 0, 0, 0);
        return true;
    }

    /// <summary>
    /// A parameterised command arrives as the RPC sp_executesql (procedure id 10): the statement,
    /// the parameter declarations, then the parameters, each NVARCHAR or INTN here. The
    /// parameters keep their @names, which SQLite binds as they are.
    /// </summary>
    private void Rpc(byte[] p, BinaryWriter w)
    {
        int at = BitConverter.ToInt32(p, 0);
        if (BitConverter.ToUInt16(p, at) != 0xFFFF || BitConverter.ToUInt16(p, at + 2) != 10)
        {
            Error(w, 50000, 16, "Only sp_executesql is supported by the stand-in.");
            return;
        }
        at += 6;
        List<SqliteParameter> parameters = new List<SqliteParameter>();
        while (at < p.Length)
        {
            string name = Encoding.Unicode.GetString(p, at + 1, p[at] * 2);
            at += 1 + p[at] * 2 + 1;
            byte type = p[at++];
            object value = DBNull.Value;
            if (type == 0x26)
            {
                at++;
                int length = p[at++];
                if (length > 0)
                    value = length == 8 ? BitConverter.ToInt64(p, at) : length == 4 ? BitConverter.ToInt32(p, at) : length == 2 ? BitConverter.ToInt16(p, at) : p[at];
                at += length;
            }
            else if (type == 0xE7)
            {
                bool plp = BitConverter.ToUInt16(p, at) == 0xFFFF;
                at += 7;
                value = plp ? PlpText(p, ref at) : Text(p, ref at);
            }
            else
            {
                Error(w, 50000, 16, "Parameter " + name + " has a type (0x" + type.ToString("X2") + ") the stand-in does not take.");
                return;
            }
            parameters.Add(new SqliteParameter(name, value));
        }
        if (parameters.Count < 2)
        {
            Error(w, 50000, 16, "sp_executesql needs a statement.");
            return;
        }
        string sql = (string)parameters[0].Value;
        parameters.RemoveRange(0, 2);
        Batch(sql, w, parameters);
    }

    private static object Text(byte[] p, ref int at)
    {
        int length = BitConverter.ToUInt16(p, at);
        at += 2;
        if (length == 0xFFFF)
            return DBNull.Value;
        at += length;
        return Encoding.Unicode.GetString(p, at - length, length);
    }

    /// <summary>NVARCHAR(max): a u64 total length (all ones for NULL), then chunks ending in 0.</summary>
    private static object PlpText(byte[] p, ref int at)
    {
        bool isNull = BitConverter.ToUInt64(p, at) == ulong.MaxValue;
        at += 8;
        if (isNull)
            return DBNull.Value;
        MemoryStream text = new MemoryStream();
        for (int chunk; (chunk = BitConverter.ToInt32(p, at)) > 0; at += chunk)
        {
            at += 4;
            text.Write(p, at, chunk);
        }
        at += 4;
        return Encoding.Unicode.GetString(text.ToArray());
    }

    /// <summary>
    /// Runs one batch. A statement that fails comes back as a SQL Server error carrying SQLite's
    /// message, and nothing of its partial result is sent.
    /// </summary>
    private void Batch(string sql, BinaryWriter reply, List<SqliteParameter> parameters = null)
    {
        MemoryStream result = new MemoryStream();
        BinaryWriter w = new BinaryWriter(result);
        try
        {
            sql = Translate(sql);
            // A condition is handled only when the whole batch is one IF ... BEGIN ... END, and it
            // is evaluated inside SELECT CASE WHEN, so it must be an expression that SQLite knows.
            Match ifBlock = Regex.Match(sql, @"^\s*IF\s*(.*?)\s*BEGIN\b(.*)\bEND\s*;?\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (ifBlock.Success)
            {
                using (SqliteCommand condition = new SqliteCommand("SELECT CASE WHEN " + ifBlock.Groups[1].Value + " THEN 1 ELSE 0 END", db))
                    sql = Convert.ToInt32(condition.ExecuteScalar()) == 1 ? ifBlock.Groups[2].Value : "";
            }
            if (sql.Trim() == "")
                Done(w, 0, 0xC3, 0);
            else
            using (SqliteCommand command = new SqliteCommand(sql, db))
            {
                if (parameters != null)
                    command.Parameters.AddRange(parameters);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0)
                            ResultSet(reader, w);
                    } while (reader.NextResult());
                    // The whole batch ends in one DONE, whereas SQL Server sends one for each
                    // statement.
                    Done(w, (ushort)(reader.RecordsAffected >= 0 ? 0x10 : 0), 0xC3, Math.Max(0, reader.RecordsAffected));
                }
            }
            result.WriteTo(reply.BaseStream);
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            Error(reply, 50000, 16, ex.Message);
        }
    }

    /// <summary>Every column is sent as nullable NVARCHAR, every value as its invariant text.</summary>
    private static void ResultSet(SqliteDataReader reader, BinaryWriter w)
    {
        w.Write((byte)0x81);
        w.Write((ushort)reader.FieldCount);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            w.Write(0);
            w.Write((ushort)0x0001);
            w.Write((byte)0xE7);
            w.Write((ushort)8000);
            w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
            BVarchar(w, reader.GetName(i));
        }
        long rows = 0;
        for (; reader.Read(); rows++)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.IsDBNull(i))
                {
                    w.Write((ushort)0xFFFF);
                    continue;
                }
                byte[] value = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                w.Write((ushort)value.Length);
                w.Write(value);
            }
        }
        Done(w, 0x11, 0xC1, rows);
    }

    /// <summary>
    /// Turns the T-SQL forms the program writes into SQLite's, outside string literals only:
    /// DB..TABLE, [dbo]., sys.objects, IDENTITY(1,1), CLUSTERED, (max) and [bracketed] names.
    /// </summary>
    private string Translate(string sql)
    {
        string[] parts = Regex.Split(sql, "('(?:[^']|'')*')");
        for (int i = 0; i < parts.Length; i += 2)
        {
            string part = Regex.Replace(parts[i], @"(\[dbo\]|\bdbo)\.", "", RegexOptions.IgnoreCase);
            part = Regex.Replace(part, @"\[?(\w+)\]?\.\.", m => Qualifier(m.Groups[1].Value));
            part = Regex.Replace(part, @"\bsys\.objects\b", "sqlite_master", RegexOptions.IgnoreCase);
            part = Regex.Replace(part, @"\[?\w+\]?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            part = Regex.Replace(part, @"\b(NON)?CLUSTERED\b|\(\s*max\s*\)", "", RegexOptions.IgnoreCase);
            parts[i] = Regex.Replace(part, @"\[([^\]]*)\]", "\"$1\"");
        }
        return string.Concat(parts);
    }

    /// <summary>The current database needs no qualifier; another one is attached under its name.</summary>
    private string Qualifier(string name)
    {
        // Where SQL Server resolves another database by name, here its file is attached to this
        // connection on first use and stays attached for the rest of the session.
        if (string.Equals(name, database, StringComparison.OrdinalIgnoreCase))
            return "";
        using (SqliteCommand attached = new SqliteCommand("SELECT COUNT(*) FROM pragma_database_list WHERE name = $name", db))
        {
            attached.Parameters.AddWithValue("$name", name);
            if (Convert.ToInt32(attached.ExecuteScalar()) == 0)
            {
                using (SqliteCommand attach = new SqliteCommand("ATTACH DATABASE $path AS \"" + name + "\"", db))
                {
                    attach.Parameters.AddWithValue("$path", Path.Combine(Program.DataFolder, name + ".db"));
                    attach.ExecuteNonQuery();
                }
            }
        }
        return "\"" + name + "\".";
    }

    private static void BVarchar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }

    private static void Done(BinaryWriter w, ushort status, ushort command, long count)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    private static void Error(BinaryWriter w, int number, byte severity, string message)
    {
        MemoryStream body = new MemoryStream();
        BinaryWriter b = new BinaryWriter(body);
        b.Write(number);
        b.Write((byte)1);
        b.Write(severity);
        b.Write((ushort)message.Length);
        b.Write(Encoding.Unicode.GetBytes(message));
        BVarchar(b, "SqlServer");
        BVarchar(b, "");
        b.Write(1);
        w.Write((byte)0xAA);
        w.Write((ushort)body.Length);
        w.Write(body.ToArray());
        Done(w, 0x02, 0, 0);
    }
}

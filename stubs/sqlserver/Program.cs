// Stand-in for SQL Server: a small TDS listener on 127.0.0.1 that SqlClient logs in to. Each SQL
// batch runs on the local PostgreSQL database named like the login's database, after rewriting
// the T-SQL of dbAlign's queries ([x] to "x", + outside string literals to ||), and every result
// set goes back to the client; a PostgreSQL error goes back as a TDS error. The database needs
// catalog.sql. Only what dbAlign uses is spoken: no encryption, no RPC, no transactions.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Npgsql;

// Unlike SQL Server, a session checks no credentials and negotiates nothing. Each TCP client gets
// its own Session on a pool thread, with its own PostgreSQL connection. Replies are always cut
// into 4096-byte packets, whatever packet size the client asked for, and no ENVCHANGE token
// follows the login.
JsonElement settings = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json"))).RootElement;
int port = settings.GetProperty("Port").GetInt32();
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("TDS listener on 127.0.0.1:" + port);
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    var session = new Session(client, settings.GetProperty("PostgreSql").GetString());
    _ = Task.Run(session.Run);
}

class Session(TcpClient client, string postgreSql)
{
    const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Attention = 0x06, Reply = 0x04;
    const int PacketSize = 4096;

    readonly NetworkStream stream = client.GetStream();
    NpgsqlConnection database;

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte[] payload))
            {
                if (type == PreLogin) Send(PreLoginReply());
                else if (type == Login7) Send(Login(payload));
                else if (type == SqlBatch) Send(Batch(payload));
                else if (type == Attention) Send(Done(0x0020, 0, 0));
            }
        }
        catch (IOException) { }
        finally
        {
            database?.Dispose();
            client.Dispose();
        }
    }

    // a message is one or more packets; only the end-of-message bit of the status counts
    bool ReadMessage(out byte type, out byte[] payload)
    {
        var message = new MemoryStream();
        type = 0;
        byte[] header = new byte[8];
        do
        {
            if (!ReadExactly(header)) { payload = null; return false; }
            type = header[0];
            byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(body)) { payload = null; return false; }
            message.Write(body);
        } while ((header[1] & 0x01) == 0);
        payload = message.ToArray();
        return true;
    }

    bool ReadExactly(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
        }
        return true;
    }

    void Send(byte[] message)
    {
        byte packetId = 1;
        for (int offset = 0; offset < message.Length || offset == 0; offset += PacketSize - 8)
        {
            int length = Math.Min(PacketSize - 8, message.Length - offset);
            bool last = offset + length >= message.Length;
            byte[] packet = new byte[length + 8];
            packet[0] = Reply;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)(packet.Length >> 8);
            packet[3] = (byte)packet.Length;
            packet[6] = packetId++;
            Array.Copy(message, offset, packet, 8, length);
            stream.Write(packet);
            if (last) break;
        }
    }

    // VERSION and ENCRYPTION = not supported, so the client logs in without TLS
    static byte[] PreLoginReply() =>
        [0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF, 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02];

    byte[] Login(byte[] login)
    {
        // The fields at 68 and 70 give the offset and character count of the database name. The
        // user name and password in LOGIN7 are never read, so any login is accepted once the
        // database opens; SQL Server checks them.
        string name = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
        try
        {
            database = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(postgreSql) { Database = name, Pooling = false }.ConnectionString);
            database.Open();
        }
        catch (Exception ex)
        {
            return [.. Error(ex is PostgresException pg ? pg.MessageText : ex.Message), .. Done(0x0002, 0, 0)];
        }
        var token = new BinaryWriter(new MemoryStream());
        string program = "dbAlign TDS listener";
        token.Write((byte)0xAD);
        token.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
        token.Write((byte)1);
        token.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        WriteBVarChar(token, program);
        token.Write(new byte[] { 15, 0, 0, 1 });
        return [.. ((MemoryStream)token.BaseStream).ToArray(), .. Done(0, 0, 0)];
    }

    // the text follows the ALL_HEADERS block, whose first u32 is its own length
    byte[] Batch(byte[] batch)
    {
        int headers = BitConverter.ToInt32(batch, 0);
        string sql = Rewrite(Encoding.Unicode.GetString(batch, headers, batch.Length - headers));
        var output = new BinaryWriter(new MemoryStream());
        try
        {
            using var command = new NpgsqlCommand(sql, database);
            using NpgsqlDataReader reader = command.ExecuteReader();
            bool more;
            do
            {
                long rows = reader.FieldCount > 0 ? WriteResultSet(output, reader) : 0;
                more = reader.NextResult();
                output.Write(Done(more ? (ushort)0x0011 : (ushort)0x0010, 0xC1, rows));
            } while (more);
        }
        catch (PostgresException ex)
        {
            return [.. Error(ex.MessageText), .. Done(0x0002, 0, 0)];
        }
        return ((MemoryStream)output.BaseStream).ToArray();
    }

    static string Rewrite(string sql)
    {
        var rewritten = new StringBuilder();
        bool inLiteral = false;
        foreach (char c in sql)
        {
            if (c == '\'') inLiteral = !inLiteral;
            if (!inLiteral && (c == '[' || c == ']')) rewritten.Append('"');
            else if (!inLiteral && c == '+') rewritten.Append("||");
            else rewritten.Append(c);
        }
        return rewritten.ToString();
    }

    // integers go as INTN, booleans as BITN and everything else as NVARCHAR(MAX) text
    static long WriteResultSet(BinaryWriter output, NpgsqlDataReader reader)
    {
        output.Write((byte)0x81);
        output.Write((ushort)reader.FieldCount);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            output.Write(0u);
            output.Write((ushort)0x0001);
            Type type = reader.GetFieldType(i);
            if (type == typeof(bool)) output.Write(new byte[] { 0x68, 1 });
            else if (type == typeof(long)) output.Write(new byte[] { 0x26, 8 });
            else if (type == typeof(int) || type == typeof(short) || type == typeof(uint)) output.Write(new byte[] { 0x26, 4 });
            else output.Write(new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 });
            WriteBVarChar(output, reader.GetName(i));
        }
        long rows = 0;
        for (; reader.Read(); rows++)
        {
            output.Write((byte)0xD1);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                object value = reader.GetValue(i);
                Type type = reader.GetFieldType(i);
                bool isNull = value is DBNull;
                if (type == typeof(bool)) output.Write(isNull ? new byte[] { 0 } : new byte[] { 1, (bool)value ? (byte)1 : (byte)0 });
                else if (type == typeof(long)) { output.Write((byte)(isNull ? 0 : 8)); if (!isNull) output.Write((long)value); }
                else if (type == typeof(int) || type == typeof(short) || type == typeof(uint)) { output.Write((byte)(isNull ? 0 : 4)); if (!isNull) output.Write(Convert.ToInt32(value)); }
                else if (isNull) output.Write(ulong.MaxValue);
                else
                {
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value));
                    output.Write((ulong)text.Length);
                    if (text.Length > 0) { output.Write(text.Length); output.Write(text); }
                    output.Write(0);
                }
            }
        }
        return rows;
    }

    static byte[] Error(string message)
    {
        var body = new BinaryWriter(new MemoryStream());
        // Every error goes out as number 50000 with class 16, whatever PostgreSQL raised; SQL
        // Server sends the number of the actual error.
        body.Write(50000);
        body.Write((byte)1);
        body.Write((byte)16);
        body.Write((ushort)message.Length);
        body.Write(Encoding.Unicode.GetBytes(message));
        WriteBVarChar(body, "dbAlign TDS listener");
        WriteBVarChar(body, "");
        body.Write(1);
        byte[] bytes = ((MemoryStream)body.BaseStream).ToArray();
        return [0xAA, (byte)bytes.Length, (byte)(bytes.Length >> 8), .. bytes];
    }

    static byte[] Done(ushort status, ushort command, long rows)
    {
        var done = new BinaryWriter(new MemoryStream());
        done.Write((byte)0xFD);
        done.Write(status);
        done.Write(command);
        done.Write(rows);
        return ((MemoryStream)done.BaseStream).ToArray();
    }

    static void WriteBVarChar(BinaryWriter output, string text)
    {
        output.Write((byte)text.Length);
        output.Write(Encoding.Unicode.GetBytes(text));
    }
}

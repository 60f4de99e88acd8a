// Stand-in for Microsoft SQL Server: listens on 127.0.0.1 (port 1433 unless another is given),
// speaks the TDS protocol (MS-TDS) to SqlClient and hands each statement to TSql (SQLite).
// Usage: SqlServer <schema.sql> [port]
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

var tsql = new TSql();
tsql.RunScript(File.ReadAllText(args[0]));
var listener = new TcpListener(IPAddress.Loopback, args.Length > 1 ? int.Parse(args[1]) : 1433);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on " + listener.LocalEndpoint);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Tds.Serve(client, tsql)) { IsBackground = true }.Start();
}

static class Tds
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public static void Serve(TcpClient client, TSql tsql)
    {
        using var stream = client.GetStream();
        var sesija = new Sesija();
        int packetSize = 4096;
        try
        {
            while (true)
            {
                var (type, data) = Read(stream);
                var ms = new MemoryStream();
                var w = new BinaryWriter(ms);
                switch (type)
                {
                    case 0x12: // PRELOGIN: VERSION, ENCRYPTION = NOT_SUP
                        w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                        break;
                    case 0x10: // LOGIN7
                        packetSize = Math.Max(512, BitConverter.ToInt32(data, 8));
                        // Only the database name is read from the login; user name and password
                        // are ignored, so any login to an existing database succeeds, where SQL
                        // Server would authenticate it.
                        sesija.Baza = Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, 68), 2 * BitConverter.ToUInt16(data, 70));
                        if (!tsql.HasDatabase(sesija.Baza))
                        {
                            Error(w, 4060, "Cannot open database \"" + sesija.Baza + "\" requested by the login. The login failed.");
                            Done(w, 0xFD, 2, 0);
                            break;
                        }
                        EnvChange(w, 1, sesija.Baza, "master");
                        Token(w, 0xE3, b => { b.Write((byte)7); b.Write((byte)5); b.Write(Collation); b.Write((byte)0); });
                        EnvChange(w, 4, packetSize.ToString(), "4096");
                        Token(w, 0xAD, b => { b.Write((byte)1); b.Write(new byte[] { 0x74, 0, 0, 4 }); BVarchar(b, "SQL Server stand-in"); b.Write(new byte[] { 16, 0, 0, 0 }); });
                        Done(w, 0xFD, 0, 0);
                        break;
                    case 0x01: // SQL batch: ALL_HEADERS, then the text
                        int h = BitConverter.ToInt32(data, 0);
                        Results(w, tsql.Execute(sesija, Encoding.Unicode.GetString(data, h, data.Length - h), new()), 0xFD);
                        Done(w, 0xFD, 0, 0);
                        break;
                    case 0x03: // RPC sp_executesql: @stmt, @params, then the parameters
                        var r = new BinaryReader(new MemoryStream(data));
                        // The procedure name or ID is skipped, so every RPC is run as
                        // sp_executesql whatever procedure it names, unlike SQL Server, which runs
                        // the named one.
                        r.ReadBytes(r.ReadInt32() - 4);
                        int nameLength = r.ReadUInt16();
                        if (nameLength == 0xFFFF) r.ReadUInt16(); else r.ReadBytes(2 * nameLength);
                        r.ReadUInt16();
                        string stmt = null;
                        var parametri = new Dictionary<string, object>();
                        for (int i = 0; r.BaseStream.Position < data.Length; i++)
                        {
                            string name = Encoding.Unicode.GetString(r.ReadBytes(2 * r.ReadByte()));
                            r.ReadByte();
                            object value = Value(r);
                            // Value 0 is the statement, and value 1, the @params declarations, is
                            // dropped; SQL Server reads those declarations to type the parameters.
                            if (i == 0) stmt = (string)value;
                            else if (i > 1) parametri[name] = value;
                        }
                        Results(w, tsql.Execute(sesija, stmt, parametri), 0xFF);
                        w.Write((byte)0x79); w.Write(0);
                        Done(w, 0xFE, 0, 0);
                        break;
                    case 0x0E: // Transaction manager request: ALL_HEADERS, then TM_BEGIN_XACT (5), TM_COMMIT_XACT (7) or TM_ROLLBACK_XACT (8)
                        int zahtjev = BitConverter.ToUInt16(data, BitConverter.ToInt32(data, 0));
                        tsql.Transaction(sesija, zahtjev == 5 ? "BEGIN" : zahtjev == 7 ? "COMMIT" : "ROLLBACK");
                        // ENVCHANGE 8 (begin) gives the 8-byte descriptor as the new value; 9 (commit) and 10 (rollback) as the old one
                        Token(w, 0xE3, b => { b.Write((byte)(zahtjev == 5 ? 8 : zahtjev == 7 ? 9 : 10)); if (zahtjev != 5) b.Write((byte)0); b.Write((byte)8); b.Write(1L); if (zahtjev == 5) b.Write((byte)0); });
                        Done(w, 0xFD, 0, 0);
                        break;
                    case 0x06: // ATTENTION
                        Done(w, 0xFD, 0x20, 0);
                        break;
                    default:
                        return;
                }
                Send(stream, ms.ToArray(), packetSize);
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        finally
        {
            if (sesija.Transakcija) tsql.Transaction(sesija, "ROLLBACK");
            client.Close();
        }
    }

    static (int, byte[]) Read(Stream stream)
    {
        var data = new MemoryStream();
        var header = new byte[8];
        int type;
        do
        {
            stream.ReadExactly(header);
            type = header[0];
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(body);
            data.Write(body);
        } while ((header[1] & 1) == 0);
        return (type, data.ToArray());
    }

    static void Send(Stream stream, byte[] data, int packetSize)
    {
        int offset = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(packetSize - 8, data.Length - offset);
            bool last = offset + n == data.Length;
            stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            stream.Write(data, offset, n);
            offset += n;
        } while (offset < data.Length);
    }

    static object Value(BinaryReader r) // NVARCHAR: the statement and the program's parameters
    {
        // Any value that isn't NVARCHAR throws NotSupportedException, which the connection loop
        // doesn't catch, while SQL Server accepts every parameter type.
        if (r.ReadByte() != 0xE7) throw new NotSupportedException("parameter type");
        r.ReadUInt16(); r.ReadBytes(5);
        int n = r.ReadUInt16();
        return n == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(n));
    }

    static void Results(BinaryWriter w, List<Result> results, byte done)
    {
        foreach (var result in results)
        {
            if (result.Error != null)
            {
                // Every failed statement is reported as error 50000 with severity 16, whatever the
                // cause, where SQL Server reports the actual error number.
                Error(w, 50000, result.Error);
                Done(w, done, 3, 0);
                continue;
            }
            if (result.Columns != null)
            {
                w.Write((byte)0x81); w.Write((ushort)result.Columns.Count);
                foreach (var c in result.Columns)
                {
                    w.Write(0); w.Write((ushort)1);
                    switch (c.Type)
                    {
                        case "int": w.Write((byte)0x26); w.Write((byte)4); break;
                        case "bit": w.Write((byte)0x68); w.Write((byte)1); break;
                        case "money": w.Write((byte)0x6E); w.Write((byte)8); break;
                        case "datetime": w.Write((byte)0x6F); w.Write((byte)8); break;
                        // Only int, bit, money and datetime columns keep their type; every other
                        // column goes out as nvarchar with its text cut at 8000 bytes, unlike SQL
                        // Server, which sends each column's own type.
                        default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); break;
                    }
                    BVarchar(w, c.Name);
                }
                foreach (var row in result.Rows)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < row.Length; i++) Cell(w, result.Columns[i].Type, row[i]);
                }
            }
            Done(w, done, 0x11, result.Count);
        }
    }

    static void Cell(BinaryWriter w, string type, object v)
    {
        var inv = CultureInfo.InvariantCulture;
        if (v == null || v is DBNull)
        {
            if (type == "nvarchar") w.Write((ushort)0xFFFF); else w.Write((byte)0);
            return;
        }
        switch (type)
        {
            case "int": w.Write((byte)4); w.Write(Convert.ToInt32(v, inv)); break;
            case "bit": w.Write((byte)1); w.Write((byte)(Convert.ToInt64(v, inv) != 0 ? 1 : 0)); break;
            case "money":
                long m = (long)(Convert.ToDecimal(v, inv) * 10000);
                w.Write((byte)8); w.Write((int)(m >> 32)); w.Write((uint)m);
                break;
            case "datetime": // '' reads back as 1900-01-01, as SQL Server converts it
                var d = v is string s && s == "" ? new DateTime(1900, 1, 1) : Convert.ToDateTime(v, inv);
                w.Write((byte)8); w.Write((d.Date - new DateTime(1900, 1, 1)).Days); w.Write((uint)(d.TimeOfDay.Ticks * 300 / TimeSpan.TicksPerSecond));
                break;
            default:
                var bytes = Encoding.Unicode.GetBytes(Convert.ToString(v, inv));
                w.Write((ushort)Math.Min(bytes.Length, 8000)); w.Write(bytes, 0, Math.Min(bytes.Length, 8000));
                break;
        }
    }

    static void Token(BinaryWriter w, byte type, Action<BinaryWriter> body)
    {
        var ms = new MemoryStream();
        body(new BinaryWriter(ms));
        w.Write(type); w.Write((ushort)ms.Length); w.Write(ms.ToArray());
    }

    static void EnvChange(BinaryWriter w, byte type, string value, string old) =>
        Token(w, 0xE3, b => { b.Write(type); BVarchar(b, value); BVarchar(b, old); });

    static void Error(BinaryWriter w, int number, string message) =>
        Token(w, 0xAA, b =>
        {
            b.Write(number); b.Write((byte)1); b.Write((byte)16);
            b.Write((ushort)message.Length); b.Write(Encoding.Unicode.GetBytes(message));
            BVarchar(b, ""); BVarchar(b, ""); b.Write(1);
        });

    static void Done(BinaryWriter w, byte token, ushort status, long count)
    {
        w.Write(token); w.Write(status); w.Write((ushort)0); w.Write(count);
    }

    static void BVarchar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s));
    }
}

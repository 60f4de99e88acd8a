// Stand-in for Microsoft SQL Server: runs the T-SQL that vellaVan sends on SQLite (Microsoft.Data.Sqlite),
// one in-memory SQLite database per SQL Server database. It understands that T-SQL and no more:
// batches of statements with no separator, declare, select @v = ..., if exists(...) ... else ...,
// insert, update, delete, select, transactions (begun, committed, rolled back through TDS), and for the
// schema script CREATE DATABASE, USE, CREATE TABLE and GO.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

public class Sesija
{
    public string Baza;
    public Dictionary<string, object> Varijable = new();
    public bool Transakcija;
}

public record Column(string Name, string Type);

public class Result
{
    public List<Column> Columns;
    public List<object[]> Rows;
    public int Count;
    public string Error;
}

public class TSql
{
    static readonly Regex TokenRe = new(@"--[^\n]*|'(?:[^']|'')*'|\[[^\]]*\]|@\w+|\d+(?:\.\d+)?|\w+|<>|<=|>=|!=|\S");
    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase) { "DECLARE", "SELECT", "IF", "ELSE", "INSERT", "UPDATE", "DELETE", "CREATE", "USE" };
    readonly Dictionary<string, SqliteConnection> baze = new(StringComparer.OrdinalIgnoreCase);

    public bool HasDatabase(string baza) => baze.ContainsKey(baza);

    public void RunScript(string script)
    {
        var sesija = new Sesija();
        foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            foreach (var result in Execute(sesija, batch, new()))
                if (result.Error != null) throw new InvalidOperationException(result.Error);
    }

    public List<Result> Execute(Sesija sesija, string sql, Dictionary<string, object> varijable)
    {
        lock (this)
        {
            var results = new List<Result>();
            sesija.Varijable = varijable;
            var statements = Split(sql);
            try
            {
                for (int i = 0; i < statements.Count;) i = Run(sesija, statements, i, true, results);
            }
            catch (Exception ex)
            {
                results.Add(new Result { Error = ex.Message });
            }
            return results;
        }
    }

    // BEGIN holds the lock until COMMIT or ROLLBACK, so that other sessions wait for the transaction as SQL Server's locks make them.
    public void Transaction(Sesija sesija, string naredba)
    {
        // Because the lock is on the whole TSql object, an open transaction blocks every session
        // on every database, even sessions that touch other tables, whereas SQL Server locks only
        // the rows, pages or tables involved.
        if (naredba == "BEGIN") Monitor.Enter(this);
        using (var cmd = baze[sesija.Baza].CreateCommand())
        {
            cmd.CommandText = naredba;
            cmd.ExecuteNonQuery();
        }
        sesija.Transakcija = naredba == "BEGIN";
        if (naredba != "BEGIN") Monitor.Exit(this);
    }

    static List<List<string>> Split(string sql)
    {
        var statements = new List<List<string>>();
        List<string> current = null;
        int depth = 0;
        foreach (Match m in TokenRe.Matches(sql))
        {
            string t = m.Value;
            if (t.StartsWith("--")) continue;
            if (t == ";") { current = null; continue; }
            if (current == null || current.Count > 0 && depth == 0 && Keywords.Contains(t))
                statements.Add(current = new List<string>());
            depth += t == "(" ? 1 : t == ")" ? -1 : 0;
            current.Add(t);
        }
        return statements;
    }

    // Runs (or with run false, only steps over) the statement at i, an IF with its branches; returns the next index.
    int Run(Sesija sesija, List<List<string>> statements, int i, bool run, List<Result> results)
    {
        var t = statements[i];
        if (Is(t[0], "IF"))
        {
            bool condition = run && Convert.ToInt64(Scalar(sesija, "SELECT CASE WHEN " + Join(t, 1) + " THEN 1 ELSE 0 END")) == 1;
            int next = Run(sesija, statements, i + 1, condition, results);
            if (next < statements.Count && statements[next].Count == 1 && Is(statements[next][0], "ELSE"))
                next = Run(sesija, statements, next + 1, run && !condition, results);
            return next;
        }
        if (run) Statement(sesija, t, results);
        return i + 1;
    }

    void Statement(Sesija sesija, List<string> t, List<Result> results)
    {
        if (Is(t[0], "DECLARE"))
        {
            int eq = t.IndexOf("=");
            sesija.Varijable[t[1]] = eq < 0 ? null : Scalar(sesija, "SELECT " + Join(t, eq + 1));
        }
        else if (Is(t[0], "SELECT") && t.Count > 2 && t[1].StartsWith("@") && t[2] == "=")
        {
            var rows = Query(sesija, "SELECT " + Join(t, 3)).Rows;
            if (rows.Count > 0) sesija.Varijable[t[1]] = rows[^1][0];
        }
        else if (Is(t[0], "SELECT"))
            results.Add(Query(sesija, Join(t, 0)));
        else if (Is(t[0], "USE"))
            sesija.Baza = Name(t[1]);
        else if (Is(t[0], "CREATE") && Is(t[1], "DATABASE"))
        {
            var baza = new SqliteConnection("Data Source=:memory:");
            baza.Open();
            // This format always converts its value to decimal and formats it in the invariant
            // culture, so dates and a culture argument, both of which SQL Server's FORMAT accepts,
            // are not supported.
            baza.CreateFunction("format", (object v, string format) => Convert.ToDecimal(v, CultureInfo.InvariantCulture).ToString(format, CultureInfo.InvariantCulture));
            baze[Name(t[2])] = baza;
        }
        else
        {
            using var cmd = Command(sesija, Join(t, 0));
            results.Add(new Result { Count = cmd.ExecuteNonQuery() });
        }
    }

    Result Query(Sesija sesija, string sql)
    {
        using var cmd = Command(sesija, sql);
        using var reader = cmd.ExecuteReader();
        var result = new Result { Columns = new(), Rows = new() };
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            result.Rows.Add(row);
        }
        for (int i = 0; i < reader.FieldCount; i++)
        {
            string type = reader.GetDataTypeName(i).ToLowerInvariant();
            var values = result.Rows.Select(r => r[i]).ToList();
            // Where SQLite gives no declared type, the type is guessed from the returned values,
            // so an empty or all-null column reports nvarchar, whereas SQL Server reports the
            // column's declared type.
            type = type switch
            {
                "int" or "bit" or "money" or "nvarchar" => type,
                "smalldatetime" or "datetime" => "datetime",
                _ => values.Any(v => v is long) && values.All(v => v is long || v is DBNull) ? "int" : "nvarchar",
            };
            result.Columns.Add(new Column(reader.GetName(i), type));
        }
        result.Count = result.Rows.Count;
        return result;
    }

    object Scalar(Sesija sesija, string sql)
    {
        using var cmd = Command(sesija, sql);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    SqliteCommand Command(Sesija sesija, string sql)
    {
        if (sesija.Baza == null || !baze.ContainsKey(sesija.Baza)) throw new InvalidOperationException("Database '" + sesija.Baza + "' does not exist.");
        var cmd = baze[sesija.Baza].CreateCommand();
        cmd.CommandText = sql;
        foreach (var v in sesija.Varijable) cmd.Parameters.AddWithValue(v.Key, v.Value ?? DBNull.Value);
        return cmd;
    }

    // T-SQL to SQLite: ISNULL -> IFNULL, + beside a string -> ||
    static string Join(List<string> t, int from)
    {
        var sql = new List<string>();
        for (int i = from; i < t.Count; i++)
        {
            // Only a + next to a string literal becomes ||; a + between two string columns or
            // variables stays SQLite's numeric addition, where SQL Server would concatenate.
            if (Is(t[i], "ISNULL")) sql.Add("IFNULL");
            else if (t[i] == "+" && (t[i - 1].StartsWith("'") || i + 1 < t.Count && t[i + 1].StartsWith("'"))) sql.Add("||");
            else sql.Add(t[i]);
        }
        return string.Join(" ", sql);
    }

    static bool Is(string token, string keyword) => string.Equals(token, keyword, StringComparison.OrdinalIgnoreCase);

    static string Name(string token) => token.Trim('[', ']');
}

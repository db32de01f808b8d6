// Stand-in for SQL Server for the Wellebex tests/start: translates the T-SQL the program sends
// into PostgreSQL by general rules over a token stream (never per table or per statement):
//   SELECT TOP n / TOP (n) ...         -> SELECT ... LIMIT n   (at the end of that query or subquery)
//   name = expr (select list)          -> expr AS name; a mixed-case alias is quoted to keep its case
//   ISNULL(a, b)                       -> COALESCE(a, b)
//   CONVERT(char|varchar(n), x, 104)   -> to_char(x, 'DD.MM.YYYY')
//   CONVERT(datetime, x, 104)          -> to_timestamp(x, 'DD.MM.YYYY')::timestamp
//   IDENT_CURRENT('t')                 -> last value of t's serial/identity sequence (0 before the first row)
//   SCOPE_IDENTITY()                   -> lastval(): the identity the session's last insert got
//   ... OUTPUT inserted.c ...          -> ... RETURNING c
//   DELETE t WHERE ...                 -> DELETE FROM t WHERE ...
//   N'text'                            -> 'text'
//   @name (sp_executesql parameters)   -> $1, $2, ... in order of first use
// A batch is split into statements at ';' outside literals. dbo. stays (schema dbo is on the search path).
using System.Text;

namespace SqlServerStandIn;

static class Translator
{
    /// <summary>A token: Kind is 'w' word/number, 's' string literal, 'q' quoted identifier, 'p' punctuation, ' ' blank.</summary>
    public readonly record struct Tok(char Kind, string Text)
    {
        public bool Is(string word) => Kind == 'w' && Text.Equals(word, StringComparison.OrdinalIgnoreCase);
        public bool IsP(string p) => Kind == 'p' && Text == p;
    }

    static readonly HashSet<string> SelectListEnd = new(StringComparer.OrdinalIgnoreCase)
        { "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT", "INTO" };
    static readonly HashSet<string> OutputEnd = new(StringComparer.OrdinalIgnoreCase)
        { "WHERE", "FROM", "VALUES", "SELECT", "DEFAULT" };

    public static List<List<Tok>> Split(string sql)
    {
        var statements = new List<List<Tok>> { new() };
        foreach (Tok t in Lex(sql))
            if (t.IsP(";")) statements.Add(new()); else statements[^1].Add(t);
        return statements.Where(s => s.Any(t => t.Kind != ' ')).ToList();
    }

    public static string FirstWord(List<Tok> statement) =>
        statement.FirstOrDefault(t => t.Kind != ' ').Text?.ToUpperInvariant() ?? "";

    static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        int i = 0;
        char At(int k) => k < s.Length ? s[k] : '\0';
        bool WordChar(char c) => char.IsLetterOrDigit(c) || c is '_' or '@' or '#' or '$';
        while (i < s.Length)
        {
            char c = s[i];
            int start = i;
            if (char.IsWhiteSpace(c) || (c == '-' && At(i + 1) == '-') || (c == '/' && At(i + 1) == '*'))
            {
                if (c == '-') i = s.IndexOf('\n', i) is var e1 && e1 < 0 ? s.Length : e1;
                else if (c == '/') i = s.IndexOf("*/", i + 2, StringComparison.Ordinal) is var e2 && e2 < 0 ? s.Length : e2 + 2;
                else while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if (r.Count == 0 || r[^1].Kind != ' ') r.Add(new(' ', " "));
            }
            else if (c == '\'' || (c is 'N' or 'n' && At(i + 1) == '\''))
            {
                if (c != '\'') start = ++i; // N'..' -> '..'
                for (i++; i < s.Length; i++)
                    if (s[i] == '\'') { if (At(i + 1) == '\'') i++; else { i++; break; } }
                r.Add(new('s', s[start..i]));
            }
            else if (c == '"')
            {
                i = s.IndexOf('"', i + 1) is var e3 && e3 < 0 ? s.Length : e3 + 1;
                r.Add(new('q', s[start..i]));
            }
            else if (WordChar(c))
            {
                while (i < s.Length && (WordChar(s[i]) || (char.IsDigit(c) && s[i] == '.'))) i++;
                r.Add(new('w', s[start..i]));
            }
            else r.Add(new('p', s[i++].ToString()));
        }
        return r;
    }

    /// <summary>Translates one statement; pars maps sp_executesql parameter names (lower case, no '@').</summary>
    public static (string Sql, List<Param> Args) Translate(List<Tok> statement, Dictionary<string, Param>? pars)
    {
        var x = new Emitter(statement, pars);
        string sql = x.Emit(0, statement.Count).Trim();
        if (x.Returning != null) sql += " RETURNING " + x.Returning;
        return (sql, x.Args);
    }

    sealed class Emitter(List<Tok> t, Dictionary<string, Param>? pars)
    {
        public readonly List<Param> Args = new();
        public string? Returning;

        int Next(int i, int end)
        {
            for (i++; i < end && t[i].Kind == ' '; i++) { }
            return i;
        }

        /// <summary>Index of the ')' matching the '(' at open.</summary>
        int Close(int open, int end)
        {
            for (int i = open, depth = 0; i < end; i++)
                if (t[i].IsP("(")) depth++;
                else if (t[i].IsP(")") && --depth == 0) return i;
            throw new NotSupportedException("unbalanced parentheses");
        }

        /// <summary>Ranges between top-level commas in [a, b).</summary>
        List<(int A, int B)> Commas(int a, int b)
        {
            var parts = new List<(int, int)>();
            int depth = 0, s = a;
            for (int i = a; i < b; i++)
                if (t[i].IsP("(")) depth++;
                else if (t[i].IsP(")")) depth--;
                else if (depth == 0 && t[i].IsP(",")) { parts.Add((s, i)); s = i + 1; }
            parts.Add((s, b));
            return parts;
        }

        string Raw(int a, int b) => string.Concat(t.Skip(a).Take(b - a).Select(k => k.Text)).Trim();

        public string Emit(int a, int b)
        {
            var sb = new StringBuilder();
            var limits = new Dictionary<int, string>(); // TOP counts waiting for the end of their query, by depth
            int depth = 0;
            for (int i = a; i < b; i++)
            {
                Tok k = t[i];
                int j = Next(i, b);
                bool call = j < b && t[j].IsP("(");
                if (k.IsP("(")) depth++;
                else if (k.IsP(")"))
                {
                    if (limits.Remove(depth, out string? n)) sb.Append(" LIMIT ").Append(n);
                    depth--;
                }
                else if (k.Is("SELECT")) { i = Select(sb, i, b, depth, limits); continue; }
                else if (k.Is("ISNULL") && call) { sb.Append("COALESCE"); continue; }
                else if (k.Is("CONVERT") && call) { i = Convert(sb, j, b); continue; }
                else if (k.Is("IDENT_CURRENT") && call) { i = IdentCurrent(sb, j, b); continue; }
                else if (k.Is("SCOPE_IDENTITY") && call) { sb.Append("lastval"); continue; }
                else if (k.Is("OUTPUT")) { i = Output(i, b); continue; }
                else if (k.Is("DELETE") && PrevToken(i, -1) == null) // the statement's verb
                {
                    sb.Append(k.Text);
                    if (j < b && !t[j].Is("FROM")) sb.Append(" FROM");
                    continue;
                }
                else if (k.Kind == 'w' && k.Text[0] == '@' && pars != null
                         && pars.TryGetValue(k.Text[1..].ToLowerInvariant(), out Param? p))
                {
                    int slot = Args.IndexOf(p);
                    if (slot < 0) { Args.Add(p); slot = Args.Count - 1; }
                    sb.Append('$').Append(slot + 1);
                    continue;
                }
                sb.Append(k.Text);
            }
            foreach (string n in limits.Values) sb.Append(" LIMIT ").Append(n);
            return sb.ToString();
        }

        /// <summary>SELECT [TOP n] list: records the LIMIT and rewrites the select-list items.</summary>
        int Select(StringBuilder sb, int i, int b, int depth, Dictionary<int, string> limits)
        {
            sb.Append(t[i].Text).Append(' ');
            int s = Next(i, b);
            if (s < b && t[s].Is("TOP"))
            {
                int n = Next(s, b);
                if (t[n].IsP("(")) { limits[depth] = Raw(n + 1, Close(n, b)); s = Next(Close(n, b), b); }
                else { limits[depth] = t[n].Text; s = Next(n, b); }
            }
            int e = s;
            for (int d = 0; e < b; e++)
            {
                if (t[e].IsP("(")) d++;
                else if (t[e].IsP(")") && --d < 0) break;
                else if (d == 0 && t[e].Kind == 'w' && SelectListEnd.Contains(t[e].Text)) break;
            }
            var items = new List<string>();
            foreach (var (x, y) in Commas(s, e))
            {
                int f = Next(x - 1, y), last = y - 1;
                if (f >= y) continue;
                while (last > f && t[last].Kind == ' ') last--;
                int eq = Next(f, y);
                if (t[f].Kind == 'w' && eq < y && t[eq].IsP("=") && Next(eq, y) < y && !t[Next(eq, y)].IsP("="))
                    items.Add(Emit(eq + 1, y).Trim() + " AS " + Alias(t[f].Text));
                else if (last > f && t[last].Kind == 'w' && PrevToken(last, f) is int asAt && t[asAt].Is("AS"))
                    items.Add(Emit(x, asAt).Trim() + " AS " + Alias(t[last].Text));
                else
                    items.Add(Emit(x, y).Trim());
            }
            sb.Append(string.Join(", ", items)).Append(' ');
            return e - 1;
        }

        int? PrevToken(int i, int floor)
        {
            for (i--; i > floor && t[i].Kind == ' '; i--) { }
            return i > floor ? i : null;
        }

        static string Alias(string name) => name.Any(char.IsUpper) ? $"\"{name}\"" : name;

        /// <summary>CONVERT(type, expr, 104): the dd.mm.yyyy date style.</summary>
        int Convert(StringBuilder sb, int open, int b)
        {
            int close = Close(open, b);
            var args = Commas(open + 1, close);
            string type = args.Count == 3 ? Raw(args[0].A, args[0].B).ToUpperInvariant() : "";
            string style = args.Count == 3 ? Raw(args[2].A, args[2].B) : "";
            string expr = args.Count == 3 ? Emit(args[1].A, args[1].B).Trim() : "";
            if (style == "104" && (type.StartsWith("CHAR") || type.StartsWith("VARCHAR") || type.StartsWith("NCHAR") || type.StartsWith("NVARCHAR")))
                sb.Append($"to_char({expr}, 'DD.MM.YYYY')");
            else if (style == "104" && type is "DATETIME" or "DATE" or "SMALLDATETIME")
                sb.Append($"to_timestamp({expr}, 'DD.MM.YYYY')::timestamp");
            else
                throw new NotSupportedException($"the stand-in does not translate CONVERT({Raw(open + 1, close)})");
            return close;
        }

        /// <summary>IDENT_CURRENT('t'): the table's serial/identity sequence, found through pg_attribute.</summary>
        int IdentCurrent(StringBuilder sb, int open, int b)
        {
            int close = Close(open, b);
            string table = Raw(open + 1, close);
            sb.Append($"(SELECT COALESCE(pg_sequence_last_value(pg_get_serial_sequence({table}, attname)::regclass), 0) " +
                      $"FROM pg_attribute WHERE attrelid = {table}::regclass AND attnum > 0 " +
                      $"AND pg_get_serial_sequence({table}, attname) IS NOT NULL LIMIT 1)");
            return close;
        }

        /// <summary>OUTPUT inserted.c, ... is removed here and added as RETURNING c, ... at the end.</summary>
        int Output(int i, int b)
        {
            int e = Next(i, b);
            while (e < b && !(t[e].Kind == 'w' && OutputEnd.Contains(t[e].Text))) e++;
            var cols = Commas(Next(i, b), e).Select(c => Raw(c.A, c.B))
                .Select(c => c.StartsWith("inserted.", StringComparison.OrdinalIgnoreCase) ? c[9..]
                    : c.StartsWith("deleted.", StringComparison.OrdinalIgnoreCase) ? c[8..] : c);
            Returning = string.Join(", ", cols);
            return e - 1;
        }
    }
}

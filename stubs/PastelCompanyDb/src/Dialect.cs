// Stand-in for the accounting program's company database engine: rewrites the constructs of its
// SQL dialect that MariaDB refuses into MariaDB's own, and leaves all else as it was written:
//   SELECT TOP n ...            -> SELECT ... LIMIT n
//   CONVERT(x, SQL_CHAR)        -> CONVERT(x, CHAR)    (SQL_BIT: ToBit(x), schema.sql's; SQL_INTEGER: SIGNED ...)
//   ISNULL(x, y)                -> IFNULL(x, y)
//   a + 'text' + RTRIM(b)       -> CONCAT(a, 'text', RTRIM(b))   (a + chain with a text operand)
//   {CALL proc(?, ?)}           -> CALL proc(?, ?)
//   Interval (a column)         -> `Interval`          (a name that MariaDB keeps as a keyword; not before a number)
// IF(c, a, b), @@IDENTITY and single-quoted aliases are MariaDB's too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PastelCompanyDb
{
    public static class Dialect
    {
        private enum Kind { Space, Text, Name, Number, Symbol }

        private class Token
        {
            public Kind Kind;
            public string Value;
            public Token(Kind kind, string value) { Kind = kind; Value = value; }
            public bool Is(string s) { return string.Equals(Value, s, StringComparison.OrdinalIgnoreCase); }
            public override string ToString() { return Value; }
        }

        private static readonly HashSet<string> TextFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "RTRIM", "LTRIM", "TRIM", "LEFT", "RIGHT", "SUBSTRING", "SUBSTR", "UPPER", "LOWER", "UCASE", "LCASE", "CONCAT", "CHAR", "SPACE", "REPLACE" };

        /// <summary>Column names of the accounting database that are keywords to MariaDB.</summary>
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Interval" };

        private static readonly Dictionary<string, string> ConvertTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "SQL_CHAR", "CHAR" }, { "SQL_VARCHAR", "CHAR" }, { "SQL_WCHAR", "CHAR" }, { "SQL_WVARCHAR", "CHAR" }, { "SQL_LONGVARCHAR", "CHAR" },
            { "SQL_INTEGER", "SIGNED" }, { "SQL_SMALLINT", "SIGNED" }, { "SQL_BIGINT", "SIGNED" }, { "SQL_TINYINT", "SIGNED" },
            { "SQL_DECIMAL", "DECIMAL(30,10)" }, { "SQL_NUMERIC", "DECIMAL(30,10)" }, { "SQL_DOUBLE", "DOUBLE" }, { "SQL_FLOAT", "DOUBLE" }, { "SQL_REAL", "DOUBLE" },
            { "SQL_DATE", "DATE" }, { "SQL_TYPE_DATE", "DATE" }, { "SQL_TIMESTAMP", "DATETIME" }, { "SQL_TYPE_TIMESTAMP", "DATETIME" },
        };

        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            List<Token> tokens = Tokenize(sql);
            tokens = CallEscape(tokens);
            tokens = Top(tokens);
            // A keyword followed by a number is MariaDB's own (INTERVAL 10 DAY), not the column.
            for (int i = 0; i < tokens.Count; i++)
                if (tokens[i].Kind == Kind.Name && Keywords.Contains(tokens[i].Value) && !(Next(tokens, i + 1) is int n && n >= 0 && tokens[n].Kind == Kind.Number))
                    tokens[i].Value = "`" + tokens[i].Value + "`";
            tokens = Level(tokens);
            return string.Concat(tokens.Select(t => t.Value));
        }

        private static List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c)) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; list.Add(new Token(Kind.Space, s.Substring(start, i - start))); }
                else if (c == '\'' || c == '"' || c == '`')
                {
                    i++;
                    while (i < s.Length) { if (s[i] == c) { if (i + 1 < s.Length && s[i + 1] == c) i += 2; else { i++; break; } } else i++; }
                    list.Add(new Token(c == '\'' ? Kind.Text : Kind.Name, s.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '$' || c == '#')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '$' || s[i] == '#')) i++;
                    list.Add(new Token(Kind.Name, s.Substring(start, i - start)));
                }
                else if (char.IsDigit(c)) { while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++; list.Add(new Token(Kind.Number, s.Substring(start, i - start))); }
                else { i++; list.Add(new Token(Kind.Symbol, c.ToString())); }
            }
            return list;
        }

        /// <summary>{CALL proc(...)} loses its braces.</summary>
        private static List<Token> CallEscape(List<Token> t)
        {
            int open = t.FindIndex(x => x.Kind != Kind.Space);
            if (open < 0 || !t[open].Is("{")) return t;
            int word = Next(t, open + 1);
            int close = t.FindLastIndex(x => x.Kind != Kind.Space);
            if (word < 0 || !t[word].Is("CALL") || !t[close].Is("}")) return t;
            t.RemoveAt(close);
            t.RemoveAt(open);
            return t;
        }

        /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n.</summary>
        private static List<Token> Top(List<Token> t)
        {
            int select = Next(t, 0);
            if (select < 0 || !t[select].Is("SELECT")) return t;
            int top = Next(t, select + 1);
            if (top >= 0 && t[top].Is("DISTINCT")) top = Next(t, top + 1);
            if (top < 0 || !t[top].Is("TOP")) return t;
            int n = Next(t, top + 1);
            if (n < 0 || t[n].Kind != Kind.Number) return t;
            string count = t[n].Value;
            int after = n + 1 < t.Count && t[n + 1].Kind == Kind.Space ? n + 2 : n + 1;
            t.RemoveRange(top, after - top);
            int end = t.Count;
            while (end > 0 && (t[end - 1].Kind == Kind.Space || t[end - 1].Is(";"))) end--;
            t.Insert(end, new Token(Kind.Symbol, " LIMIT " + count));
            return t;
        }

        private static int Next(List<Token> t, int from)
        {
            for (int i = from; i < t.Count; i++) if (t[i].Kind != Kind.Space) return i;
            return -1;
        }

        private static int Matching(List<Token> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")") && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        /// <summary>One operand of an expression: its tokens and whether it yields text.</summary>
        private class Primary
        {
            public List<Token> Tokens;
            public bool IsText;
        }

        /// <summary>Rewrites one parenthesis level: its operands first (functions and nested
        /// levels), then each chain of operands joined by '+' that has a text operand.</summary>
        private static List<Token> Level(List<Token> t)
        {
            var items = new List<object>();
            int i = 0;
            while (i < t.Count)
            {
                Primary p = ReadPrimary(t, ref i);
                if (p != null) items.Add(p); else items.Add(t[i++]);
            }
            var output = new List<Token>();
            for (int k = 0; k < items.Count; k++)
            {
                if (!(items[k] is Primary first)) { output.Add((Token)items[k]); continue; }
                var chain = new List<Primary> { first };
                int last = k;
                int j = k + 1;
                while (true)
                {
                    int plus = SkipSpace(items, j);
                    if (plus >= items.Count || !(items[plus] is Token op) || !op.Is("+")) break;
                    int operand = SkipSpace(items, plus + 1);
                    if (operand >= items.Count || !(items[operand] is Primary next)) break;
                    chain.Add(next);
                    last = operand;
                    j = operand + 1;
                }
                if (chain.Count > 1 && chain.Any(p => p.IsText))
                {
                    output.Add(new Token(Kind.Name, "CONCAT"));
                    output.Add(new Token(Kind.Symbol, "("));
                    for (int c = 0; c < chain.Count; c++)
                    {
                        if (c > 0) output.Add(new Token(Kind.Symbol, ", "));
                        output.AddRange(chain[c].Tokens);
                    }
                    output.Add(new Token(Kind.Symbol, ")"));
                    k = last;
                }
                else output.AddRange(first.Tokens);
            }
            return output;
        }

        private static int SkipSpace(List<object> items, int from)
        {
            while (from < items.Count && items[from] is Token t && t.Kind == Kind.Space) from++;
            return from;
        }

        private static Primary ReadPrimary(List<Token> t, ref int i)
        {
            Token first = t[i];
            if (first.Kind == Kind.Text) { i++; return new Primary { Tokens = new List<Token> { first }, IsText = true }; }
            if (first.Kind == Kind.Number) { i++; return new Primary { Tokens = new List<Token> { first } }; }
            if (first.Is("("))
            {
                int close = Matching(t, i);
                List<Token> inner = Level(t.GetRange(i + 1, Math.Max(0, close - i - 1)));
                i = close + 1;
                var tokens = new List<Token> { first };
                tokens.AddRange(inner);
                tokens.Add(new Token(Kind.Symbol, ")"));
                return new Primary { Tokens = tokens, IsText = Next(inner, 0) >= 0 && inner[Next(inner, 0)].Is("CONCAT") };
            }
            if (first.Kind != Kind.Name) return null;
            // A name, dotted names, or a function call.
            int end = i + 1;
            while (end + 1 < t.Count && t[end].Is(".") && t[end + 1].Kind == Kind.Name) end += 2;
            int paren = end;
            while (paren < t.Count && t[paren].Kind == Kind.Space) paren++;
            if (end == i + 1 && paren < t.Count && t[paren].Is("("))
            {
                int close = Matching(t, paren);
                List<List<Token>> args = Arguments(t.GetRange(paren + 1, Math.Max(0, close - paren - 1)));
                i = close + 1;
                return Call(first, args, first.Is("IF") ? new List<Token>() : t.GetRange(end, paren - end));
            }
            var name = t.GetRange(i, end - i);
            i = end;
            return new Primary { Tokens = name };
        }

        private static List<List<Token>> Arguments(List<Token> inner)
        {
            var args = new List<List<Token>>();
            var current = new List<Token>();
            int depth = 0;
            foreach (Token tok in inner)
            {
                if (tok.Is("(")) depth++;
                if (tok.Is(")")) depth--;
                if (tok.Is(",") && depth == 0) { args.Add(current); current = new List<Token>(); continue; }
                current.Add(tok);
            }
            if (current.Count > 0 || args.Count > 0) args.Add(current);
            return args.Select(Level).ToList();
        }

        private static Primary Call(Token name, List<List<Token>> args, List<Token> space)
        {
            string fn = name.Value;
            bool isText = TextFunctions.Contains(fn);
            if (name.Is("ISNULL") && args.Count == 2) fn = "IFNULL";
            if (name.Is("CONVERT") && args.Count == 2)
            {
                string type = string.Concat(args[1].Select(x => x.Value)).Trim();
                string target;
                if (type.Equals("SQL_BIT", StringComparison.OrdinalIgnoreCase))
                {
                    var b = new List<Token> { new Token(Kind.Symbol, "ToBit(") };
                    b.AddRange(args[0]);
                    b.Add(new Token(Kind.Symbol, ")"));
                    return new Primary { Tokens = b };
                }
                if (ConvertTypes.TryGetValue(type, out target))
                {
                    args[1] = new List<Token> { new Token(Kind.Symbol, " " + target) };
                    isText = target == "CHAR";
                }
            }
            var tokens = new List<Token> { new Token(Kind.Name, fn) };
            tokens.AddRange(space);
            tokens.Add(new Token(Kind.Symbol, "("));
            for (int a = 0; a < args.Count; a++)
            {
                if (a > 0) tokens.Add(new Token(Kind.Symbol, ","));
                tokens.AddRange(args[a]);
            }
            tokens.Add(new Token(Kind.Symbol, ")"));
            return new Primary { Tokens = tokens, IsText = isText };
        }
    }
}

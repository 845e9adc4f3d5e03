// Stand-in part of Brinolor.DbLink: turns the SQL Server (T-SQL) forms of the program's SQL into MariaDB's before they are sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brinolor.DbLink
{
    /// <summary>
    /// The program writes its SQL for SQL Server. MariaDB runs most of it as it is; these forms are rewritten:
    /// <list type="bullet">
    /// <item><c>SELECT TOP n …</c> → <c>SELECT … LIMIT n</c></item>
    /// <item><c>a + 'x' + b</c> (joining text) → <c>CONCAT(a, 'x', b)</c></item>
    /// <item><c>CAST(x AS NVARCHAR(n))</c> → <c>CAST(x AS CHAR(n))</c></item>
    /// <item><c>alias = CASE … END</c> in a select list → <c>CASE … END AS alias</c></item>
    /// <item><c>dbo.</c> before a name → dropped; <c>[name]</c> → <c>`name`</c></item>
    /// <item><c>DELETE table WHERE …</c> → <c>DELETE FROM table WHERE …</c></item>
    /// <item><c>sum (x)</c> (space before the bracket of an aggregate) → <c>sum(x)</c></item>
    /// <item>statements following each other without separator → separated by <c>;</c></item>
    /// <item>a backslash in a text literal stays a backslash (MariaDB would read it as an escape)</item>
    /// </list>
    /// </summary>
    internal static class TSqlDialect
    {
        private enum Kind { Space, Comment, Word, Number, Text, Symbol }

        private sealed class Node
        {
            public Kind Kind;
            public string Text;
            /// <summary>Set for a bracketed group "( … )" or a "CASE … END" block: Text is the opener.</summary>
            public List<Node> Children;
            public string Close;

            public bool IsGroup { get { return Children != null; } }
            public bool IsParen { get { return IsGroup && Text == "("; } }
            public bool IsCase { get { return IsGroup && Text != "("; } }
            public bool IsSignificant { get { return IsGroup || (Kind != Kind.Space && Kind != Kind.Comment); } }
            public string Upper { get { return !IsGroup && Kind == Kind.Word ? Text.ToUpperInvariant() : null; } }
        }

        private static readonly HashSet<string> ChainEnds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "SET", "THEN", "WHEN", "ELSE", "END", "AS", "ON", "BY",
            "HAVING", "IN", "LIKE", "IS", "BETWEEN", "JOIN", "UNION", "ALL", "ORDER", "GROUP", "VALUES", "INTO",
            "UPDATE", "DELETE", "INSERT", "DISTINCT", "TOP", "LIMIT", "ASC", "DESC", "EXISTS"
        };

        private static readonly HashSet<string> TextFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SUBSTRING", "LEFT", "RIGHT", "LTRIM", "RTRIM", "UPPER", "LOWER", "REPLACE", "CONCAT"
        };

        private static readonly HashSet<string> Aggregates = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SUM", "COUNT", "MAX", "MIN", "AVG"
        };

        private static readonly HashSet<string> TextTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NVARCHAR", "VARCHAR", "NCHAR", "CHAR", "NTEXT", "TEXT"
        };

        public static string ToMariaDb(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }
            int pos = 0;
            List<Node> nodes = Parse(Tokenize(sql), ref pos, null);
            List<string> statements = new List<string>();
            foreach (List<Node> statement in SplitStatements(nodes))
            {
                Transform(statement);
                AddFromToDelete(statement);
                string text = Render(statement).Trim();
                if (text.Length > 0)
                {
                    statements.Add(text);
                }
            }
            return string.Join(";\n", statements);
        }

        // ---- reading ------------------------------------------------------------------------

        private static List<Node> Tokenize(string sql)
        {
            List<Node> tokens = new List<Node>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Node { Kind = Kind.Space, Text = sql.Substring(start, i - start) });
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Node { Kind = Kind.Comment, Text = sql.Substring(start, i - start) });
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    tokens.Add(new Node { Kind = Kind.Comment, Text = sql.Substring(start, i - start) });
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''))
                {
                    i = c == '\'' ? i + 1 : i + 2;
                    while (i < sql.Length)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == '\'') { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    tokens.Add(new Node { Kind = Kind.Text, Text = sql.Substring(start, i - start).Replace("\\", "\\\\") });
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    int end = sql.IndexOf(close, i + 1);
                    i = end < 0 ? sql.Length : end + 1;
                    string name = sql.Substring(start + 1, Math.Max(0, i - start - 2));
                    tokens.Add(new Node { Kind = Kind.Word, Text = "`" + name + "`" });
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && char.IsDigit(sql[i])) i++;
                    if (i + 1 < sql.Length && sql[i] == '.' && char.IsDigit(sql[i + 1]))
                    {
                        i++;
                        while (i < sql.Length && char.IsDigit(sql[i])) i++;
                    }
                    tokens.Add(new Node { Kind = Kind.Number, Text = sql.Substring(start, i - start) });
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c == '`')
                {
                    if (c == '`')
                    {
                        int end = sql.IndexOf('`', i + 1);
                        i = end < 0 ? sql.Length : end + 1;
                    }
                    else
                    {
                        while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    }
                    tokens.Add(new Node { Kind = Kind.Word, Text = sql.Substring(start, i - start) });
                }
                else
                {
                    string two = i + 1 < sql.Length ? sql.Substring(i, 2) : null;
                    i += two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" ? 2 : 1;
                    tokens.Add(new Node { Kind = Kind.Symbol, Text = sql.Substring(start, i - start) });
                }
            }
            return tokens;
        }

        /// <summary>Nests "( … )" and "CASE … END" into groups, up to <paramref name="closer"/>.</summary>
        private static List<Node> Parse(List<Node> tokens, ref int pos, string closer)
        {
            List<Node> list = new List<Node>();
            while (pos < tokens.Count)
            {
                Node t = tokens[pos++];
                if (closer != null && (closer == ")" ? t.Kind == Kind.Symbol && t.Text == ")" : t.Upper == "END"))
                {
                    list.Add(t);
                    return list;
                }
                if (t.Kind == Kind.Symbol && t.Text == "(")
                {
                    list.Add(Group(t.Text, Parse(tokens, ref pos, ")")));
                }
                else if (t.Upper == "CASE")
                {
                    list.Add(Group(t.Text, Parse(tokens, ref pos, "END")));
                }
                else
                {
                    list.Add(t);
                }
            }
            return list;
        }

        private static Node Group(string opener, List<Node> inner)
        {
            Node g = new Node { Text = opener, Children = inner };
            Node last = inner.Count > 0 ? inner[inner.Count - 1] : null;
            if (last != null && !last.IsGroup && ((opener == "(" && last.Text == ")") || (opener != "(" && last.Upper == "END")))
            {
                g.Close = last.Text;
                inner.RemoveAt(inner.Count - 1);
            }
            return g;
        }

        /// <summary>Splits at ";" and where SQL Server would start a new statement of a batch.</summary>
        private static List<List<Node>> SplitStatements(List<Node> nodes)
        {
            List<List<Node>> statements = new List<List<Node>>();
            List<Node> current = new List<Node>();
            string first = null;
            string previous = null;
            bool values = false;
            foreach (Node n in nodes)
            {
                if (!n.IsGroup && n.Kind == Kind.Symbol && n.Text == ";")
                {
                    statements.Add(current);
                    current = new List<Node>();
                    first = previous = null;
                    values = false;
                    continue;
                }
                string word = n.Upper;
                if (word != null && first != null && StartsStatement(word, first, previous, values))
                {
                    statements.Add(current);
                    current = new List<Node>();
                    first = previous = null;
                    values = false;
                }
                if (word != null && first == null)
                {
                    first = word;
                }
                if (word == "VALUES")
                {
                    values = true;
                }
                current.Add(n);
                if (n.IsSignificant)
                {
                    previous = n.IsGroup ? n.Text : (word ?? n.Text);
                }
            }
            statements.Add(current);
            return statements;
        }

        private static bool StartsStatement(string word, string first, string previous, bool values)
        {
            if (word == "UPDATE" || word == "DELETE" || word == "INSERT")
            {
                return true;
            }
            if (word != "SELECT")
            {
                return false;
            }
            return first == "UPDATE" || first == "DELETE" || (first == "INSERT" && values)
                || (first == "SELECT" && previous != "UNION" && previous != "ALL" && previous != "EXCEPT" && previous != "INTERSECT");
        }

        // ---- rewriting -----------------------------------------------------------------------

        private static void Transform(List<Node> list)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (!list[i].IsGroup && list[i].Upper == "DBO" && Next(list, i) is int d && IsSymbol(list[d], "."))
                {
                    list.RemoveRange(i, d - i + 1);
                }
            }
            for (int i = list.Count - 2; i >= 0; i--)
            {
                if (Aggregates.Contains(list[i].Upper ?? string.Empty) && !list[i + 1].IsSignificant && Next(list, i) is int g && list[g].IsParen)
                {
                    list.RemoveRange(i + 1, g - i - 1);
                }
            }
            foreach (Node n in list)
            {
                if (n.IsGroup)
                {
                    Transform(n.Children);
                }
            }
            CastTypes(list);
            MoveTop(list);
            MoveAliases(list);
            JoinTexts(list);
        }

        private static void CastTypes(List<Node> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Upper != "CAST" || !(Next(list, i) is int g) || !list[g].IsParen)
                {
                    continue;
                }
                List<Node> inner = list[g].Children;
                for (int j = 0; j < inner.Count; j++)
                {
                    if (inner[j].Upper == "AS" && Next(inner, j) is int t && TextTypes.Contains(inner[t].Upper ?? string.Empty))
                    {
                        // A text type given without a length becomes a CHAR without a length,
                        // which MariaDB does not cut short, unlike SQL Server, whose CAST to such
                        // a type keeps only 30 characters.
                        inner[t] = new Node { Kind = Kind.Word, Text = "CHAR" };
                        if (Next(inner, t) is int len && inner[len].IsParen && Render(inner[len].Children).Trim().ToUpperInvariant() == "MAX")
                        {
                            inner.RemoveRange(t + 1, len - t);
                        }
                    }
                }
            }
        }

        /// <summary>SELECT [DISTINCT] TOP n … → SELECT [DISTINCT] … LIMIT n (at the end of the query it belongs to).</summary>
        private static void MoveTop(List<Node> list)
        {
            for (int s = 0; s < list.Count; s++)
            {
                if (list[s].Upper != "SELECT" || !(Next(list, s) is int top))
                {
                    continue;
                }
                if ((list[top].Upper == "DISTINCT" || list[top].Upper == "ALL") && Next(list, top) is int afterDistinct)
                {
                    top = afterDistinct;
                }
                if (list[top].Upper != "TOP" || !(Next(list, top) is int count))
                {
                    continue;
                }
                string n = list[count].IsParen ? Render(list[count].Children).Trim() : list[count].Text;
                int removeTo = count;
                // With PERCENT, the count is still moved into LIMIT n, so this stub returns n
                // rows, unlike SQL Server, which returns n percent of the rows.
                if (Next(list, count) is int percent && list[percent].Upper == "PERCENT")
                {
                    removeTo = percent;
                }
                list.RemoveRange(top, removeTo - top + 1);
                int end = list.Count;
                for (int k = top; k < list.Count; k++)
                {
                    if (list[k].Upper == "UNION")
                    {
                        end = k;
                        break;
                    }
                }
                while (end > top && !list[end - 1].IsSignificant)
                {
                    end--;
                }
                list.Insert(end, new Node { Kind = Kind.Word, Text = " LIMIT " + n });
            }
        }

        /// <summary>In a select list, alias = expression → expression AS alias.</summary>
        private static void MoveAliases(List<Node> list)
        {
            for (int s = 0; s < list.Count; s++)
            {
                if (list[s].Upper != "SELECT")
                {
                    continue;
                }
                int itemStart = s + 1;
                for (int k = s + 1; k <= list.Count; k++)
                {
                    bool endOfList = k == list.Count || list[k].Upper == "FROM" || list[k].Upper == "INTO" || list[k].Upper == "UNION";
                    if (!endOfList && !IsSymbol(list[k], ","))
                    {
                        continue;
                    }
                    int shift = MoveAlias(list, itemStart, k);
                    k += shift;
                    itemStart = k + 1;
                    if (endOfList)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>Rewrites one select item [start, end); returns how much the list grew.</summary>
        private static int MoveAlias(List<Node> list, int start, int end)
        {
            int? a = FirstSignificant(list, start, end);
            if (a == null || list[a.Value].IsGroup || list[a.Value].Kind != Kind.Word || ChainEnds.Contains(list[a.Value].Text))
            {
                return 0;
            }
            int? eq = FirstSignificant(list, a.Value + 1, end);
            if (eq == null || !IsSymbol(list[eq.Value], "="))
            {
                return 0;
            }
            int? exprStart = FirstSignificant(list, eq.Value + 1, end);
            int? exprEnd = LastSignificant(list, start, end);
            if (exprStart == null)
            {
                return 0;
            }
            List<Node> expr = list.GetRange(exprStart.Value, exprEnd.Value - exprStart.Value + 1);
            Node alias = list[a.Value];
            List<Node> replacement = new List<Node>(expr);
            replacement.Add(new Node { Kind = Kind.Word, Text = " AS " + alias.Text });
            int oldCount = exprEnd.Value - a.Value + 1;
            list.RemoveRange(a.Value, oldCount);
            list.InsertRange(a.Value, replacement);
            return replacement.Count - oldCount;
        }

        /// <summary>a + 'x' + b, where a part is text → CONCAT(a, 'x', b).</summary>
        private static void JoinTexts(List<Node> list)
        {
            int chainStart = 0;
            List<int> pluses = new List<int>();
            for (int k = 0; k <= list.Count; k++)
            {
                if (k < list.Count && IsSymbol(list[k], "+"))
                {
                    pluses.Add(k);
                    continue;
                }
                bool end = k == list.Count || IsChainEnd(list[k]);
                if (!end)
                {
                    continue;
                }
                if (pluses.Count > 0)
                {
                    List<string> parts = new List<string>();
                    bool text = false;
                    int from = chainStart;
                    foreach (int p in pluses.Concat(new[] { k }))
                    {
                        List<Node> part = list.GetRange(from, p - from);
                        text |= IsText(part);
                        parts.Add(Render(part).Trim());
                        from = p + 1;
                    }
                    int? first = FirstSignificant(list, chainStart, k);
                    int? last = LastSignificant(list, chainStart, k);
                    if (text && first != null && parts.All(x => x.Length > 0))
                    {
                        list.RemoveRange(first.Value, last.Value - first.Value + 1);
                        list.Insert(first.Value, new Node { Kind = Kind.Word, Text = "CONCAT(" + string.Join(", ", parts) + ")" });
                        k = first.Value + 1 + (k - last.Value - 1);
                    }
                }
                pluses.Clear();
                chainStart = k + 1;
            }
        }

        private static bool IsChainEnd(Node n)
        {
            if (n.IsGroup)
            {
                return false;
            }
            if (n.Kind == Kind.Symbol)
            {
                return n.Text == "," || n.Text == "=" || n.Text == "<" || n.Text == ">" || n.Text == "<=" || n.Text == ">="
                    || n.Text == "<>" || n.Text == "!=";
            }
            return n.Kind == Kind.Word && ChainEnds.Contains(n.Text);
        }

        /// <summary>Whether an operand of "+" is text: a literal, a text function, a CAST to text, or a CASE giving literals.</summary>
        private static bool IsText(List<Node> part)
        {
            List<Node> sig = part.Where(n => n.IsSignificant).ToList();
            if (sig.Count == 1 && !sig[0].IsGroup && (sig[0].Kind == Kind.Text || sig[0].Text.StartsWith("CONCAT(", StringComparison.Ordinal)))
            {
                return true;
            }
            if (sig.Count == 2 && sig[1].IsParen && sig[0].Kind == Kind.Word && !sig[0].IsGroup)
            {
                if (TextFunctions.Contains(sig[0].Text))
                {
                    return true;
                }
                if (sig[0].Upper == "CAST")
                {
                    List<Node> inner = sig[1].Children;
                    for (int j = 0; j < inner.Count; j++)
                    {
                        if (inner[j].Upper == "AS" && Next(inner, j) is int t && inner[t].Upper == "CHAR")
                        {
                            return true;
                        }
                    }
                }
            }
            if (sig.Count == 1 && sig[0].IsCase)
            {
                List<Node> inner = sig[0].Children;
                for (int j = 0; j < inner.Count; j++)
                {
                    if ((inner[j].Upper == "THEN" || inner[j].Upper == "ELSE") && Next(inner, j) is int v && !inner[v].IsGroup && inner[v].Kind == Kind.Text)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>DELETE table WHERE … → DELETE FROM table WHERE ….</summary>
        private static void AddFromToDelete(List<Node> statement)
        {
            int? d = FirstSignificant(statement, 0, statement.Count);
            if (d == null || statement[d.Value].Upper != "DELETE" || !(Next(statement, d.Value) is int t))
            {
                return;
            }
            if (statement[t].Upper != "FROM")
            {
                statement.Insert(t, new Node { Kind = Kind.Word, Text = "FROM " });
            }
        }

        // ---- helpers -------------------------------------------------------------------------

        private static bool IsSymbol(Node n, string symbol)
        {
            return !n.IsGroup && n.Kind == Kind.Symbol && n.Text == symbol;
        }

        private static int? Next(List<Node> list, int i)
        {
            return FirstSignificant(list, i + 1, list.Count);
        }

        private static int? FirstSignificant(List<Node> list, int start, int end)
        {
            for (int i = start; i < end && i < list.Count; i++)
            {
                if (list[i].IsSignificant)
                {
                    return i;
                }
            }
            return null;
        }

        private static int? LastSignificant(List<Node> list, int start, int end)
        {
            for (int i = Math.Min(end, list.Count) - 1; i >= start; i--)
            {
                if (list[i].IsSignificant)
                {
                    return i;
                }
            }
            return null;
        }

        private static string Render(List<Node> list)
        {
            StringBuilder sb = new StringBuilder();
            Render(list, sb);
            return sb.ToString();
        }

        private static void Render(List<Node> list, StringBuilder sb)
        {
            foreach (Node n in list)
            {
                sb.Append(n.Text);
                if (n.IsGroup)
                {
                    Render(n.Children, sb);
                    sb.Append(n.Close);
                }
            }
        }
    }
}

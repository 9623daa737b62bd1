// Part of the stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): translates the SQL
// Server Compact dialect of the given SQL where SQLite reads it otherwise. The program's SQL stays
// as written; each statement is translated here before SQLite runs it:
// - IDENTITY(seed, increment) columns become INTEGER PRIMARY KEY AUTOINCREMENT, seeded as given;
// - ALTER TABLE ... ALTER COLUMN ... IDENTITY (seed, increment) sets the next identity value;
// - constraints and column changes that SQLite cannot add to an existing table become indexes or
//   are left out with a note (SQLite columns take any type);
// - N'...' literals, CLUSTERED/NONCLUSTERED, GETDATE() and NEWID() defaults;
// - INFORMATION_SCHEMA.COLUMNS and INFORMATION_SCHEMA.TABLES queries by table name.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
	internal static class SqlCeDialect
	{
		private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
		private const string Name = @"(?:\[[^\]]+\]|""[^""]+""|\w+)";

		/// <summary>
		/// The SQL for SQLite; notes tell what was left out or changed in meaning.
		/// </summary>
		internal static string Translate(string sql, List<string> notes)
		{
			var result = new StringBuilder();
			foreach (string statement in SplitStatements(sql))
			{
				string translated = TranslateStatement(statement, notes);
				if (translated.Trim().Length > 0)
				{
					if (result.Length > 0) result.Append(' ');
					result.Append(translated.TrimEnd());
					if (!translated.TrimEnd().EndsWith(";", StringComparison.Ordinal)) result.Append(';');
				}
			}
			return result.ToString();
		}

		private static string TranslateStatement(string statement, List<string> notes)
		{
			string s = StripUnicodePrefix(statement).Trim();
			string body = s.TrimEnd(';').Trim();
			if (body.Length == 0) return string.Empty;

			s = Regex.Replace(s, @"\b(NON)?CLUSTERED\b", string.Empty, Options);
			body = s.TrimEnd(';').Trim();

			Match m = Regex.Match(body, @"^CREATE\s+TABLE\s+(?<table>" + Name + @")\s*\((?<body>.*)\)$", Options);
			if (m.Success) return CreateTable(m.Groups["table"].Value, m.Groups["body"].Value);

			m = Regex.Match(body, @"^ALTER\s+TABLE\s+(?<table>" + Name + @")\s+ALTER\s+COLUMN\s+(?<col>" + Name + @")\s+IDENTITY\s*\(\s*(?<seed>-?\d+)\s*,\s*(?<inc>-?\d+)\s*\)$", Options);
			if (m.Success)
			{
				long seed = long.Parse(m.Groups["seed"].Value, CultureInfo.InvariantCulture);
				return "UPDATE sqlite_sequence SET seq = " + (seed - 1).ToString(CultureInfo.InvariantCulture) + " WHERE name = '" + Unquote(m.Groups["table"].Value).Replace("'", "''") + "';";
			}

			m = Regex.Match(body, @"^ALTER\s+TABLE\s+(?<table>" + Name + @")\s+ALTER\s+COLUMN\s+(?<col>" + Name + @")\s+(?<rest>.*)$", Options);
			if (m.Success)
			{
				notes.Add("Column " + m.Groups["table"].Value + "." + m.Groups["col"].Value + " kept as it is (SQLite columns take any type): " + body);
				return string.Empty;
			}

			m = Regex.Match(body, @"^ALTER\s+TABLE\s+(?<table>" + Name + @")\s+ADD\s+CONSTRAINT\s+(?<name>" + Name + @")\s+(?<kind>UNIQUE|PRIMARY\s+KEY)\s*\((?<cols>[^)]*)\)$", Options);
			if (m.Success)
			{
				return "CREATE UNIQUE INDEX " + m.Groups["name"].Value + " ON " + m.Groups["table"].Value + " (" + m.Groups["cols"].Value + ");";
			}

			m = Regex.Match(body, @"^ALTER\s+TABLE\s+(?<table>" + Name + @")\s+ADD\s+CONSTRAINT\s+(?<name>" + Name + @")\s+(?<rest>.*)$", Options);
			if (m.Success)
			{
				notes.Add("Constraint " + m.Groups["name"].Value + " not added: SQLite adds no constraint to an existing table.");
				return string.Empty;
			}

			m = Regex.Match(body, @"^ALTER\s+TABLE\s+(?<table>" + Name + @")\s+DROP\s+CONSTRAINT\s+(?<name>" + Name + @")$", Options);
			if (m.Success) return "DROP INDEX IF EXISTS " + m.Groups["name"].Value + ";";

			m = Regex.Match(body, @"^DROP\s+INDEX\s+(?<table>" + Name + @")\.(?<name>" + Name + @")$", Options);
			if (m.Success) return "DROP INDEX " + m.Groups["name"].Value + ";";

			if (Regex.IsMatch(body, @"^SET\s+IDENTITY_INSERT\s+", Options))
			{
				// SQLite takes given values for identity columns at any time.
				return string.Empty;
			}

			s = Regex.Replace(s, @"\bFROM\s+INFORMATION_SCHEMA\.COLUMNS\s+WHERE\s*\(?\s*TABLE_NAME\s*=\s*(?<v>@\w+|'(?:[^']|'')*')\s*\)?", "FROM pragma_table_info(${v})", Options);
			s = Regex.Replace(s, @"\bFROM\s+INFORMATION_SCHEMA\.TABLES\s+WHERE\s*\(?\s*TABLE_NAME\s*=\s*(?<v>@\w+|'(?:[^']|'')*')\s*\)?", "FROM sqlite_master WHERE (type = 'table') AND (name = ${v})", Options);
			return TranslateDefaults(s);
		}

		private static string CreateTable(string table, string body)
		{
			List<string> parts = SplitTopLevel(body, ',');
			string identity = null;
			long seed = 1;
			var columns = new List<string>();
			foreach (string raw in parts)
			{
				string part = raw.Trim();
				Match id = Regex.Match(part, @"^(?<col>" + Name + @")\s+.*?\bIDENTITY\b\s*(\(\s*(?<seed>-?\d+)\s*,\s*(?<inc>-?\d+)\s*\))?", Options);
				if (id.Success && identity == null)
				{
					identity = id.Groups["col"].Value;
					if (id.Groups["seed"].Success) seed = long.Parse(id.Groups["seed"].Value, CultureInfo.InvariantCulture);
					string notNull = Regex.IsMatch(part, @"\bNOT\s+NULL\b", Options) ? " NOT NULL" : string.Empty;
					columns.Add(identity + " INTEGER PRIMARY KEY AUTOINCREMENT" + notNull);
					continue;
				}
				columns.Add(TranslateDefaults(part));
			}
			if (identity != null)
			{
				// The identity column is the key: a key constraint on it alone goes.
				string key = Unquote(identity);
				columns.RemoveAll(c =>
				{
					Match pk = Regex.Match(c, @"^(CONSTRAINT\s+" + Name + @"\s+)?PRIMARY\s+KEY\s*\((?<cols>[^)]*)\)$", Options);
					return pk.Success && string.Equals(Unquote(pk.Groups["cols"].Value.Trim().Split(' ')[0]), key, StringComparison.OrdinalIgnoreCase) && pk.Groups["cols"].Value.IndexOf(',') < 0;
				});
				for (int i = 0; i < columns.Count; i++)
				{
					if (!columns[i].StartsWith(identity + " INTEGER PRIMARY KEY", StringComparison.Ordinal))
					{
						columns[i] = Regex.Replace(columns[i], @"^(?<col>" + Name + @"\s+[^,]*?)\bPRIMARY\s+KEY\b", "${col}UNIQUE", Options);
					}
				}
			}
			string sql = "CREATE TABLE " + table + " (" + string.Join(", ", columns.ToArray()) + ");";
			if (identity != null && seed != 1)
			{
				sql += " INSERT INTO sqlite_sequence (name, seq) VALUES ('" + Unquote(table).Replace("'", "''") + "', " + (seed - 1).ToString(CultureInfo.InvariantCulture) + ");";
			}
			return sql;
		}

		private static string TranslateDefaults(string s)
		{
			s = Regex.Replace(s, @"\bDEFAULT\s*\(*\s*GETDATE\s*\(\s*\)\s*\)*", "DEFAULT CURRENT_TIMESTAMP", Options);
			s = Regex.Replace(s, @"\bDEFAULT\s*\(*\s*NEWID\s*\(\s*\)\s*\)*", "DEFAULT (lower(hex(randomblob(16))))", Options);
			s = Regex.Replace(s, @"\bROWGUIDCOL\b", string.Empty, Options);
			return s;
		}

		private static string Unquote(string name)
		{
			name = name.Trim();
			if (name.Length > 1 && ((name[0] == '[' && name[name.Length - 1] == ']') || (name[0] == '"' && name[name.Length - 1] == '"')))
			{
				return name.Substring(1, name.Length - 2);
			}
			return name;
		}

		/// <summary>
		/// N'text' is 'text' for SQLite; strings and quoted names are left as they are.
		/// </summary>
		private static string StripUnicodePrefix(string sql)
		{
			var sb = new StringBuilder(sql.Length);
			char quote = '\0';
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (quote != '\0')
				{
					sb.Append(c);
					if (c == quote) quote = '\0';
					continue;
				}
				if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_' || sql[i - 1] == '@')))
				{
					continue;
				}
				if (c == '\'' || c == '"') quote = c;
				else if (c == '[') quote = ']';
				sb.Append(c);
			}
			return sb.ToString();
		}

		private static List<string> SplitStatements(string sql)
		{
			var list = new List<string>();
			foreach (string s in SplitTopLevel(sql ?? string.Empty, ';'))
			{
				if (s.Trim().Length > 0) list.Add(s);
			}
			return list;
		}

		/// <summary>
		/// Splits at the separator outside of quotes and parentheses.
		/// </summary>
		private static List<string> SplitTopLevel(string text, char separator)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			char quote = '\0';
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quote != '\0')
				{
					if (c == quote) quote = '\0';
					continue;
				}
				switch (c)
				{
					case '\'':
					case '"':
						quote = c;
						break;
					case '[':
						quote = ']';
						break;
					case '(':
						depth++;
						break;
					case ')':
						depth--;
						break;
					default:
						if (c == separator && depth == 0)
						{
							parts.Add(text.Substring(start, i - start));
							start = i + 1;
						}
						break;
				}
			}
			parts.Add(text.Substring(start));
			return parts;
		}
	}
}

// Stand-in for SQL Server over PostgreSQL, for this project only (SQL Server cannot be had here).
// A small ADO.NET provider registered as "SqlServerStandIn": LINQ to SQL sees a SQL Server 2008
// connection (ServerVersion 10.50.1600, MultipleActiveResultSets) and sends T-SQL; the command
// rewrites it into PostgreSQL (TSql.Rewrite) and runs it through Npgsql over the same connection
// string; the reader's typed getters convert the values PostgreSQL returns into the types LINQ to
// SQL asks for. Schema conventions it relies on (EmailMarkettingMVCData/sql/schema.sql): Bit
// columns are integer 0/1 (bool parameters are sent as 0/1), and an operator text + text
// (concatenation) exists, so T-SQL string "+" is left as it is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new StandInParameter(); }
    }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();
        internal StandInDataReader Active; // the open reader still streaming from Inner
        private static readonly Regex Mars = new Regex(@";?\s*MultipleActiveResultSets\s*=\s*\w+", RegexOptions.IgnoreCase);

        // LINQ to SQL reads MultipleActiveResultSets from here: with it, nested queries run while an
        // outer reader is open (the reader then buffers itself) instead of LINQ to SQL buffering the
        // outer rows into a DataTable, whose getters do not convert types.
        public override string ConnectionString
        {
            // Unlike SqlConnection, which returns the string as it was set, this drops any
            // MultipleActiveResultSets setting in the setter below and always appends
            // MultipleActiveResultSets=True here.
            get { return Inner.ConnectionString + ";MultipleActiveResultSets=True"; }
            set { Inner.ConnectionString = Mars.Replace(value ?? "", ""); }
        }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        // SQL Server 2008 R2: LINQ to SQL then generates SQL Server 2008 T-SQL.
        public override string ServerVersion { get { return "10.50.1600"; } }
        public override ConnectionState State { get { return Inner.State; } }
        protected override DbProviderFactory DbProviderFactory { get { return SqlServerStandInFactory.Instance; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Active = null; Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel));
        }
        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection connection;
        internal readonly NpgsqlTransaction Inner;

        internal StandInTransaction(StandInConnection connection, NpgsqlTransaction inner) { this.connection = connection; Inner = inner; }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInParameter : DbParameter
    {
        /// <summary>
        /// DbType, Size and IsNullable are only stored and never sent. Build passes the name and
        /// value alone, so Npgsql picks the type from the value, whereas SqlParameter uses these
        /// properties to shape the parameter it sends.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override int Size { get; set; }
        /// <summary>
        /// SqlParameter goes back to inferring its type from Value, but this stub fixes DbType to
        /// String.
        /// </summary>
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public sealed class StandInParameterCollection : DbParameterCollection
    {
        internal readonly List<DbParameter> Items = new List<DbParameter>();

        public override int Count { get { return Items.Count; } }
        public override object SyncRoot { get { return Items; } }
        public override int Add(object value) { Items.Add((DbParameter)value); return Items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { Items.Clear(); }
        public override bool Contains(object value) { return Items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
        public override int IndexOf(object value) { return Items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return Items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { Items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { Items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { Items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { Items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return Items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return Items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { Items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { Items[IndexOf(parameterName)] = value; }
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly StandInParameterCollection parameters = new StandInParameterCollection();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        /// <summary>
        /// Both methods are empty: unlike SqlCommand, Cancel does not stop a running command and
        /// Prepare prepares nothing.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new StandInParameter(); }

        private NpgsqlCommand Build()
        {
            var connection = (StandInConnection)DbConnection;
            // SqlClient with MultipleActiveResultSets keeps several readers streaming at once, but
            // here only one Npgsql reader is open per connection. Any reader still open is first
            // read to its end into memory, and this happens before ExecuteNonQuery and
            // ExecuteScalar as well as before a new reader.
            if (connection.Active != null) connection.Active.Detach();
            var npg = new NpgsqlCommand(TSql.Rewrite(CommandType, CommandText, parameters.Items), connection.Inner);
            npg.CommandTimeout = CommandTimeout;
            if (DbTransaction != null) npg.Transaction = ((StandInTransaction)DbTransaction).Inner;
            foreach (DbParameter p in parameters.Items)
            {
                // Output and ReturnValue parameters are set to 0 and not sent. Nothing is read
                // back after the call, so they stay 0, unlike SqlCommand, which fills them from
                // the server.
                if (p.Direction == ParameterDirection.ReturnValue || p.Direction == ParameterDirection.Output) { p.Value = 0; continue; }
                object v = p.Value;
                if (v is bool) v = (bool)v ? 1 : 0; // Bit columns are integer 0/1
                else if (v is char) v = v.ToString();
                npg.Parameters.Add(new NpgsqlParameter(p.ParameterName.TrimStart('@'), v ?? DBNull.Value));
            }
            return npg;
        }

        public override int ExecuteNonQuery() { using (var c = Build()) return c.ExecuteNonQuery(); }
        public override object ExecuteScalar() { using (var c = Build()) return c.ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new StandInDataReader((StandInConnection)DbConnection, Build().ExecuteReader(behavior));
        }
    }

    /// <summary>Rewrites the T-SQL that LINQ to SQL emits into PostgreSQL.</summary>
    public static class TSql
    {
        private static readonly Regex Exec = new Regex(@"^\s*EXEC(?:UTE)?\s+(?:@\w+\s*=\s*)?(?<name>[\[\]\w\.""]+)(?<args>.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Token = new Regex(@"\G(?:(?<ws>\s+)|(?<str>N?'(?:[^']|'')*')|(?<id>\[[^\]]*\])|(?<id>""[^""]*"")|(?<par>@@?\w+)|(?<word>[A-Za-z_][\w$#]*)|(?<num>\d+(?:\.\d+)?)|(?<op>.))", RegexOptions.Singleline);

        public static string Rewrite(CommandType type, string text, List<DbParameter> parameters)
        {
            if (type == CommandType.StoredProcedure)
            {
                var args = new List<string>();
                foreach (DbParameter p in parameters)
                    if (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput) args.Add("@" + p.ParameterName.TrimStart('@'));
                text = "SELECT * FROM " + text + "(" + string.Join(", ", args) + ")";
            }
            else
            {
                // EXEC @RETURN_VALUE = [dbo].[sp] @x = @p0, @y = @p1  ->  SELECT * FROM dbo.sp(@p0, @p1)
                Match m = Exec.Match(text);
                if (m.Success)
                {
                    var args = new List<string>();
                    foreach (string a in m.Groups["args"].Value.Split(','))
                        if (a.Trim().Length > 0) args.Add(a.Contains("=") ? a.Substring(a.IndexOf('=') + 1).Trim() : a.Trim());
                    text = "SELECT * FROM " + m.Groups["name"].Value + "(" + string.Join(", ", args) + ")";
                }
            }
            var tokens = new List<string>();
            foreach (Match t in Token.Matches(text))
            {
                if (t.Groups["id"].Success) tokens.Add("\"" + t.Value.Substring(1, t.Value.Length - 2) + "\"");
                else if (t.Groups["str"].Success) tokens.Add(t.Value.StartsWith("N", StringComparison.Ordinal) ? t.Value.Substring(1) : t.Value);
                else if (t.Groups["ws"].Success) tokens.Add(" ");
                else tokens.Add(t.Value);
            }
            bool modifies = Regex.IsMatch(text, @"^\s*(INSERT|UPDATE|DELETE)\b", RegexOptions.IgnoreCase);
            int pos = 0;
            return Emit(tokens, ref pos, tokens.Count, modifies);
        }

        private static bool Is(List<string> t, int i, string word)
        {
            return i < t.Count && string.Equals(t[i], word, StringComparison.OrdinalIgnoreCase);
        }

        private static int Next(List<string> t, int i)
        {
            while (i < t.Count && t[i] == " ") i++;
            return i;
        }

        // Index of the ")" closing the "(" at open.
        private static int Close(List<string> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")" && --depth == 0) return i;
            }
            return t.Count;
        }

        // Top-level commas between open and its ")".
        private static List<int> Commas(List<string> t, int open, int close)
        {
            var r = new List<int>();
            int depth = 0;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")") depth--;
                else if (t[i] == "," && depth == 0) r.Add(i);
            }
            return r;
        }

        // The tokens as written (a type name or a date part), not rewritten.
        private static string Raw(List<string> t, int from, int to)
        {
            return string.Concat(t.GetRange(from, to - from)).Trim();
        }

        private static string Sub(List<string> t, int from, int to)
        {
            int p = from;
            return Emit(t, ref p, to, false).Trim();
        }

        // Emits tokens from i up to the ")" closing the current level (or end); each "(" opens a
        // level of its own, so a TOP gets its LIMIT at the end of its own query.
        private static string Emit(List<string> t, ref int i, int end, bool top)
        {
            var sb = new StringBuilder();
            string limit = null;
            for (; i < end && t[i] != ")"; i++)
            {
                int n = Next(t, i + 1);
                bool call = n < end && t[n] == "(";
                if (call && Is(t, i, "TOP"))
                {
                    int c = Close(t, n);
                    limit = Sub(t, n + 1, c);
                    i = c;
                }
                else if (call && Is(t, i, "CONVERT"))
                {
                    int c = Close(t, n);
                    List<int> commas = Commas(t, n, c);
                    string pgType = PgType(Raw(t, n + 1, commas[0]));
                    sb.Append("CAST(").Append(Sub(t, commas[0] + 1, commas.Count > 1 ? commas[1] : c)).Append(" AS ").Append(pgType).Append(")");
                    i = c;
                }
                else if (call && Is(t, i, "DATEADD"))
                {
                    int c = Close(t, n);
                    List<int> commas = Commas(t, n, c);
                    string part = Raw(t, n + 1, commas[0]).ToLowerInvariant();
                    sb.Append("(").Append(Sub(t, commas[1] + 1, c)).Append(" + (").Append(Sub(t, commas[0] + 1, commas[1]))
                      .Append(") * INTERVAL '1 ").Append(part == "ms" ? "millisecond" : part).Append("')");
                    i = c;
                }
                else if (call && Is(t, i, "DATEPART"))
                {
                    int c = Close(t, n);
                    List<int> commas = Commas(t, n, c);
                    string part = Raw(t, n + 1, commas[0]).ToLowerInvariant();
                    string e = Sub(t, commas[0] + 1, c);
                    // Sunday is always 1 here, whatever SET DATEFIRST says, unlike SQL Server. A
                    // Monday has dow 1 and gives 2, which SQL Server gives only under its default
                    // DATEFIRST of 7.
                    if (part == "weekday" || part == "dw") sb.Append("(CAST(EXTRACT(dow FROM ").Append(e).Append(") AS integer) + 1)"); // Sunday = 1
                    else sb.Append("CAST(EXTRACT(").Append(part == "dayofyear" ? "doy" : part).Append(" FROM ").Append(e).Append(") AS integer)");
                    i = c;
                }
                else if (call && Is(t, i, "GETDATE")) { sb.Append("LOCALTIMESTAMP"); i = Close(t, n); }
                else if (Is(t, i, "SCOPE_IDENTITY")) sb.Append("lastval");
                else if (Is(t, i, "@@DATEFIRST")) sb.Append("7"); // SQL Server's default: weeks start on Sunday
                else if (Is(t, i, "LEN")) sb.Append("LENGTH");
                else if (Is(t, i, "COUNT_BIG")) sb.Append("COUNT");
                else if (Is(t, i, "OUTER") && Is(t, n, "APPLY")) { sb.Append("LEFT JOIN LATERAL"); i = n; Apply(t, ref i, sb, true); }
                else if (Is(t, i, "CROSS") && Is(t, n, "APPLY")) { sb.Append("CROSS JOIN LATERAL"); i = n; Apply(t, ref i, sb, false); }
                else if (t[i] == "(")
                {
                    i++;
                    sb.Append("(").Append(Emit(t, ref i, end, false)).Append(")");
                }
                else
                {
                    // INSERT ... SELECT CONVERT(Int,SCOPE_IDENTITY()): two statements for PostgreSQL
                    if (top && Is(t, i, "SELECT")) sb.Append(";\n");
                    sb.Append(t[i]);
                }
            }
            if (limit != null) sb.Append(" LIMIT ").Append(limit);
            return sb.ToString();
        }

        // After "OUTER APPLY" / "CROSS APPLY": the (subquery) and its alias, then ON TRUE for the left join.
        private static void Apply(List<string> t, ref int i, StringBuilder sb, bool outer)
        {
            int open = Next(t, i + 1);
            int c = Close(t, open);
            sb.Append(" (").Append(Sub(t, open + 1, c)).Append(")");
            i = c;
            int a = Next(t, i + 1);
            if (Is(t, a, "AS")) { int alias = Next(t, a + 1); sb.Append(" AS ").Append(t[alias]); i = alias; }
            if (outer) sb.Append(" ON TRUE");
        }

        private static string PgType(string sqlType)
        {
            string name = Regex.Replace(sqlType, @"\s*\(.*$", "").ToLowerInvariant();
            string size = sqlType.Contains("(") ? sqlType.Substring(sqlType.IndexOf('(')) : "";
            switch (name)
            {
                case "int": case "bit": return "integer";
                case "bigint": return "bigint";
                case "smallint": case "tinyint": return "smallint";
                case "float": return "double precision";
                case "real": return "real";
                case "decimal": case "numeric": return "numeric" + size;
                case "money": return "numeric(19,4)";
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                case "date": return "date";
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text":
                    return size.Length == 0 || size.ToUpperInvariant().Contains("MAX") ? "text" : "varchar" + size;
                case "uniqueidentifier": return "uuid";
                default: return sqlType;
            }
        }
    }

    // Streams from Npgsql; when another command runs on the connection while it is open (LINQ to SQL
    // runs nested queries per row, as with MultipleActiveResultSets), it reads its remaining rows
    // into memory first. Typed getters convert, whichever way the value is held.
    public sealed class StandInDataReader : DbDataReader
    {
        private readonly StandInConnection connection;
        private NpgsqlDataReader inner;
        private List<object[]> rows;
        private string[] names;
        private Type[] types;
        private int pos = -1;
        private bool onRow, closed;

        internal StandInDataReader(StandInConnection connection, NpgsqlDataReader inner) { this.connection = connection; this.inner = inner; connection.Active = this; }

        internal void Detach()
        {
            names = new string[inner.FieldCount];
            types = new Type[names.Length];
            for (int i = 0; i < names.Length; i++) { names[i] = inner.GetName(i); types[i] = inner.GetFieldType(i); }
            rows = new List<object[]>();
            for (bool row = onRow; row; row = inner.Read())
            {
                var values = new object[names.Length];
                inner.GetValues(values);
                rows.Add(values);
            }
            pos = onRow ? 0 : -1;
            inner.Dispose();
            inner = null;
            connection.Active = null;
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return inner != null ? inner.FieldCount : names.Length; } }
        public override bool HasRows { get { return inner != null ? inner.HasRows : rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return inner != null ? inner.RecordsAffected : -1; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool Read() { return onRow = inner != null ? inner.Read() : ++pos < rows.Count; }
        /// <summary>
        /// After Detach only the result set that was current is kept, so this gives false even when
        /// the batch had more sets, unlike SqlDataReader.
        /// </summary>
        public override bool NextResult() { return inner != null && inner.NextResult(); }
        public override void Close()
        {
            closed = true;
            if (inner != null) { inner.Close(); connection.Active = null; }
        }
        public override string GetName(int ordinal) { return inner != null ? inner.GetName(ordinal) : names[ordinal]; }
        public override int GetOrdinal(string name)
        {
            if (inner != null) return inner.GetOrdinal(name);
            int i = Array.IndexOf(names, name);
            return i >= 0 ? i : Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// This gives the .NET type name, such as Int32, rather than the server type name, such as
        /// int, that SqlDataReader gives.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return GetFieldType(ordinal).Name; }
        public override Type GetFieldType(int ordinal) { return inner != null ? inner.GetFieldType(ordinal) : types[ordinal]; }
        public override object GetValue(int ordinal) { return inner != null ? inner.GetValue(ordinal) : rows[pos][ordinal]; }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        /// <summary>
        /// The typed getters convert with Convert instead of throwing InvalidCastException on a
        /// type mismatch as SqlDataReader does. For example, an integer 1 from a 0/1 Bit column
        /// gives true, and GetGuid parses a string.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid ? (Guid)v : new Guid(v.ToString()); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var bytes = (byte[])GetValue(ordinal);
            if (buffer == null) return bytes.Length;
            int n = (int)Math.Min(length, bytes.Length - dataOffset);
            Array.Copy(bytes, dataOffset, buffer, bufferOffset, n);
            return n;
        }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string text = GetString(ordinal);
            if (buffer == null) return text.Length;
            int n = (int)Math.Min(length, text.Length - dataOffset);
            text.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
    }
}

/*
 * Each accepted connection is served on its own task. The task reads whole TDS messages and gives
 * fixed replies to pre-login and login. SQL batches and sp_executesql RPC calls go to Answer,
 * which picks a reply by the statement's shape and builds a result set from the EF models in
 * Models, the given rows and the rows earlier INSERTs added. RPC parameters are decoded and kept
 * in Calls before any answer is built, so tests can check what was sent. ForDataLayer must run
 * before the program opens its context, because it swaps the configuration and adds the model that
 * Table and the EXEC lookup need. Dispose puts the configuration back and stops accepting.
 */
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using MELTAFEN;
using MELTAFEN.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// SQL Server's protocol (TDS 7.4, unencrypted) on a free port of 127.0.0.1, for the connection strings
    /// the program reads. It answers EF Core's statements from the rows the test gives, by the tables and
    /// columns of the models given: a SELECT with the rows of its FROM table (its WHERE is not read; a COALESCE of a column reads the column;
    /// a FROM of a SELECT reads the inner table), a CASE WHEN EXISTS with whether a row of its table, given or inserted, has the values of
    /// its WHERE's column = @parameter terms, a stored procedure with its result type's columns and the rows
    /// of that type, an OUTPUT clause with one row (a MERGE's with one for each of its rows, a batch's with one for
    /// each statement; generated keys count up from 1 in each table; an INSERT's row is kept with the values read of its parameters),
    /// anything else with one row affected. It keeps each call with its parameters' values (Calls).
    /// </summary>
    internal sealed class SqlServerListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port; ConnectionString reads the one actually bound.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// The test's rows. Statements see only rows whose runtime type is exactly the entity's CLR
        /// type, so rows of a derived type are never returned.
        /// </summary>
        private readonly object[] rows;
        /// <summary>
        /// Rows rebuilt from single-row INSERTs. Only the CASE WHEN EXISTS check reads them;
        /// SELECTs return given rows only.
        /// </summary>
        private readonly ConcurrentQueue<object> inserted = new ConcurrentQueue<object>();
        /// <summary>
        /// Counters for generated OUTPUT values, keyed "Entity.column" and shared by every
        /// connection of this listener. The first value handed out for a key is 1, then 2, and so
        /// on.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> keys = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Set by ForDataLayer to put back the configuration it replaced; stays null if
        /// ForDataLayer is never called.
        /// </summary>
        private Action restore;

        public SqlServerListener(params object[] rows)
        {
            this.rows = rows;
            listener.Start();
            // Accepting starts at once and is never awaited; it ends when Dispose stops the
            // listener.
            _ = Accept();
        }

        /// <summary>
        /// Encrypt=False matches the unencrypted protocol this listener speaks. The database name
        /// and credentials are never checked, since the login reply is fixed.
        /// </summary>
        public string ConnectionString => $"Server=127.0.0.1,{((IPEndPoint)listener.LocalEndpoint).Port};Database=STP;User Id=sa;Password=test;Encrypt=False;Connect Timeout=5";

        /// <summary>The EF models whose tables the statements name (set once the program's contexts exist).</summary>
        public List<IModel> Models { get; } = new List<IModel>();

        /// <summary>Points the data layer (STPEntities, at its connection string OBVATOEntities) at this listener, with its model, until disposed.</summary>
        public SqlServerListener ForDataLayer()
        {
            // The previous configuration is captured before the swap so that Dispose can restore
            // it.
            IConfiguration before = STPConfigurationAccessor.Configurations;
            restore = () => STPConfigurationAccessor.Configure(before);
            STPConfigurationAccessor.Configure(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:OBVATOEntities"] = ConnectionString }).Build());
            // A context's design-time model carries the table and column names that Table and
            // Answer match against. The context is disposed straight after the model is taken.
            using (var db = new STPEntities()) Models.Add(db.GetService<IDesignTimeModel>().Model);
            // Returning this lets a test chain the call onto the constructor inside a using.
            return this;
        }

        private async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                // Stop makes the pending accept throw, which ends this loop.
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                // Each client runs on its own task, so several connections can be open at once.
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            // Small reply packets are sent at once rather than held back to be coalesced.
            client.NoDelay = true;
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        (byte type, byte[] body) = Read(stream);
                        // SQL batch (0x01) and RPC (0x03) bodies start with an ALL_HEADERS block
                        // whose first four bytes give its total length. Skipping that many bytes
                        // reaches the statement text or the procedure call.
                        int headers = type == 0x01 || type == 0x03 ? BinaryPrimitives.ReadInt32LittleEndian(body) : 0;
                        // Pre-login gets a fixed reply and login an acknowledgment. Batches and
                        // RPC calls get a computed answer, and any other message type gets an
                        // empty DONE.
                        byte[] answer = type switch
                        {
                            0x12 => new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 16, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 },
                            0x10 => LoginAck(),
                            0x01 => Answer(Encoding.Unicode.GetString(body, headers, body.Length - headers)),
                            0x03 => Answer(RpcStatement(body, headers, out var values), values),
                            _ => Done(new BinaryWriter(new MemoryStream()), 0, 0, 0),
                        };
                        // The answer is cut into 4088-byte pieces, so each packet with its 8-byte
                        // header is at most 4096 bytes. A 5000-byte answer goes as 4088 and 912
                        // bytes, and the at == 0 test makes even an empty answer send one packet.
                        for (int at = 0; at < answer.Length || at == 0; at += 4088)
                        {
                            int n = Math.Min(4088, answer.Length - at);
                            // Header fields: type 4, the end-of-message bit set only on the last
                            // piece, the big-endian length including the 8 header bytes, and the
                            // rest fixed.
                            stream.Write(new byte[] { 4, (byte)(at + n >= answer.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 });
                            stream.Write(answer, at, n);
                        }
                    }
                }
                catch (Exception)
                {
                    // the client closed the connection
                }
            }
        }

        /// <summary>
        /// Reassembles one message. Each packet's big-endian length at bytes 2–3 includes its
        /// 8-byte header, and reading continues until a packet has status &amp; 1 set. ReadExactly
        /// throws when the client closes, and Serve treats that as the end of the connection.
        /// </summary>
        private static (byte, byte[]) Read(Stream stream)
        {
            var body = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                stream.ReadExactly(header);
                byte[] part = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
                stream.ReadExactly(part);
                body.Write(part);
            } while ((header[1] & 1) == 0);
            return (header[0], body.ToArray());
        }

        /// <summary>
        /// A login acknowledgment followed by a DONE with no count, whatever credentials the client
        /// sent.
        /// </summary>
        private static byte[] LoginAck()
        {
            var w = new BinaryWriter(new MemoryStream());
            w.Write((byte)0xAD);
            // 18 is the number of bytes written after it: 6 from the next array, 8 for "Test" in
            // UTF-16 and 4 more.
            w.Write((ushort)(1 + 4 + 1 + 8 + 4));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4, 4 });
            w.Write(Encoding.Unicode.GetBytes("Test"));
            w.Write(new byte[] { 16, 0, 0, 0 });
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 }); // the server's collation, for string parameters
            return Done(w, 0, 0, 0);
        }

        /// <summary>Each sp_executesql call the program made: its statement and its parameters' values by name (without the @).</summary>
        public ConcurrentQueue<(string Sql, Dictionary<string, object> Values)> Calls { get; } = new ConcurrentQueue<(string, Dictionary<string, object>)>();

        // sp_executesql's parameters: the statement first, then the declarations and the values. Values are read for
        // integers, bit, decimal, float, GUID and text (dates and money as their bytes); any other type ends the reading.
        private string RpcStatement(byte[] body, int at, out Dictionary<string, object> parameters)
        {
            // The procedure is given by a name length in characters or, when that is 0xFFFF, by a
            // 2-byte id. Either way 2 bytes of option flags follow, and all of it is skipped.
            int name = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(at));
            at += 2 + (name == 0xFFFF ? 2 : name * 2) + 2;
            var values = new List<(string Name, object Value)>();
            while (at < body.Length)
            {
                // Each parameter starts with a name-length byte counted in characters and the
                // UTF-16 name. A status byte follows, skipped by the +1 below, and then the type
                // byte.
                string parameter = Encoding.Unicode.GetString(body, at + 1, body[at] * 2).TrimStart('@');
                at += 1 + body[at] * 2 + 1;
                byte type = body[at++];
                object value;
                // These types have a 2-byte maximum length. The character ones then carry a 5-byte
                // collation; the two binary ones (0xA5, 0xAD) do not.
                if (type is 0xE7 or 0xA7 or 0xA5 or 0xEF or 0xAF or 0xAD)
                {
                    // A maximum of 0xFFFF marks a (max) type whose value comes in chunks.
                    bool max = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(at)) == 0xFFFF;
                    at += 2 + (type is 0xA5 or 0xAD ? 0 : 5);
                    var data = new MemoryStream();
                    bool isNull;
                    if (max)
                    {
                        // A chunked value starts with an 8-byte total length that is all ones for
                        // null. Chunks follow, each led by a 4-byte length, up to a zero-length
                        // terminator whose 4 bytes are skipped after the loop.
                        isNull = BinaryPrimitives.ReadUInt64LittleEndian(body.AsSpan(at)) == ulong.MaxValue;
                        for (at += 8; !isNull && BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(at)) is int chunk && chunk > 0; at += 4 + chunk)
                            data.Write(body, at + 4, chunk);
                        at += isNull ? 0 : 4;
                    }
                    else
                    {
                        // Otherwise the value has a 2-byte length, where 0xFFFF means null.
                        int length = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(at));
                        isNull = length == 0xFFFF;
                        if (!isNull) data.Write(body, at + 2, length);
                        at += 2 + (isNull ? 0 : length);
                    }
                    // 0xE7 and 0xEF read as UTF-16, 0xA7 and 0xAF as Latin-1, and the binary types
                    // stay as bytes.
                    value = isNull ? null : type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(data.ToArray()) : type is 0xA7 or 0xAF ? Encoding.Latin1.GetString(data.ToArray()) : data.ToArray();
                }
                else if (type is 0x63 or 0x23)
                {
                    // The type info is skipped as a 4-byte maximum plus a 5-byte collation. The
                    // 4-byte length that follows is negative for null.
                    at += 4 + 5;
                    int length = BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(at));
                    value = length < 0 ? null : type == 0x63 ? Encoding.Unicode.GetString(body, at + 4, length) : Encoding.Latin1.GetString(body, at + 4, length);
                    at += 4 + Math.Max(length, 0);
                }
                else if (type is 0x26 or 0x68 or 0x6A or 0x6C or 0x6D or 0x24 or 0x6E or 0x6F or 0x28 or 0x29 or 0x2A or 0x2B)
                {
                    // Decimal and numeric info holds maximum length, precision and scale, so scale
                    // sits two bytes in. Date has no info byte and the others have one. Every
                    // value then has a 1-byte length, where 0 means null.
                    byte scale = type is 0x6A or 0x6C ? body[at + 2] : (byte)0;
                    at += type is 0x6A or 0x6C ? 3 : type == 0x28 ? 0 : 1;
                    int length = body[at++];
                    byte[] data = body.AsSpan(at, length).ToArray();
                    at += length;
                    // Integers are typed by length: 1 byte, short, int or long. A decimal is a
                    // sign byte (0 for negative) and an unsigned little-endian magnitude scaled
                    // down, so sign 1, magnitude 12345 and scale 2 give 123.45.
                    value = length == 0 ? null : type switch
                    {
                        0x68 => data[0] != 0,
                        0x24 => new Guid(data),
                        0x6D => length == 8 ? BitConverter.ToDouble(data) : BitConverter.ToSingle(data),
                        0x26 => length == 1 ? data[0] : length == 2 ? BitConverter.ToInt16(data) : length == 4 ? (object)BitConverter.ToInt32(data) : BitConverter.ToInt64(data),
                        0x6A or 0x6C => (data[0] == 0 ? -1 : 1) * (decimal)new BigInteger(data.AsSpan(1), isUnsigned: true) / (decimal)Math.Pow(10, scale),
                        _ => data, // dates and money: their bytes
                    };
                }
                else break;
                // A type none of the branches reads breaks the loop before this add, so that
                // parameter and every later one are left out of Calls.
                values.Add((parameter, value));
            }
            // sp_executesql's first value is the statement and its second the parameter
            // declarations. Skip(2) leaves only the named values, keyed without the @, which is
            // how tests and the INSERT and EXISTS lookups name them.
            string sql = (string)values[0].Value;
            parameters = values.Skip(2).ToDictionary(v => v.Name, v => v.Value);
            // The call is recorded before answering, so it is kept even if building its answer
            // then fails.
            Calls.Enqueue((sql, parameters));
            return sql;
        }

        /// <summary>
        /// Picks one reply by the statement's shape, checked in this order: several OUTPUT
        /// statements, one OUTPUT clause, EXEC, SELECT from a known table, and anything else as one
        /// row affected. Each shape fills a column list, whose functions compute a value from a row
        /// object, and a sequence of rows. Both are then written as column metadata, rows, and a
        /// DONE holding the row count.
        /// </summary>
        private byte[] Answer(string sql, Dictionary<string, object> values = null)
        {
            // A batch of statements with OUTPUT clauses (as SaveChanges sends): the answer of each, all but
            // the last marked as followed by more.
            string[] outputs = Regex.Split(sql, @";\s*\n").Where(statement => Regex.IsMatch(statement, @"\bOUTPUT\b")).ToArray();
            if (outputs.Length > 1)
            {
                var batch = new List<byte>();
                for (int i = 0; i < outputs.Length; i++)
                {
                    // The ";" lost in the split is added back because the OUTPUT and INSERT
                    // patterns below need a statement to end with it.
                    byte[] one = Answer(outputs[i] + ";", values);
                    // Done writes 13 bytes (the token, then 2 of status, 2 of command and 8 of
                    // count), so ^12 is the low byte of the last DONE's status.
                    if (i < outputs.Length - 1) one[^12] |= 1; // the DONE token's status: more follows
                    batch.AddRange(one);
                }
                return batch.ToArray();
            }
            var columns = new List<(string Name, Type Type, Func<object, object> Value)>();
            IEnumerable<object> answer = new object[0];
            // Captures what OUTPUT returns: either 1, or a list of INSERTED columns running up to
            // the next VALUES, WHERE or INTO, or to the statement's ";".
            Match output = Regex.Match(sql, @"OUTPUT (1|INSERTED\..*?)(?:\s+(?:VALUES|WHERE|INTO)|;)", RegexOptions.Singleline);
            // The lazy match takes the first bracketed name followed by whitespace, so in "EXEC
            // [dbo].[GetX] @p0" it captures GetX, not dbo.
            Match exec = Regex.Match(sql, @"^\s*EXEC\b.*?\[(\w+)\]\s", RegexOptions.Singleline);
            // A SELECT from a SELECT of one table (as Take(1) before SingleOrDefault gives) reads as one from that table.
            sql = Regex.Replace(sql, @"FROM\s+\(\s*SELECT\b.*?\sFROM\s+(\[\w+\])\s+AS\s+\[\w+\].*\)\s+AS\s+(\[\w+\])", "FROM $1 AS $2", RegexOptions.Singleline);
            // Group 1 is the select list, group 2 the FROM table and group 3 its alias. A leading
            // TOP(n) or DISTINCT is passed over.
            Match select = Regex.Match(sql, @"^\s*SELECT\s+(?:TOP\(\w+\)\s+|DISTINCT\s+)*(.*?)\s+FROM\s+\[(\w+)\]\s+AS\s+\[(\w+)\]", RegexOptions.Singleline);
            if (output.Success)
            {
                // The target table is looked up by name in Models; its properties give the OUTPUT
                // columns' types.
                IEntityType table = Table(Regex.Match(sql, @"(?:INSERT INTO|UPDATE|MERGE)\s+\[(\w+)\]").Groups[1].Value);
                foreach (Match column in Regex.Matches(output.Groups[1].Value, @"INSERTED\.\[(\w+)\]"))
                {
                    Type type = table.GetProperties().First(p => p.GetColumnName() == column.Groups[1].Value).ClrType;
                    string key = table.Name + "." + column.Groups[1].Value;
                    // The value is computed when the row is written, one counter step per row. The
                    // first INSERT into a table with an OUTPUT key gets 1 and the next gets 2,
                    // while a three-row MERGE gets 1, 2 and 3. A Guid column gets a new Guid but
                    // still advances the counter.
                    columns.Add((column.Groups[1].Value, type, row => One(Plain(type), keys.AddOrUpdate(key, 0, (_, n) => n + 1))));
                }
                // For OUTPUT 1, or when no INSERTED column is found, the reply is one unnamed int
                // column holding 1.
                if (columns.Count == 0) columns.Add(("", typeof(int), row => 1));
                // Matches only a single-row INSERT. Its column list and parameter list are split
                // on ", " and paired by position.
                Match insert = Regex.Match(sql, @"^INSERT INTO \[\w+\] \(([^)]*)\)\s+OUTPUT .*?\s+VALUES \(([^)]*)\);", RegexOptions.Singleline | RegexOptions.Multiline);
                if (insert.Success)
                {
                    object row = Activator.CreateInstance(table.ClrType);
                    foreach (var (name, parameter) in insert.Groups[1].Value.Split(", ").Zip(insert.Groups[2].Value.Split(", ")))
                    {
                        PropertyInfo property = table.GetProperties().FirstOrDefault(p => $"[{p.GetColumnName()}]" == name)?.PropertyInfo;
                        object value = values?.GetValueOrDefault(parameter.TrimStart('@'));
                        // A value is set only when it already has the property's type, with
                        // nullable unwrapped. A null, or a value of another numeric type, leaves
                        // the property at its default.
                        if (property != null && Plain(property.PropertyType).IsInstanceOfType(value)) property.SetValue(row, value);
                    }
                    inserted.Enqueue(row);
                }
                // One row; the column functions ignore the row object.
                answer = new object[] { null };
                if (output.Groups[1].Value.EndsWith("i._Position"))
                {
                    // a MERGE of several rows: one for each row of its VALUES, with that row's position
                    columns.Add(("_Position", typeof(int), row => row));
                    // One row for each line starting with "(@" (the first line starts "VALUES
                    // (@"). Each row object is its 0-based position, which is what the _Position
                    // column sends back.
                    answer = Enumerable.Range(0, Regex.Matches(sql, @"^(?:VALUES )?\(@", RegexOptions.Multiline).Count).Cast<object>().ToList();
                }
            }
            else if (exec.Success)
            {
                // The result set's entity is the one whose CLR type is named after the procedure
                // with "Result" added. First throws when no model has one, which ends the
                // connection.
                IEntityType result = Models.SelectMany(m => m.GetEntityTypes()).First(e => e.ClrType.Name == exec.Groups[1].Value + "Result");
                // Columns take the mapped column name, or the property name when none is mapped. A
                // property without a CLR property reads as null.
                columns.AddRange(result.GetProperties().Select(p => (p.GetColumnName() ?? p.Name, p.ClrType, (Func<object, object>)(row => p.PropertyInfo?.GetValue(row)))));
                // Every given row of that exact type is returned, whatever the procedure's
                // parameters.
                answer = rows.Where(r => r.GetType() == result.ClrType);
            }
            else if (select.Success)
            {
                // Maps each alias to its table, for every "[name] AS [alias]" whose name is a
                // table in Models. An alias seen twice keeps its first table.
                var aliases = Regex.Matches(sql, @"\[(\w+)\]\s+AS\s+\[(\w+)\]").Where(m => Table(m.Groups[1].Value) != null).GroupBy(m => m.Groups[2].Value).ToDictionary(g => g.Key, g => Table(g.First().Groups[1].Value));
                IEntityType from = aliases[select.Groups[3].Value];
                // Select items are split at top-level commas, so the comma inside a COALESCE stays
                // within its item.
                foreach (string item in Split(select.Groups[1].Value))
                {
                    // An item is [alias].[column], optionally inside COALESCE(…, default) and
                    // optionally renamed with AS. Any other item is read only for its AS name.
                    Match column = Regex.Match(item, @"^(?:COALESCE\()?\[(\w+)\]\.\[(\w+)\](?:, [^\[]*\))?(?:\s+AS\s+\[(\w+)\])?$");
                    IProperty property = column.Success && aliases.TryGetValue(column.Groups[1].Value, out IEntityType table) ? table.GetProperties().FirstOrDefault(p => p.GetColumnName() == column.Groups[2].Value) : null;
                    string name = column.Success ? (column.Groups[3].Success ? column.Groups[3].Value : column.Groups[2].Value) : Regex.Match(item, @"AS\s+\[(\w+)\]$").Groups[1].Value;
                    // Only columns of the FROM alias get values. A joined table's columns and
                    // other expressions are sent as nulls, typed as strings when no property is
                    // found.
                    bool own = property != null && column.Groups[1].Value == select.Groups[3].Value;
                    columns.Add((name, property?.ClrType ?? typeof(string), row => own ? property.PropertyInfo?.GetValue(row) : null));
                }
                // The WHERE is never applied: every given row of the table's exact type is
                // returned.
                answer = rows.Where(r => r.GetType() == from.ClrType);
                // Only TOP(1) limits the rows; any other TOP(n) returns them all.
                if (Regex.IsMatch(select.Value, @"TOP\(1\)")) answer = answer.Take(1);
                if (select.Groups[1].Value == "COUNT(*)")
                {
                    int n = answer.Count();
                    columns[0] = ("", typeof(int), row => n); // COUNT(*): one row, the number of rows
                    answer = new object[] { null };
                }
                else if (select.Groups[1].Value.StartsWith("CASE"))
                {
                    // Every "[x].[col] = @p" term anywhere in the statement must match, compared
                    // by Equals on boxed values, so the types must agree: an int column never
                    // equals a long parameter. With no such terms, any row of the table makes the
                    // result true.
                    bool any = answer.Concat(inserted.Where(r => r.GetType() == from.ClrType)).Any(r => Regex.Matches(sql, @"\[\w+\]\.\[(\w+)\] = @(\w+)").All(m => Equals(from.GetProperties().FirstOrDefault(p => p.GetColumnName() == m.Groups[1].Value)?.PropertyInfo?.GetValue(r), values?.GetValueOrDefault(m.Groups[2].Value))));
                    columns[0] = ("", typeof(bool), row => any); // CASE WHEN EXISTS: one row, whether a row matches
                    answer = new object[] { null };
                }
            }
            else
            {
                // No OUTPUT, EXEC or recognized SELECT: no result set, just a DONE reporting one
                // row affected.
                return Done(new BinaryWriter(new MemoryStream()), 0x10, 0, 1);
            }

            var w = new BinaryWriter(new MemoryStream());
            // Column metadata: the column count, then for each column a 4-byte user type of 0, 2
            // flag bytes, the type info from Metadata, and the name as a character count followed
            // by UTF-16 text.
            w.Write((byte)0x81);
            w.Write((ushort)columns.Count);
            foreach (var column in columns)
            {
                w.Write(0);
                w.Write((ushort)1);
                w.Write(Metadata(column.Type));
                w.Write((byte)column.Name.Length);
                w.Write(Encoding.Unicode.GetBytes(column.Name));
            }
            int count = 0;
            // Each row is a row token followed by every column's value, in the same order as the
            // metadata.
            foreach (object row in answer)
            {
                w.Write((byte)0xD1);
                foreach (var column in columns) Value(w, column.Type, column.Value(row));
                count++;
            }
            // The DONE carries the number of rows written.
            return Done(w, 0x10, 0xC1, count);
        }

        /// <summary>
        /// Matches the table name, or the view name for entities mapped to a view, across every
        /// model. Returns null when no model has it.
        /// </summary>
        private IEntityType Table(string name)
        {
            return Models.SelectMany(m => m.GetEntityTypes()).FirstOrDefault(e => (e.GetTableName() ?? e.GetViewName()) == name);
        }

        /// <summary>
        /// Yields the items of a comma-separated list, ignoring commas inside parentheses, so
        /// "COALESCE([a].[b], 0), [a].[c]" gives two items. The loop runs one step past the end to
        /// yield the last item.
        /// </summary>
        private static IEnumerable<string> Split(string list)
        {
            int depth = 0, start = 0;
            for (int i = 0; i <= list.Length; i++)
            {
                if (i == list.Length || list[i] == ',' && depth == 0)
                {
                    yield return list.Substring(start, i - start).Trim();
                    start = i + 1;
                }
                else if (list[i] == '(') depth++;
                else if (list[i] == ')') depth--;
            }
        }

        /// <summary>
        /// Appends a 13-byte DONE token (1 byte, then 2-byte status, 2-byte command and 8-byte
        /// count) and returns everything the writer holds.
        /// </summary>
        private static byte[] Done(BinaryWriter w, ushort status, ushort command, long count)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write(command);
            w.Write(count);
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        private static Type Plain(Type type)
        {
            return Nullable.GetUnderlyingType(type) ?? type;
        }

        // A generated value of a new or changed row (of a MERGE's row at that position).
        private static object One(Type type, int position)
        {
            // Positions count from 0, so the first value is 1. Convert.ChangeType gives it the
            // column's type, for example 1L for a long key.
            return type == typeof(Guid) ? Guid.NewGuid() : Convert.ChangeType(1 + position, type);
        }

        /// <summary>
        /// Type info written for a column of each CLR type, with nullable types unwrapped. Any type
        /// not listed, strings included, goes as the Unicode character type with the server's
        /// collation, and Value writes such values as their ToString().
        /// </summary>
        private static byte[] Metadata(Type type)
        {
            type = Plain(type);
            return
                type == typeof(int) ? new byte[] { 0x26, 4 } : type == typeof(long) ? new byte[] { 0x26, 8 } :
                type == typeof(short) ? new byte[] { 0x26, 2 } : type == typeof(byte) ? new byte[] { 0x26, 1 } :
                type == typeof(bool) ? new byte[] { 0x68, 1 } : type == typeof(decimal) ? new byte[] { 0x6A, 17, 38, 4 } :
                type == typeof(double) ? new byte[] { 0x6D, 8 } :
                type == typeof(Guid) ? new byte[] { 0x24, 16 } : type == typeof(DateTime) ? new byte[] { 0x2A, 7 } :
                type == typeof(DateTimeOffset) ? new byte[] { 0x2B, 7 } : type == typeof(byte[]) ? new byte[] { 0xA5, 0x40, 0x1F } :
                new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 };
        }

        private static void Value(BinaryWriter w, Type type, object value)
        {
            type = Plain(type);
            // Variable-length types mark null with a 2-byte 0xFFFF length; all others use a zero
            // length byte.
            if (value == null)
            {
                if (Metadata(type)[0] is 0xE7 or 0xA5) w.Write((ushort)0xFFFF);
                else w.Write((byte)0);
                return;
            }
            // Bool and double are excluded here because they have their own branches. Every other
            // primitive is written as its size, then the first size bytes of BitConverter's 8-byte
            // form, so an int takes 4 bytes and a byte takes 1.
            if (type.IsPrimitive && type != typeof(bool) && type != typeof(double))
            {
                long number = Convert.ToInt64(value);
                int size = type == typeof(int) ? 4 : type == typeof(long) ? 8 : type == typeof(short) ? 2 : 1;
                w.Write((byte)size);
                w.Write(BitConverter.GetBytes(number), 0, size);
            }
            else if (value is bool flag) { w.Write((byte)1); w.Write(flag); }
            else if (value is double real) { w.Write((byte)8); w.Write(real); }
            else if (value is decimal amount)
            {
                // The amount is rounded to four decimal places and sent as 17 bytes: a sign byte
                // (1 for zero or positive), then a 16-byte magnitude. For example, -1.5 becomes
                // sign 0 and magnitude 15000.
                byte[] digits = BigInteger.Abs(new BigInteger(decimal.Round(amount * 10000))).ToByteArray();
                w.Write((byte)17);
                w.Write((byte)(amount < 0 ? 0 : 1));
                w.Write(digits.Concat(new byte[16]).Take(16).ToArray());
            }
            else if (value is Guid id) { w.Write((byte)16); w.Write(id.ToByteArray()); }
            else if (value is DateTime date)
            {
                // DATETIME2(7), which holds every DateTime (an unset one too)
                w.Write((byte)8);
                // 5 bytes of the time in 100 ns ticks, then 3 bytes of days since
                // DateTime.MinValue.
                w.Write(BitConverter.GetBytes(date.TimeOfDay.Ticks), 0, 5);
                w.Write(BitConverter.GetBytes((date.Date - DateTime.MinValue).Days), 0, 3);
            }
            else if (value is DateTimeOffset moment)
            {
                // 10 bytes: the UTC time and date as for DateTime, then the offset in minutes as 2
                // bytes.
                w.Write((byte)10);
                w.Write(BitConverter.GetBytes(moment.UtcDateTime.TimeOfDay.Ticks), 0, 5);
                w.Write(BitConverter.GetBytes((moment.UtcDateTime.Date - DateTime.MinValue).Days), 0, 3);
                w.Write((short)moment.Offset.TotalMinutes);
            }
            else
            {
                // Strings go as UTF-16 behind a 2-byte byte count; byte arrays go as they are.
                byte[] bytes = value as byte[] ?? Encoding.Unicode.GetBytes(value.ToString());
                w.Write((ushort)bytes.Length);
                w.Write(bytes);
            }
        }

        public void Dispose()
        {
            // Restores the configuration first, then stops the listener, which also ends Accept's
            // loop. Open connections end when their clients close.
            restore?.Invoke();
            listener.Stop();
        }
    }
}

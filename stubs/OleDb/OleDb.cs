// Stand-in for System.Data.OleDb and Microsoft Jet, which Mono and this machine lack.
// Only the members that the dialog and its example call; each hands on to SQLite through
// Mono.Data.Sqlite (Debian's mono-complete). The file is the connection string's Data Source,
// with '\' read as '/'; the '?' parameters are bound in the order they are added.
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            string source = connectionString.Split(';').Select(p => p.Split(new[] { '=' }, 2))
                .First(kv => kv[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))[1].Trim();
            sqlite = new SqliteConnection("Data Source=" + source.Replace('\\', '/'));
        }

        public void Open() { sqlite.Open(); }

        public void Close() { sqlite.Close(); }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand command;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            command = new SqliteCommand(commandText, connection.sqlite);
            Parameters = new OleDbParameterCollection(command);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }

        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(command.ExecuteReader()); }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command) { this.command = command; }

        /// <summary>OLE DB parameters are positional: the name is not used.</summary>
        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }

        public object this[int ordinal] { get { return reader[ordinal]; } }

        public void Close() { reader.Close(); }
    }
}

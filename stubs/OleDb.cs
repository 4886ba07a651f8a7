// Stand-in for the Jet/Access OLE DB provider of System.Data.OleDb, which is not to be had on Linux.
// The same class names hand the site's Access SQL on to SQLite through Mono.Data.Sqlite: "select top N"
// becomes "limit N", and "?" marks bind by position whatever names the parameters carry.
// Readers are read whole when opened, so that no open reader keeps a lock on the data file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private readonly string dataFile;
        internal SqliteConnection Inner;

        /// <summary>
        /// Only the Data Source part of the connection string is read, and every other key is
        /// ignored, unlike the library, which parses every key and needs a Provider before Open.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source=([^;]+)", RegexOptions.IgnoreCase);
            dataFile = m.Groups[1].Value.Trim().Replace("|DataDirectory|", HttpRuntime.AppDomainAppPath + "App_Data/");
        }

        public void Open()
        {
            Inner = new SqliteConnection("Data Source=" + dataFile);
            Inner.Open();
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA busy_timeout=30000", Inner))
            {
                cmd.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            if (Inner != null)
            {
                Inner.Close();
                Inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// The name is ignored and nothing is returned, unlike the library's AddWithValue, which
        /// returns the added parameter.
        /// </summary>
        public void AddWithValue(string name, object value)
        {
            Values.Add(value ?? DBNull.Value);
        }
    }

    public class OleDbCommand
    {
        private readonly string sql;
        private readonly OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            this.sql = sql;
            this.connection = connection;
        }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        //Access 的 select top N 改为 SQLite 的 limit N
        private static string Translate(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                return sql;
            }
            return "select " + sql.Substring(m.Length) + " limit " + m.Groups[1].Value;
        }

        internal SqliteCommand Build(SqliteConnection inner)
        {
            SqliteCommand cmd = new SqliteCommand(Translate(sql), inner);
            foreach (object value in parameters.Values)
            {
                SqliteParameter p = new SqliteParameter();
                p.Value = value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        //数据适配器用：连接未打开时临时打开
        internal DataTable Load()
        {
            bool opened = connection.Inner == null;
            if (opened)
            {
                connection.Open();
            }
            try
            {
                using (SqliteCommand cmd = Build(connection.Inner))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build(connection.Inner))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build(connection.Inner))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The library needs an already open connection here and streams rows from a live reader;
        /// this stub reads every row into a table first and opens a closed connection just for that
        /// read.
        /// </summary>
        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Load());
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly DataTableReader reader;

        internal OleDbDataReader(DataTable table)
        {
            reader = table.CreateDataReader();
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object GetValue(int i)
        {
            return reader.GetValue(i);
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(string sql, OleDbConnection connection)
        {
            selectCommand = new OleDbCommand(sql, connection);
        }

        public OleDbCommand SelectCommand
        {
            get { return selectCommand; }
        }

        public int Fill(DataSet ds, string tableName)
        {
            DataTable table = selectCommand.Load();
            table.TableName = tableName;
            if (ds.Tables.Contains(tableName))
            {
                ds.Tables[tableName].Merge(table);
            }
            else
            {
                ds.Tables.Add(table);
            }
            return table.Rows.Count;
        }
    }
}

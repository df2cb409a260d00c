// Stand-in for the VistaDB ADO.NET provider, which no registry serves: only the classes and
// members that PCData.csData calls. Every command is handed on to a MariaDB server through
// MySqlConnector; the T-SQL forms that the callers use are turned into MariaDB's first.
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace VistaDB.Provider
{
    public class VistaDBConnection : System.IDisposable
    {
        internal readonly MySqlConnection connMariaDB;

        public VistaDBConnection(string strConnection)
        {
            connMariaDB = new MySqlConnection(strConnection);
        }

        public void Open()
        {
            connMariaDB.Open();
        }

        public void Dispose()
        {
            connMariaDB.Dispose();
        }
    }

    public class VistaDBParameterCollection
    {
        private readonly MySqlParameterCollection colMariaDB;

        internal VistaDBParameterCollection(MySqlParameterCollection colParameters)
        {
            colMariaDB = colParameters;
        }

        public void AddWithValue(string strName, object objValue)
        {
            colMariaDB.AddWithValue(strName, objValue);
        }
    }

    public class VistaDBCommand
    {
        private readonly MySqlCommand cmdMariaDB = new MySqlCommand();

        public VistaDBCommand(string strCommandText)
        {
            cmdMariaDB.CommandText = strCommandText;
        }

        public CommandType CommandType
        {
            get
            {
                return cmdMariaDB.CommandType;
            }
            set
            {
                cmdMariaDB.CommandType = value;
            }
        }

        public VistaDBConnection Connection
        {
            set
            {
                cmdMariaDB.Connection = value.connMariaDB;
            }
        }

        public VistaDBParameterCollection Parameters
        {
            get
            {
                return new VistaDBParameterCollection(cmdMariaDB.Parameters);
            }
        }

        public int ExecuteNonQuery()
        {
            return Translated().ExecuteNonQuery();
        }

        public IDataReader ExecuteReader()
        {
            return Translated().ExecuteReader();
        }

        /// <summary>
        /// A text command "sp_Name args" becomes "CALL sp_Name(args)", and "Select Top N ..."
        /// becomes "Select ... LIMIT N". Anything else runs as it is.
        /// </summary>
        private MySqlCommand Translated()
        {
            if (cmdMariaDB.CommandType == CommandType.Text)
            {
                string strSQL = cmdMariaDB.CommandText.Trim();
                strSQL = Regex.Replace(strSQL, @"^(sp_\w+)\s*(.*)$", "CALL $1($2)", RegexOptions.Singleline);
                strSQL = Regex.Replace(strSQL, @"^Select\s+Top\s+(\d+)\s+(.*)$", "Select $2 LIMIT $1", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                cmdMariaDB.CommandText = strSQL;
            }
            return cmdMariaDB;
        }
    }
}

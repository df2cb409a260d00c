using System;
using System.Data;

using VistaDB.Provider;

namespace PCData
{
    /// <summary>
    /// Runs one command against the database named by ConnVistaDB, on a connection of its own.
    /// A database error leaves its message in ErrorReturn instead of throwing.
    /// </summary>
    public class csData
    {
        private string strConnVistaDB = "";
        private string strSQL = "";
        private DataTable dtDataOut;
        private string sErrorReturn = "";
        private VistaDBCommand cmdVistaDB;

        public string ConnVistaDB
        {
            get
            {
                return strConnVistaDB;
            }
            set
            {
                strConnVistaDB = value;
            }
        }

        public string SQL
        {
            get
            {
                return strSQL;
            }
            set
            {
                strSQL = value;
            }
        }

        public DataTable DataOut
        {
            get
            {
                return dtDataOut;
            }
            set
            {
                dtDataOut = value;
            }
        }

        public string ErrorReturn
        {
            get
            {
                return sErrorReturn;
            }
            set
            {
                sErrorReturn = value;
            }
        }

        /// <summary>
        /// Runs the SQL text, a select or a stored procedure with its arguments inline, and puts
        /// its result into DataOut.
        /// </summary>
        public void FillDataTableVistaDB()
        {
            dtDataOut = new DataTable();
            Execute(new VistaDBCommand(strSQL), dtDataOut);
        }

        /// <summary>
        /// Names the stored procedure that ExecuteUpdateSQL runs with the parameters set next.
        /// </summary>
        public void SetCommandUpdate(string strProcedure)
        {
            cmdVistaDB = new VistaDBCommand(strProcedure);
            cmdVistaDB.CommandType = CommandType.StoredProcedure;
        }

        public void SetCommandInsert(string strProcedure)
        {
            SetCommandUpdate(strProcedure);
        }

        public void SetParameterInt(string strName, int intValue)
        {
            cmdVistaDB.Parameters.AddWithValue(strName, intValue);
        }

        public void SetParameterVarChar(string strName, string strValue)
        {
            cmdVistaDB.Parameters.AddWithValue(strName, strValue);
        }

        public void ExecuteUpdateSQL()
        {
            Execute(cmdVistaDB, null);
        }

        public void ExecuteInsertSQL()
        {
            Execute(cmdVistaDB, null);
        }

        /// <summary>
        /// Opens a connection, runs the command into dtResult, or with no table for its
        /// result, and closes the connection again.
        /// </summary>
        private void Execute(VistaDBCommand cmdCommand, DataTable dtResult)
        {
            try
            {
                using (VistaDBConnection connVistaDB = new VistaDBConnection(strConnVistaDB))
                {
                    cmdCommand.Connection = connVistaDB;
                    connVistaDB.Open();
                    if (dtResult == null)
                    {
                        cmdCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        using (IDataReader rdrResult = cmdCommand.ExecuteReader())
                        {
                            dtResult.Load(rdrResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sErrorReturn = ex.Message;
            }
        }
    }
}

/*
 * Holds one customer category (an ID and a name) plus a table of category rows, and loads,
 * inserts, updates and deletes them through stored procedures. Each data method creates a new
 * PCGlobal.csGlobal to supply the connection and a new PCData.csData to run the call, so no
 * connection is kept between calls. Callers set Category_ID and Category_Name first, call a
 * method, then check ErrorReturn. ErrorReturn is written only when the data call reports an error
 * and is never cleared here, so a message from an earlier call stays until the caller resets it.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using System.Windows.Forms;

namespace CustomerCategories
{
    public class csCustomerCategories
    {
        /// <summary>
        /// Holds the result of the last successful select; a failed select leaves the previous
        /// table in place.
        /// </summary>
        private DataTable dtCustomerCategories;

        private string sErrorReturn = "";

        /// <summary>
        /// Serves as the key for select, update, insert and delete; the write methods pass it
        /// through Convert.ToInt32.
        /// </summary>
        private long lngCategory_ID;
        private string strCategory_Name = "";

        public DataTable CustomerCategories
        {
            get
            {
                return dtCustomerCategories;
            }
            set
            {
                dtCustomerCategories = value;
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

        public long Category_ID
        {
            get
            {
                return lngCategory_ID;
            }
            set
            {
                lngCategory_ID = value;
            }
        }

        public string Category_Name
        {
            get
            {
                return strCategory_Name;
            }
            set
            {
                strCategory_Name = value;
            }
        }

        /// <summary>
        /// Loads the category with the current Category_ID and copies its first row back into the
        /// fields. The ID is appended as text to the procedure call, so a Category_ID of 7 gives
        /// "sp_CustomerCategories_Select 7".
        /// </summary>
        public void SelectCustomerCategories()
        {
            string strSQL = "sp_CustomerCategories_Select " + Category_ID;

            PCGlobal.csGlobal clsGlobal;
            PCData.csData clsData;
            DataRow myRow = null;
            clsGlobal = new PCGlobal.csGlobal();
            clsData = new PCData.csData();

            clsData.ConnVistaDB = clsGlobal.Conn;
            clsData.SQL = strSQL;

            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtCustomerCategories = clsData.DataOut;
                // With no rows the empty table is still stored, but Category_ID and Category_Name
                // keep their previous values.
                if (dtCustomerCategories.Rows.Count != 0)
                {
                    myRow = dtCustomerCategories.Rows[0];
                    // Empty column text, including DBNull whose ToString is empty, leaves the
                    // current field value in place rather than clearing it.
                    if (myRow["Category_ID"].ToString() != "")
                    {
                        Category_ID = Convert.ToInt64( myRow["Category_ID"].ToString());
                    }

                    if (myRow["Category_Name"].ToString() != "")
                    {
                        Category_Name = myRow["Category_Name"].ToString();
                    }
                }
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }

        /// <summary>
        /// Loads every category into CustomerCategories without touching Category_ID or
        /// Category_Name.
        /// </summary>
        public void SelectCustomerCategoriesAll()
        {
            string strSQL  = "sp_CustomerCategories_Select_All";

            PCGlobal.csGlobal clsGlobal;
            PCData.csData clsData;
            clsGlobal = new PCGlobal.csGlobal();
            clsData = new PCData.csData();

            clsData.ConnVistaDB = clsGlobal.Conn;
            clsData.SQL = strSQL;

            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn == "")
            {
                dtCustomerCategories = clsData.DataOut;
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }

        /// <summary>
        /// Writes Category_Name for the current Category_ID through the update procedure.
        /// </summary>
        public void UpdateCustomerCategories()
        {
            PCGlobal.csGlobal clsGlobal;
            PCData.csData clsData;

            clsGlobal = new PCGlobal.csGlobal();
            clsData = new PCData.csData();

            clsData.ConnVistaDB = clsGlobal.Conn;

            clsData.SetCommandUpdate("sp_CustomerCategories_Update");
            // Convert.ToInt32 throws OverflowException for an ID outside the Int32 range, such as
            // 3000000000, before the update is executed.
            clsData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));
            clsData.SetParameterVarChar("@Category_Name", strCategory_Name);

            clsData.ExecuteUpdateSQL();
            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }



        /// <summary>
        /// Sends both the ID and the name to the insert procedure, so the caller must set the ID
        /// before calling.
        /// </summary>
        public void InsertCustomerCategories()
        {
            PCGlobal.csGlobal clsGlobal;
            PCData.csData clsData;

            clsGlobal = new PCGlobal.csGlobal();
            clsData = new PCData.csData();

            clsData.ConnVistaDB = clsGlobal.Conn;

            clsData.SetCommandInsert("sp_CustomerCategories_Insert");
            clsData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));
            clsData.SetParameterVarChar("@Category_Name", strCategory_Name);

            clsData.ExecuteInsertSQL();
            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }


        /// <summary>
        /// Deletes by Category_ID only, using the same SetCommandUpdate and ExecuteUpdateSQL path
        /// as the update with no name parameter.
        /// </summary>
        public void DeleteCustomerCategories()
        {
            PCGlobal.csGlobal clsGlobal;
            PCData.csData clsData;

            clsGlobal = new PCGlobal.csGlobal();
            clsData = new PCData.csData();

            clsData.ConnVistaDB = clsGlobal.Conn;

            clsData.SetCommandUpdate("sp_CustomerCategories_Delete");
            clsData.SetParameterInt("@Category_ID", Convert.ToInt32(lngCategory_ID));

            clsData.ExecuteUpdateSQL();
            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }


    }
}

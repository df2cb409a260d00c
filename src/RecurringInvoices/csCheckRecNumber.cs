/*
 * Checks whether a recurring invoice number is accepted, reads the next recurring number and
 * advances it. Each call uses a new PCGlobal.csGlobal connection and a new PCData.csData. Callers
 * set Rec_Invoice_ID and Rec_Invoice_Number, then read RecInvoiceOK, whose getter runs the check
 * query on every read. GetNextRecurringNumber reads the first row of tblRecurringNumber into
 * Next_Recurring_Number, and IncrementRecInvoiceNumber runs the increment procedure. This class
 * does not enforce any order between these calls. Errors go to ErrorReturn, which is set only on
 * failure and never cleared here.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using System.Windows.Forms;

namespace RecurringInvoices
{
    public class csCheckRecNumber
    {
        /// <summary>
        /// Shared by the check query and the next-number query, so it holds whichever of them ran
        /// last.
        /// </summary>
        private DataTable dtDataOut;
        private string sErrorReturn = "";

        private long lngNextRecNumber;
        private long lngRecInvoice_ID;
        private string strRecInvoice_Number = "";


        /// <summary>
        /// Recomputed on each read of RecInvoiceOK, so it has no meaning until that property is
        /// read.
        /// </summary>
        private bool bRecInvoiceOk;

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

        public long Next_Recurring_Number
        {
            get
            {
                return lngNextRecNumber;
            }
            set
            {
                lngNextRecNumber = value;
            }
        }

        public long Rec_Invoice_ID
        {
            get
            {
                return lngRecInvoice_ID;
            }
            set
            {
                lngRecInvoice_ID = value;
            }
        }

        public string Rec_Invoice_Number
        {
            get
            {
                return strRecInvoice_Number;
            }
            set
            {
                strRecInvoice_Number = value;
            }
        }

        /// <summary>
        /// Reading this property runs a database query every time; it has no cached value and no
        /// setter.
        /// </summary>
        public bool RecInvoiceOK
        {
            get
            {
                CheckRecInvoiceNumber();
                return bRecInvoiceOk;
            }
        }

        private void CheckRecInvoiceNumber()
        {
            // Single quotes in the number are doubled and a null number becomes empty, so A'1 is
            // sent as 'A''1'. The ID is appended without quotes.
            string strSQL = "sp_RecurringInvoice_Check_Number " + lngRecInvoice_ID + ", '" + (strRecInvoice_Number ?? "").Replace("'", "''") + "'";

            PCGlobal.csGlobal clsGlobal;
            PCData.csData clsData;
            DataRow myRow = null;
            clsGlobal = new PCGlobal.csGlobal();
            clsData = new PCData.csData();

            clsData.ConnVistaDB = clsGlobal.Conn;
            clsData.SQL = strSQL;
            clsData.FillDataTableVistaDB();
            // Set to false once the query has run, so a failed call or an empty result reports the
            // number as not OK.
            bRecInvoiceOk = false;

            if (clsData.ErrorReturn == "")
            {
                dtDataOut = clsData.DataOut;
                if (dtDataOut.Rows.Count != 0)
                {
                    myRow = dtDataOut.Rows[0];
                    // Only a Column_1 of "0" in the first row sets the flag. With no rows, any
                    // other value or an error, the flag is false.
                    if (myRow["Column_1"].ToString() == "0")
                    {
                        bRecInvoiceOk = true;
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
        /// Runs the increment procedure through the fill call; any rows it returns are discarded
        /// and only an error is kept.
        /// </summary>
        public void IncrementRecInvoiceNumber()
        {
            string strSQL;

            strSQL = "sp_RecurringInvoice_Number_Increment";

            PCGlobal.csGlobal clsGlobal;
            PCData.csData clsData;
            clsGlobal = new PCGlobal.csGlobal();
            clsData = new PCData.csData();

            clsData.ConnVistaDB = clsGlobal.Conn;
            clsData.SQL = strSQL;

            clsData.FillDataTableVistaDB();

            if (clsData.ErrorReturn != "")
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }

        /// <summary>
        /// Reads the first column of the first row of tblRecurringNumber as the next number. With
        /// no rows, Next_Recurring_Number keeps its previous value.
        /// </summary>
        public void GetNextRecurringNumber()
        {
            string strSQL;

            strSQL = "Select Top 1 * From tblRecurringNumber";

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
                dtDataOut = clsData.DataOut;
                if (dtDataOut.Rows.Count != 0)
                {
                    myRow = dtDataOut.Rows[0];
                    // An empty or DBNull value gives empty text here, and Convert.ToInt64 throws
                    // FormatException on it.
                    lngNextRecNumber = Convert.ToInt64(myRow[0].ToString());
                }
            }
            else
            {
                ErrorReturn = clsData.ErrorReturn;
            }
            clsData = null;
        }
    }
}

/*
 * Runs the category and recurring-number jobs once each and prints every result with any
 * ErrorReturn text. The category jobs run in a fixed order on IDs 9001 to 9003: insert, update,
 * select by ID, select all, then delete the same three IDs. One number is then checked, and the
 * next recurring number is read before and after an increment.
 */
using System;
using System.Data;

using CustomerCategories;
using RecurringInvoices;

namespace Example
{
    /// <summary>
    /// Does a caller's part: runs each job of the library once on a few items of its own and
    /// prints what comes back. The database is the one that App.config names.
    /// </summary>
    public class csProgram
    {
        public static void Main()
        {
            string[] strNames = { "Retail", "Wholesale", "Export" };
            csCustomerCategories clsCategories = new csCustomerCategories();
            // i runs 0 to 2, pairing IDs 9001, 9002 and 9003 with Retail, Wholesale and Export.
            // One object is reused, and each pass overwrites its ID and name before the insert.
            for (int i = 0; i < strNames.Length; i++)
            {
                clsCategories.Category_ID = 9001 + i;
                clsCategories.Category_Name = strNames[i];
                clsCategories.InsertCustomerCategories();
                Print("Insert " + clsCategories.Category_ID, clsCategories.Category_Name, clsCategories.ErrorReturn);
            }

            clsCategories.Category_ID = 9002;
            clsCategories.Category_Name = "Trade";
            clsCategories.UpdateCustomerCategories();
            Print("Update 9002", clsCategories.Category_Name, clsCategories.ErrorReturn);

            // A fresh object, so the name printed below comes from SelectCustomerCategories and
            // not from the "Trade" still held by the previous object.
            clsCategories = new csCustomerCategories();
            clsCategories.Category_ID = 9002;
            clsCategories.SelectCustomerCategories();
            Print("Select 9002", clsCategories.Category_Name, clsCategories.ErrorReturn);

            clsCategories.SelectCustomerCategoriesAll();
            // Reads the rows that SelectCustomerCategoriesAll put into CustomerCategories, by
            // column name.
            foreach (DataRow myRow in clsCategories.CustomerCategories.Rows)
            {
                Print("Select all", myRow["Category_ID"] + " " + myRow["Category_Name"], clsCategories.ErrorReturn);
            }

            for (int i = 0; i < strNames.Length; i++)
            {
                clsCategories.Category_ID = 9001 + i;
                clsCategories.DeleteCustomerCategories();
                Print("Delete " + clsCategories.Category_ID, "done", clsCategories.ErrorReturn);
            }

            csCheckRecNumber clsRecNumber = new csCheckRecNumber();
            clsRecNumber.Rec_Invoice_ID = 9001;
            clsRecNumber.Rec_Invoice_Number = "R-9001";
            // RecInvoiceOK is read as a property, with no method called first, and bool.ToString
            // prints it as True or False.
            Print("Number R-9001 free", clsRecNumber.RecInvoiceOK.ToString(), clsRecNumber.ErrorReturn);

            clsRecNumber.GetNextRecurringNumber();
            Print("Next number", clsRecNumber.Next_Recurring_Number.ToString(), clsRecNumber.ErrorReturn);
            // The second read of the next number shows the effect of the increment.
            clsRecNumber.IncrementRecInvoiceNumber();
            clsRecNumber.GetNextRecurringNumber();
            Print("Next number after increment", clsRecNumber.Next_Recurring_Number.ToString(), clsRecNumber.ErrorReturn);
        }

        private static void Print(string strJob, string strResult, string strErrorReturn)
        {
            // An empty ErrorReturn adds nothing, so a line such as "Select 9002: Trade" means no
            // error was reported. Any error text follows after two spaces.
            Console.WriteLine(strJob + ": " + strResult + (strErrorReturn == "" ? "" : "  ErrorReturn: " + strErrorReturn));
        }
    }
}

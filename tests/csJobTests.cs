/*
 * Tests run against the database named by the Conn connection string. Each test builds objects
 * through the helpers below, calls a job, and asserts on the properties it fills and on
 * ErrorReturn. The Insert helper deletes its ID first and asserts that its own insert reported no
 * error. One test writes a recurring-invoice row straight through MySqlConnector so that a number
 * is already taken. The last test expects failures to arrive as ErrorReturn text while the call
 * returns normally.
 */
using System.Data;

using CustomerCategories;
using MySqlConnector;
using RecurringInvoices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test a job of csCustomerCategories and csCheckRecNumber, then the error paths they
    /// rest on. Each test works on IDs of its own.
    /// </summary>
    public class csJobTests
    {
        /// <summary>
        /// Deletes and selects only need the ID, so callers pass a name only for inserts and
        /// updates.
        /// </summary>
        private static csCustomerCategories Category(long lngID, string strName = "")
        {
            csCustomerCategories clsCategories = new csCustomerCategories();
            clsCategories.Category_ID = lngID;
            clsCategories.Category_Name = strName;
            return clsCategories;
        }

        private static csCustomerCategories Insert(long lngID, string strName)
        {
            // Deleting first lets the insert succeed even if an earlier run left this ID behind.
            // The delete's object is discarded, so its ErrorReturn is never checked.
            Category(lngID).DeleteCustomerCategories();
            csCustomerCategories clsCategories = Category(lngID, strName);
            clsCategories.InsertCustomerCategories();
            Assert.Equal("", clsCategories.ErrorReturn);
            return clsCategories;
        }

        private static csCheckRecNumber RecNumber(long lngID, string strNumber)
        {
            csCheckRecNumber clsRecNumber = new csCheckRecNumber();
            clsRecNumber.Rec_Invoice_ID = lngID;
            clsRecNumber.Rec_Invoice_Number = strNumber;
            return clsRecNumber;
        }

        [Fact]
        public void InsertedCategoryIsSelectedUpdatedAndDeleted()
        {
            Insert(101, "Retail");
            csCustomerCategories clsSelect = Category(101);
            clsSelect.SelectCustomerCategories();
            Assert.Equal("Retail", clsSelect.Category_Name);

            // A separate object with the same ID carries the new name. Selecting again through
            // clsSelect then shows the name that the select returns after the update.
            csCustomerCategories clsUpdate = Category(101, "Trade");
            clsUpdate.UpdateCustomerCategories();
            clsSelect.SelectCustomerCategories();
            Assert.Equal("Trade", clsSelect.Category_Name);

            Category(101).DeleteCustomerCategories();
            clsSelect.SelectCustomerCategories();
            // Joining both ErrorReturn values checks that both are empty with one assert.
            Assert.Equal("", clsSelect.ErrorReturn + clsUpdate.ErrorReturn);
            // After the delete, selecting ID 101 is expected to give an empty table rather than an
            // error.
            Assert.Empty(clsSelect.CustomerCategories.Rows);
        }

        [Fact]
        public void SelectAllListsEveryInsertedCategory()
        {
            Insert(201, "North");
            Insert(202, "South");
            csCustomerCategories clsCategories = Category(0);
            clsCategories.SelectCustomerCategoriesAll();
            Assert.Equal("", clsCategories.ErrorReturn);
            // A filtered Select with Single means other rows in the table don't affect the check,
            // but two matching rows would fail it.
            Assert.Single(clsCategories.CustomerCategories.Select("Category_ID = 201 AND Category_Name = 'North'"));
            Assert.Single(clsCategories.CustomerCategories.Select("Category_ID = 202 AND Category_Name = 'South'"));
        }

        [Fact]
        public void NumberIsOkOnlyWhenNoOtherRecurringInvoiceHoldsIt()
        {
            using (MySqlConnection connTest = new MySqlConnection(new PCGlobal.csGlobal().Conn))
            {
                connTest.Open();
                // REPLACE inserts the row or overwrites one with the same key, so a rerun doesn't
                // fail on a duplicate. The values are positional, so their order follows the
                // table's columns.
                MySqlCommand cmdTest = new MySqlCommand("REPLACE INTO tblRecurringInvoices VALUES (@ID, @Number)", connTest);
                cmdTest.Parameters.AddWithValue("@ID", 401);
                cmdTest.Parameters.AddWithValue("@Number", "R-401");
                cmdTest.ExecuteNonQuery();
            }
            // Invoice 401 holding R-401 itself is still expected to be OK.
            Assert.True(RecNumber(401, "R-401").RecInvoiceOK);
            csCheckRecNumber clsRecNumber = RecNumber(402, "R-402");
            Assert.True(clsRecNumber.RecInvoiceOK);
            // Only the number changes, with no method call, yet the result flips, so RecInvoiceOK
            // is worked out when it is read.
            clsRecNumber.Rec_Invoice_Number = "R-401";
            Assert.False(clsRecNumber.RecInvoiceOK);
        }

        [Fact]
        public void IncrementAdvancesTheNextNumberByOne()
        {
            csCheckRecNumber clsRecNumber = new csCheckRecNumber();
            clsRecNumber.GetNextRecurringNumber();
            long lngBefore = clsRecNumber.Next_Recurring_Number;
            clsRecNumber.IncrementRecInvoiceNumber();
            clsRecNumber.GetNextRecurringNumber();
            Assert.Equal("", clsRecNumber.ErrorReturn);
            // For example, if the first read gives 7, the second must give 8.
            Assert.True(lngBefore > 0);
            Assert.Equal(lngBefore + 1, clsRecNumber.Next_Recurring_Number);
        }

        [Fact]
        public void ErrorsAreReturnedNotThrown()
        {
            Insert(301, "First");
            csCustomerCategories clsDuplicate = Category(301, "Second");
            clsDuplicate.InsertCustomerCategories();
            // The second insert reuses key 301. For a MariaDB duplicate key, the error message
            // begins with "Duplicate entry".
            Assert.Contains("Duplicate", clsDuplicate.ErrorReturn);

            // A single quote in the number is expected to cause neither an error nor a false
            // result.
            csCheckRecNumber clsQuote = RecNumber(302, "O'Neil");
            Assert.True(clsQuote.RecInvoiceOK);
            Assert.Equal("", clsQuote.ErrorReturn);
        }
    }
}

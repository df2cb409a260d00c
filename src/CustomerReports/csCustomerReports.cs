/*
 * Declares an empty customer reports class with no members or behaviour.
 */
using System.Data.SqlTypes;

using System.Windows.Forms;

namespace CustomerReports
{
    public class csCustomerReports
    {
    }
}

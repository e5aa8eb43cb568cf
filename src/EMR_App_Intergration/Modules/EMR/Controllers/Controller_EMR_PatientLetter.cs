/*
 * Rewrites a string's digits as Myanmar digits and passes every other character through unchanged.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {


        public static string ConvertToMyanmarNumber(string englishNumber)
        {
            // Each digit value is its index here, so "305" becomes "၃၀၅".
            string[] burmeseNumbers = { "၀", "၁", "၂", "၃", "၄", "၅", "၆", "၇", "၈", "၉" };

            // Empty input returns an empty string.
            string output = "";

            foreach (char c in englishNumber)
            {
                if (char.IsDigit(c))
                {
                    // char.IsDigit accepts any Unicode decimal digit, not only ASCII, and each of
                    // these has a numeric value from 0 to 9, so it is always a valid index.
                    int digit = (int)char.GetNumericValue(c);
                    output += burmeseNumbers[digit];
                }
                else
                {
                    output += c; // decimal point or other symbols
                }
            }

            return output;
        }
    }
}

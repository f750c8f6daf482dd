using System.Text;

namespace SolvoRio.Library_Resources
{
    /// <summary>
    /// Names of the licence and company profile tables in the working database.
    /// </summary>
    public class RA_LicensInfo
    {
        public const string License_Profile = "EMS_LICENSE";
        public const string Company_Profile = "EMS_Profile";
    }

    public class RASecurity
    {
        /// <summary>
        /// The form in which the profile table keeps ROC_No: letters turn by 13 and digits by 5,
        /// so the same call both encodes and decodes. Null stays null.
        /// </summary>
        public static string EnDecrypt(string sValue)
        {
            if (sValue == null)
            {
                return null;
            }
            StringBuilder result = new StringBuilder(sValue.Length);
            foreach (char c in sValue)
            {
                if (c >= 'a' && c <= 'z')
                    result.Append((char)('a' + (c - 'a' + 13) % 26));
                else if (c >= 'A' && c <= 'Z')
                    result.Append((char)('A' + (c - 'A' + 13) % 26));
                else if (c >= '0' && c <= '9')
                    result.Append((char)('0' + (c - '0' + 5) % 10));
                else
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}

namespace SolvoRio.RA_ApplClass.uCustomsFF
{
    /// <summary>
    /// The licence and profile tables of the FF project are the shared ones.
    /// </summary>
    public class System_Table
    {
        public const string License_Table = Library_Resources.RA_LicensInfo.License_Profile;
        public const string Profile_Table = Library_Resources.RA_LicensInfo.Company_Profile;
    }
}

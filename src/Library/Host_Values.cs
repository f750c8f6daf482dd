using System;
using System.Diagnostics;
using System.IO;

namespace SolvoRio.RA_Global
{
    /// <summary>
    /// Set by the host program before it opens any screen.
    /// </summary>
    public class SystemValue
    {
        public static string ProjectID = "";
        public static string DBSync_DLL = "";
    }

    public class CompanyInfo
    {
        public static string ROC_No = "";
    }
}

namespace SolvoRio.RA_UserAccount
{
    /// <summary>
    /// The signed-in user, set by the host at sign-in.
    /// </summary>
    public class Local_User
    {
        public static string User_Name = "";
        public static string User_Type = "";
    }
}

namespace SolvoRio.RA_CheckCode
{
    public class UserAccount
    {
        /// <summary>
        /// True only for the user type "Administrator", in any case and with spaces around it.
        /// </summary>
        public static bool is_Administrator(string sUser_Type)
        {
            return string.Equals((sUser_Type ?? "").Trim(), "Administrator", StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace SolvoRio.RA_Tools
{
    public class General
    {
        /// <summary>
        /// The file version as "a.b.c.d", or "" where the file is missing.
        /// </summary>
        public static string Get_DLL_Version(string sFile_Name)
        {
            if (string.IsNullOrEmpty(sFile_Name) || !File.Exists(sFile_Name))
            {
                return "";
            }
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(sFile_Name);
            return string.Format("{0}.{1}.{2}.{3}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }
    }
}

namespace SolvoRio.RA_HandlingControlsValues
{
    public class Editor_Get
    {
        public static string String_Value(DevExpress.XtraEditors.TextEdit editor)
        {
            return editor.Text ?? "";
        }
    }
}

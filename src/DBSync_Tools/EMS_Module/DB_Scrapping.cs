/*
 * Defines a shared vocabulary for describing column changes: string keys for the fields of a
 * column-change record, column types with numeric codes, and the add, change and delete actions.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SolvoRio.Library.DBLayer;
using System.Data.SqlClient;
using SolvoRio.RA_TableName;
using SolvoRio.RA_Global;
using SolvoRio.RA_HandlingControlsValues;


namespace SolvoRio.DBSync_Tools.EMS_Module
{
    /// <summary>
    /// Each static field holds a string equal to its own member name.
    /// </summary>
    public struct DB_ColumnTable
    {
        public static string Table_Name = "Table_Name";
        public static string Column_Name = "Column_Name";
        public static string Column_Type = "Column_Type";
        public static string Column_Size = "Column_Size";
        public static string Action = "Action";
    }

    public enum DB_ColumnType
    {
        Char = 0,
        Number = 1,
        Bit = 2
    };

    public enum DB_Action
    {
        Add = 0,
        Change = 1,
        Delete = 2,
    };
}

/*
 * Builds the T-SQL text of single-column schema changes as Sync_Value records. The Add_Column
 * helpers go through Type_Text and Add to write ALTER TABLE ... ADD, while the rename, drop and
 * alter helpers write their statements directly through Make. Every record keeps the table and the
 * column to check next to Query. Names are concatenated into the statements unquoted, so they must
 * be bare identifiers that T-SQL accepts.
 */
namespace SolvoRio.RA_DBSync
{
    /// <summary>
    /// One schema change: the table, the column that the sync checks, and the T-SQL that makes it.
    /// </summary>
    public class Sync_Value
    {
        public string Table_Name = "";
        public string Column_Name = "";
        public string Query = "";

        internal static Sync_Value Make(string sTable_Name, string sColumn_Name, string sQuery)
        {
            Sync_Value value = new Sync_Value();
            value.Table_Name = sTable_Name;
            value.Column_Name = sColumn_Name;
            value.Query = sQuery;
            return value;
        }

        /// <summary>
        /// The T-SQL type text: sized character and decimal types take their size, the others none.
        /// </summary>
        internal static string Type_Text(string sColumn_Type, string sColumn_Size)
        {
            // The type is trimmed and lower-cased, so " NChar " matches and is written as nchar; a
            // null type becomes an empty one.
            string sType = (sColumn_Type ?? "").Trim().ToLowerInvariant();
            switch (sType)
            {
                case "nchar":
                case "char":
                case "nvarchar":
                case "varchar":
                case "decimal":
                    // The size is written as given and never checked, so ("decimal", "18,4") gives
                    // decimal(18,4) and an empty size gives nchar().
                    return sType + "(" + sColumn_Size + ")";
            }
            // Types such as datetime, bit and ntext drop the size, which is why Date_Value and
            // Bit_Value pass "" and nText_Value's size has no effect.
            return sType;
        }

        internal static Sync_Value Add(string sTable_Name, string sColumn_Name, string sColumn_Type, string sColumn_Size)
        {
            // Add("Tbl", "Remark", "nchar", "60") gives ALTER TABLE Tbl ADD Remark nchar(60) NULL.
            // Every added column is nullable, so existing rows need no default.
            return Make(sTable_Name, sColumn_Name, "ALTER TABLE " + sTable_Name + " ADD " + sColumn_Name + " " +
                Type_Text(sColumn_Type, sColumn_Size) + " NULL");
        }
    }

    public class Add_Column
    {
        public static Sync_Value Char_Value(string sTable_Name, string sColumn_Name, string sSize)
        {
            return Sync_Value.Add(sTable_Name, sColumn_Name, "nchar", sSize);
        }

        public static Sync_Value Date_Value(string sTable_Name, string sColumn_Name)
        {
            return Sync_Value.Add(sTable_Name, sColumn_Name, "datetime", "");
        }

        /// <summary>T-SQL's ntext takes no size, so the size is not written.</summary>
        public static Sync_Value nText_Value(string sTable_Name, string sColumn_Name, string sSize)
        {
            return Sync_Value.Add(sTable_Name, sColumn_Name, "ntext", sSize);
        }

        public static Sync_Value Bit_Value(string sTable_Name, string sColumn_Name)
        {
            return Sync_Value.Add(sTable_Name, sColumn_Name, "bit", "");
        }

        /// <summary>The size is the precision, or "precision,scale" such as "18,4".</summary>
        public static Sync_Value Decimal_Value(string sTable_Name, string sColumn_Name, string sSize)
        {
            return Sync_Value.Add(sTable_Name, sColumn_Name, "decimal", sSize);
        }
    }

    /// <summary>
    /// Column_Name holds the old name, which the sync checks before it renames.
    /// </summary>
    public class Rename_Column
    {
        public static Sync_Value For_Char(string sTable_Name, string sOld_Name, string sNew_Name)
        {
            // A rename keeps the column's type, so the char form is the same statement as the one
            // for any type.
            return All_Type(sTable_Name, sOld_Name, sNew_Name);
        }

        public static Sync_Value All_Type(string sTable_Name, string sOld_Name, string sNew_Name)
        {
            // All_Type("VesselID", "Code", "CodeID") gives EXEC sp_rename 'VesselID.Code',
            // 'CodeID', 'COLUMN'. The names sit inside quoted literals, so none of them may
            // contain an apostrophe.
            return Sync_Value.Make(sTable_Name, sOld_Name,
                "EXEC sp_rename '" + sTable_Name + "." + sOld_Name + "', '" + sNew_Name + "', 'COLUMN'");
        }
    }

    public class Drop_Column
    {
        public static Sync_Value All_Type(string sTable_Name, string sColumn_Name)
        {
            return Sync_Value.Make(sTable_Name, sColumn_Name, "ALTER TABLE " + sTable_Name + " DROP COLUMN " + sColumn_Name);
        }
    }

    public class Alter_Column
    {
        public static Sync_Value For_Char(string sTable_Name, string sColumn_Name, string sSize)
        {
            // Unlike Add, this writes the type itself: the column becomes a nullable nchar of the
            // given size, whatever its type was before.
            return Sync_Value.Make(sTable_Name, sColumn_Name,
                "ALTER TABLE " + sTable_Name + " ALTER COLUMN " + sColumn_Name + " nchar(" + sSize + ") NULL");
        }
    }

    /// <summary>
    /// A column described field by field; Set_Query writes the ADD statement into Query.
    /// </summary>
    public class RA_SyncTable
    {
        public string Table_Name = "";
        public string Column_Name = "";
        public string Column_Type = "";
        public string Column_Size = "";
        public string Action = "";
        public string Query = "";

        /// <summary>
        /// Fills Query on the record passed in and returns that same record, not this one; every
        /// field is read from the argument.
        /// </summary>
        public RA_SyncTable Set_Query(RA_SyncTable _TableStruct)
        {
            _TableStruct.Query = Sync_Value.Add(_TableStruct.Table_Name, _TableStruct.Column_Name,
                _TableStruct.Column_Type, _TableStruct.Column_Size).Query;
            return _TableStruct;
        }
    }

    /// <summary>
    /// The history tables, each "His" and the name of its live house table.
    /// </summary>
    public class RA_In_OutTable
    {
        public const string HisHseTradeDoc_Record = "HisHseTradeDoc_Record";
        public const string HisHseTradeDoc_BP = "HisHseTradeDoc_BP";
        public const string HisHseTradeDoc_Shipment = "HisHseTradeDoc_Shipment";
        public const string HisHseTradeDoc_ItemRecord = "HisHseTradeDoc_ItemRecord";
        public const string HisHseTradeDoc_ItemCT = "HisHseTradeDoc_ItemCT";
        public const string HisHseTradeDoc_ItemVehicle = "HisHseTradeDoc_ItemVehicle";
        public const string HisHseTradeDoc_ItemDG = "HisHseTradeDoc_ItemDG";
        public const string HisHseMFT_Header = "HisHseMFT_Header";
        public const string HisHseMFT_Journey = "HisHseMFT_Journey";
        public const string HisHseMFT_SA = "HisHseMFT_SA";
        /// <summary>
        /// The one name that is not "His" before its live table: its live table is
        /// HseShare_SendLog.
        /// </summary>
        public const string HisHseTradeDoc_Send = "HisHseTradeDoc_Send";
        public const string HisHseTradeDoc_RespHeader = "HisHseTradeDoc_RespHeader";
        public const string HisHseTradeDoc_RespTrx = "HisHseTradeDoc_RespTrx";
    }
}

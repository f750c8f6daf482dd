/*
 * Builds SQL Server statements that create empty history tables shaped like source tables. A
 * caller passes a history table name to History_Value, which hands it to FF_SQLDB_History. That
 * method picks the matching source table from a fixed set of thirteen pairs. It formats a "Select
 * top 0 * into" statement: SQL Server creates the new table with the source's columns and copies
 * no rows. No state is kept between calls.
 */
using System.Linq;

namespace SolvoRio.RA_DBSync
{
    public class Get_SQLQuery
    {
        /// <summary>
        /// Public entry point that returns FF_SQLDB_History's text unchanged, so callers get an
        /// empty string for any name outside the known set.
        /// </summary>
        public static string History_Value(string _TableName)
        {
            return FF_SQLDB_History(_TableName);
        }

        /// <summary>
        /// Maps each known history table name to the source table whose column layout it should
        /// copy.
        /// </summary>
        private static string FF_SQLDB_History(string _TableName)
        {
            // Starts empty so that a name matching no case, null included, returns "" rather than
            // a statement; callers must check for this before running the text.
            string _Result = "";

            // Each case label is a constant, so the switch compares the name exactly and is
            // case-sensitive, and two RA_In_OutTable members with the same value would not
            // compile.
            switch (_TableName)
            {
                // With {0} set to the HisHseTradeDoc_Record name and {1} set to the header table
                // name, the result has the form "Select top 0 * into <history> from #.dbo.<header>
                // ". Because TOP 0 copies no rows, SQL Server fails the statement if the target
                // table already exists.
                case RA_In_OutTable.HisHseTradeDoc_Record :
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                       RA_In_OutTable.HisHseTradeDoc_Record, RA_TableName.EMS_House.HouseDoc_Trx.Header_Trx);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_BP:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_BP, RA_TableName.EMS_House.HouseDoc_Trx.Job_Trader);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_Shipment:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_Shipment, RA_TableName.EMS_House.HouseDoc_Trx.Cargo_Shipment);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_ItemRecord:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_ItemRecord, RA_TableName.EMS_House.HouseDoc_Trx.Item_CargoItem);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_ItemCT:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_ItemCT, RA_TableName.EMS_House.HouseDoc_Trx.Item_Container);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_ItemVehicle:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_ItemVehicle, RA_TableName.EMS_House.HouseDoc_Trx.Item_Vehicle);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_ItemDG:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_ItemDG, RA_TableName.EMS_House.HouseDoc_Trx.Item_DG);
                    break;
                case RA_In_OutTable.HisHseMFT_Header:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseMFT_Header, RA_TableName.EMS_House.HouseMFT_Trx.HeaderTrx);
                    break;
                case RA_In_OutTable.HisHseMFT_Journey:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseMFT_Journey, RA_TableName.EMS_House.HouseMFT_Trx.Journey_SCN);
                    break;
                case RA_In_OutTable.HisHseMFT_SA:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseMFT_SA, RA_TableName.EMS_House.HouseMFT_Trx.S_Agent);
                    break;
                // From here on, the source tables come from ResponseTrx rather than HouseDoc_Trx
                // or HouseMFT_Trx; the statement pattern is unchanged.
                case RA_In_OutTable.HisHseTradeDoc_Send:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_Send, RA_TableName.EMS_House.ResponseTrx.Send_Log);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_RespHeader:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_RespHeader, RA_TableName.EMS_House.ResponseTrx.Resp_Header);
                    break;
                case RA_In_OutTable.HisHseTradeDoc_RespTrx:
                    _Result = string.Format("Select top 0 * into {0} from #.dbo.{1} ",
                        RA_In_OutTable.HisHseTradeDoc_RespTrx, RA_TableName.EMS_House.ResponseTrx.Resp_Trx);
                    break;
            }

            // The returned text keeps the trailing space from the format string.
            return _Result;
        }
    }
}

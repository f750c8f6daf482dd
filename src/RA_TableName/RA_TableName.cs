/*
 * Names the working database's house trade document, manifest, response and cancellation tables as
 * constants. The uCustomsHse classes copy the EMS_House ones, so each name is written once, and a
 * change to an EMS_House constant reaches both. Being const, the values are compiled into every
 * assembly that uses them, and those assemblies need a rebuild after a change.
 */
namespace SolvoRio.RA_TableName.EMS_House
{
    /// <summary>The house trade document tables of the working database.</summary>
    public class HouseDoc_Trx
    {
        public const string Header_Trx = "HseTradeDoc_Record";
        public const string Job_Trader = "HseTradeDoc_BP";
        public const string Cargo_Shipment = "HseTradeDoc_Shipment";
        public const string Item_CargoItem = "HseTradeDoc_ItemRecord";
        public const string Item_Container = "HseTradeDoc_ItemCT";
        public const string Item_Vehicle = "HseTradeDoc_ItemVehicle";
        public const string Item_DG = "HseTradeDoc_ItemDG";
    }

    public class HouseMFT_Trx
    {
        public const string HeaderTrx = "HseMFT_Header";
        public const string Journey_SCN = "HseMFT_Journey";
        public const string S_Agent = "HseMFT_SA";
    }

    public class ResponseTrx
    {
        /// <summary>
        /// The send log keeps the prefix HseShare instead of HseTradeDoc, while its history table
        /// is named HisHseTradeDoc_Send.
        /// </summary>
        public const string Send_Log = "HseShare_SendLog";
        public const string Resp_Header = TalviVan.uCustomsFF.TableName.Hse_RespHeader;
        public const string Resp_Trx = TalviVan.uCustomsFF.TableName.Hse_RespTrx;
    }

    public class RectifyTrx
    {
        public const string Cancel_Header = "Cancel_TradeDoc_Header";
        public const string Cancel_Extra = TalviVan.uCustomsFF.TableName.Cancel_HseDoc_Extra;
    }
}

namespace SolvoRio.RA_TableName.uCustomsHse
{
    /// <summary>The same house tables as EMS_House.</summary>
    public class HouseDoc_Trx
    {
        public const string Header_Trx = EMS_House.HouseDoc_Trx.Header_Trx;
        public const string Job_Trader = EMS_House.HouseDoc_Trx.Job_Trader;
        public const string Cargo_Shipment = EMS_House.HouseDoc_Trx.Cargo_Shipment;
        public const string Item_CargoItem = EMS_House.HouseDoc_Trx.Item_CargoItem;
        public const string Item_Container = EMS_House.HouseDoc_Trx.Item_Container;
        public const string Item_Vehicle = EMS_House.HouseDoc_Trx.Item_Vehicle;
        public const string Item_DG = EMS_House.HouseDoc_Trx.Item_DG;
    }

    public class House_MFT
    {
        /// <summary>
        /// The members are in a different order from HouseMFT_Trx, but each takes its value by
        /// name, so the order changes nothing.
        /// </summary>
        public const string MFT_Header = EMS_House.HouseMFT_Trx.HeaderTrx;
        public const string S_Agent = EMS_House.HouseMFT_Trx.S_Agent;
        public const string Journey_SCN = EMS_House.HouseMFT_Trx.Journey_SCN;
    }
}

namespace SolvoRio.RA_TableName.TableCenter.PortShip
{
    public class Terminal_Yard
    {
        public const string SQL_Table = "Terminal_Yard";
    }
}

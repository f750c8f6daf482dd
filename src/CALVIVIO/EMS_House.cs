/*
 * Builds, once at class initialization, a SELECT TOP 0 INTO statement that copies the column
 * layout of the table named by HouseDoc_Trx.Header_Trx into a new, empty HisHseTradeDoc_Record
 * table.
 */
namespace SolvoRio.CALVIVIO
{
    public class EMS_House
    {
        public EMS_House()
        {
        }
        public class History_SQL
        {
            public History_SQL()
            {
            }

            public static string House_Header= string.Format("Select top 0 * into {0} from #.dbo.{1} ", "HisHseTradeDoc_Record", SolvoRio.RA_TableName.EMS_House.HouseDoc_Trx.Header_Trx);

        }
    }
}

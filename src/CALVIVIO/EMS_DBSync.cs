/*
 * Holds one T-SQL column list, nested in two classes whose constructors do nothing. The list
 * describes a control table in which four bit flags each sit beside a numeric counter.
 */
namespace SolvoRio.CALVIVIO
{
    public class EMS_DBSync
    {
        public EMS_DBSync()
        {
        }

        public class ControlTrx
        {
            public ControlTrx()
            {
            }

            /// <summary>
            /// The string starts at the opening parenthesis and carries no table name, so a CREATE
            /// TABLE needs the name placed in front of it. Every column accepts NULL. The
            /// flag/counter pairs are Auto_SCNNo/SCNNo_Counter, WithAuto_IROTNo/IROTNo_Counter,
            /// With_AutoJobNo/JobNo_Counter and With_OrderNo/OrderNo_Counter. Each counter is
            /// decimal(18, 0), which holds whole numbers of up to 18 digits.
            /// </summary>
            public static string ParaValue = " ( [UP_Exe][nchar](30) NULL, " +
                                            "[UP_Path] [nchar] (100) NULL, " +
                                            " [Auto_SCNNo] [bit] NULL, " +
                                            "[SCNNo_Counter] [decimal](18, 0) NULL, " +
                                            " [WithAuto_IROTNo] [bit] NULL, " +
                                            "[IROTNo_Counter] [decimal](18, 0) NULL, " +
                                            " [System_ID] [nchar] (10) NULL, " +
                                            "[With_AutoJobNo] [bit] NULL, " +
                                            " [JobNo_Counter] [decimal](18, 0) NULL, " +
                                            "[With_OrderNo] [bit] NULL, " +
                                            " [OrderNo_Counter] [decimal](18, 0) NULL "+
                                            ")";
        }
        
    }
}

/*
 * Supplies the SQL that creates a view totalling, per contract id, the volume delivered by farm
 * bin transactions whose target type is 'Contract'.
 */
namespace Mitevex.Core.DatabaseViews
{
    public static class FarmContractCurrentDeliveredView
    {
        public static string ViewCreateString { 
            get
            {
                // Net volume falls back to gross volume, then 0, when null: rows 100/null and
                // 50/45 give current_delivered 150 and current_net_delivered 145.
                return "create view FarmContractCurrentDeliveredView\r\n                        as\r\n\r\n                        SELECT fbt_toid as fcn_id, \r\n\t                        SUM(IFNULL(fbt_volume,0)) AS current_delivered,\r\n\t                        SUM(COALESCE(fbt_net_volume, fbt_volume, 0)) AS current_net_delivered\r\n                          FROM FarmBinTransaction \r\n                         WHERE fbt_totype = 'Contract' \r\n                         GROUP BY fbt_toid";
            } 
        }
    }
}

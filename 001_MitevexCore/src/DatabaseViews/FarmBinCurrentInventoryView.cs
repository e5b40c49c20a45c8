namespace Mitevex.Core.DatabaseViews
{
    /// <summary>
    /// Holds the CREATE VIEW text for per-bin stock; rows come only from FarmBinTransaction,
    /// counted from each bin's latest RESET into it onward.
    /// </summary>
    public static class FarmBinCurrentInventoryView
    {
        public static string ViewCreateString { 
            get
            {
                // Outflows count negative and carry zero moisture and protein and zero in_volume,
                // so averages weigh only inflows and divide by the inflow volume. Example: 100 in
                // at 14 moisture, 50 out gives 1400 / 100 = 14. A zero net volume yields 0. A
                // bin with no RESET uses 1900-01-01 as its cut-off. Crop fields come from the
                // bin's newest inbound transaction; the WHERE on binCrop drops bins that have only
                // outflows. A RESET row itself is an inflow and is counted.
                return " CREATE VIEW FarmBinCurrentInventoryView\r\n                        as\r\n\r\n                        SELECT IfNull(fbt_fbn_id,0) as fbn_id,\r\n\t\t                    current_volume, \r\n\t\t                    average_moisture,\r\n\t\t                    average_protein,\r\n\t\t                    fbt_CropTypeId as crop_type_id,\r\n\t\t                    fbt_CropDesc as crop_desc,\r\n\t\t                    fbt_CropVariety as crop_variety\r\n\t                FROM \r\n\t                (\r\n\t\t                SELECT fbt_fbn_id, \r\n\t\t                SUM(volume) as current_volume,\r\n\t\t                CASE WHEN SUM(volume) = 0 THEN 0 ELSE SUM(moisture) / SUM(in_volume) END as average_moisture,\r\n\t\t                CASE WHEN SUM(volume) = 0 THEN 0 ELSE SUM(protein) / SUM(in_volume) END as average_protein\r\n\t\t                FROM \r\n\t\t                (\t\t  \r\n\t\t\t                SELECT fbt_volume * -1 as volume, \r\n\t\t\t                fbt_FromId as fbt_fbn_id, \r\n\t\t\t                0 as moisture, \r\n\t\t\t                0 as protein,\r\n\t\t\t                0 as in_volume\r\n\t\t\t                  FROM FarmBinTransaction a\r\n\t\t\t                  LEFT JOIN (SELECT fbt_ToId as fbn_id, \r\n\t\t\t                        MAX(fbt_Date) as fbt_Date\r\n\t\t                          FROM FarmBinTransaction \r\n\t\t                         WHERE fbt_FromType = 'RESET' and fbt_ToType = 'Bin'\r\n\t\t                         GROUP BY fbt_ToId ) b on a.fbt_FromId = b.fbn_id\r\n\t\t\t                 WHERE a.fbt_Date >= ifnull(b.fbt_Date, '1900-01-01') \r\n\t\t\t                   AND a.fbt_FromType = 'Bin'\r\n\r\n\t\t\t                UNION ALL\r\n\r\n\t\t\t                SELECT fbt_Volume volume, \r\n\t\t\t                fbt_ToId,\r\n\t\t\t                ifnull(fbt_Moisture * fbt_Volume,0),\r\n\t\t\t                ifnull(fbt_Protein * fbt_Volume,0),\r\n\t\t\t                fbt_Volume\r\n\t\t                      FROM FarmBinTransaction a\r\n\t\t\t                  LEFT JOIN (SELECT fbt_ToId as fbn_id, \r\n\t\t\t                    MAX(fbt_Date) as fbt_Date\r\n\t\t                      FROM FarmBinTransaction \r\n\t\t                     WHERE fbt_FromType = 'RESET' and fbt_ToType = 'Bin'\r\n\t\t                     GROUP BY fbt_ToId) b on a.fbt_ToId = b.fbn_id\r\n\t\t\t                 WHERE a.fbt_Date >= ifnull(b.fbt_Date, '1900-01-01') \r\n\t\t\t                   AND a.fbt_ToType = 'Bin'\r\n\t\t                ) trans\r\n\t\t                GROUP BY fbt_fbn_id\t\t\r\n\t                ) binTrans\t\r\n\t                LEFT JOIN FarmBinTransaction binCrop on binTrans.fbt_fbn_id = binCrop.fbt_ToId and binCrop.fbt_ToType = 'Bin' \r\n                    WHERE binCrop.fbt_id = \r\n                    (\r\n                    SELECT fbt_id\r\n                    FROM FarmBinTransaction a\r\n                    WHERE a.fbt_ToId = binTrans.fbt_fbn_id and a.fbt_ToType = 'Bin'\r\n                    ORDER BY a.fbt_Date DESC\r\n                    LIMIT 1\r\n                    )";
            } 
        }
    }
}

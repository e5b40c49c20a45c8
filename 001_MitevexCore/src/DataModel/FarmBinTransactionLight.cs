/*
 * Loads read-only rows of FarmBinTransaction enriched with crop, field, boundary-file, contract
 * and bin details, either for one bin or for one farm. All three queries share the same
 * left-joined select. Because the joins are outer, every matching transaction comes back even when
 * a joined table has no row for it, and those columns are left null. For a bin, transactions
 * leaving it and entering it are fetched separately, merged by fbt_id and sorted newest first; for
 * a farm, one query is sorted in memory by date and crop. The class defines no insert, update or
 * delete methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class FarmBinTransactionLight
    {
        public Guid sys_row_id { get; set; }

        /// <summary>Sync Versions</summary>
        public byte[] sys_row_version { get; set; }

        public Int32 fbt_id { get; set; }

        public Int32 fbt_frm_id { get; set; }

        public String fbt_FromType { get; set; }

        public String fbt_FromText { get; set; }

        public Int32? fbt_FromId { get; set; }

        public String fbt_ToType { get; set; }

        public String fbt_ToText { get; set; }

        public Int32? fbt_ToId { get; set; }

        public DateTime? fbt_Date { get; set; }

        /// <summary>
        /// Filled from the first four characters of fbt_date's text form. SQLite's substr counts
        /// position 0 as one of the five requested characters, so only four come back.
        /// </summary>
        public Int32? fbt_year { get; set; }

        /// <summary>
        /// cct_id, cct_name and cct_bushel_to_tonne come only from CodeCropType rows with
        /// cct_cmp_id of -1. They stay null when the transaction's crop type has no such row.
        /// </summary>
        public Int32? cct_id { get; set; }

        public string cct_name { get; set; }

        public decimal? fbt_Volume { get; set; }

        public decimal? fbt_vol_entered { get; set; }
        public string fbt_vol_entered_units { get; set; }

        public decimal? fbt_net_volume { get; set; }
        public string fbt_net_volume_unit { get; set; }

        public decimal? fbt_net_vol_entered { get; set; }
        public string fbt_net_vol_entered_unit { get; set; }

        public decimal? cct_bushel_to_tonne { get; set; }

        public string fbt_CropDesc { get; set; }

        public string fbt_CropVariety { get; set; }

        /// <summary>
        /// Name of the fieldDetail row whose fld_id equals fbt_FromId and whose crop year equals
        /// fbt_FromYear.
        /// </summary>
        public string FromFieldName { get; set; }

        /// <summary>
        /// The ToContract columns come from the farmContract row whose fcn_id equals fbt_ToId.
        /// </summary>
        public string ToContractName { get; set; }
        public decimal? ToContractVolume { get; set; }
        public string ToContractUnit { get; set; }

        public string ToContractType { get; set; }

        /// <summary>
        /// gly_filename of a GeoFileLayer row of type Boundary or boundary for the source field and
        /// that field's crop year.
        /// </summary>
        public string FieldFileName { get; set; }

        /// <summary>
        /// Bin codes fall back to the bin's description when fbn_Code is null or an empty string,
        /// so a bin without a code still gets a label.
        /// </summary>
        public string FromBinCode { get; set; }
        public string FromBinDescription { get; set; }
        /// <summary>
        /// Inventory values are current_volume from FarmBinCurrentInventoryView for the source bin
        /// (and, on the To side, the destination bin), not the volume moved by this transaction.
        /// </summary>
        public decimal? FromBinInventory { get; set; }
        public decimal? FromBinTotalCapacity { get; set; }

        public string ToBinCode { get; set; }
        public decimal? ToBinInventory { get; set; }
        public decimal? ToBinTotalCapacity { get; set; }

        public decimal? fbt_Moisture { get; set; }


        public string fbt_notes { get; set; }

        public string fbt_lot_number { get; set; }

        public string fbt_ticket_number { get; set; }

        public decimal? fbt_Protein { get; set; }
        public string fbt_truck { get; set; }

        /// <summary>
        /// In GetAllByBinId these are the capacity units of the bin named by binId: the outgoing
        /// query reads them from the source bin and the incoming query from the destination bin.
        /// GetAllByFarmId reads the destination bin's units.
        /// </summary>
        public string fbn_CapacityUnits { get; set; }
        

        
        

        /// <summary>
        /// Returns every transaction that moves product out of or into the given bin, each fbt_id
        /// at most once across the two queries. Order is by fbt_Date descending, and because a null
        /// date compares lower than any date, undated rows end up last.
        /// </summary>
        public static List<FarmBinTransactionLight> GetAllByBinId(int binId)
        {

            // Outgoing transactions: binId is matched against fbt_FromId with fbt_FromType 'Bin'.
            var result = Database.Instance.Query<FarmBinTransactionLight>(@"Select fbt_id, fbt_frm_id, fbt_FromType, fbt_FromId, fbt_FromText, 
            c.cct_id, c.cct_name, c.cct_bushel_to_tonne, fbt_CropDesc, fbt_CropVariety, fbt_Volume, fbt_vol_entered, fbt_vol_entered_units, fbt_net_volume, fbt_net_volume_unit, fbt_net_vol_entered, fbt_net_vol_entered_unit, fbt_Moisture, 
            fbt_ToType, fbt_ToId, fbt_ToText, fbt.fbt_Date, substr(CAST(fbt_date as TEXT), 0, 5) as fbt_year, fbt_FromYear, fbt.sys_row_id, fbt.sys_row_version, fbt_notes, fbt_lot_number,fbt_ticket_number,fbt_Protein,fbt_truck,
            fd.fld_name as FromFieldName, fc.fcn_ContractNum as ToContractName, fc.fcn_Volume as ToContractVolume, fc.fcn_VolumeUnit as ToContractUnit, fc.fcn_ContractType as ToContractType, gf.gly_filename as FieldFileName, 
            Case when fb.fbn_Code is null or fb.fbn_Code = '' then fb.fbn_description else fb.fbn_Code end as FromBinCode, fb.fbn_Description as FromBinDescription, fbv.current_volume as FromBinInventory, fb.fbn_totalCapacity as FromBinTotalCapacity, 
            Case when fb2.fbn_Code is null or fb2.fbn_Code = '' then fb2.fbn_description else fb2.fbn_Code end as ToBinCode, fbv2.current_volume as ToBinInventory, fb2.fbn_totalCapacity as ToBinTotalCapacity, fb.fbn_CapacityUnits 
            from FarmBinTransaction fbt 
            left outer join fieldDetail fd on fbt_fromId = fd.fld_id and fbt_FromYear = fd.fld_crop_year 
            left outer join CodeCropType c on fbt_CropTypeId = c.cct_id and c.cct_cmp_id = -1 
            left outer join GeoFileLayer gf on fd.fld_id = gf.gly_fld_id and fd.fld_crop_year = gf.gly_crop_year and (gf.gly_type = 'Boundary' or gf.gly_type = 'boundary') 
            left outer join farmContract fc on fbt_toId = fc.fcn_id 
            left outer join FarmBinDetails fb on fbt_fromId = fb.fbn_id 
            left outer join FarmBinDetails fb2 on fbt_toId = fb2.fbn_id 
            left outer join FarmBinCurrentInventoryView fbv on fb.fbn_id = fbv.fbn_id 
            left outer join FarmBinCurrentInventoryView fbv2 on fb2.fbn_id = fbv2.fbn_id 
            where fbt_FromId = ? and fbt_FromType = 'Bin'", binId);

            // Incoming transactions: the same select, but filtered on fbt_ToId with fbt_ToType
            // 'Bin', with fbn_CapacityUnits taken from fb2.
            var result2 = Database.Instance.Query<FarmBinTransactionLight>(@"Select fbt_id, fbt_frm_id, fbt_FromType, fbt_FromId, fbt_FromText,
            c.cct_id, c.cct_name, c.cct_bushel_to_tonne, fbt_CropDesc, fbt_CropVariety, fbt_Volume, fbt_vol_entered, fbt_vol_entered_units, fbt_net_volume, fbt_net_volume_unit, fbt_net_vol_entered, fbt_net_vol_entered_unit, fbt_Moisture, 
            fbt_ToType, fbt_ToId, fbt_ToText, fbt.fbt_Date, substr(CAST(fbt_date as TEXT), 0, 5) as fbt_year, fbt_FromYear, fbt.sys_row_id, fbt.sys_row_version, fbt_notes, fbt_lot_number,fbt_ticket_number,fbt_Protein,fbt_truck,
            fd.fld_name as FromFieldName, fc.fcn_ContractNum as ToContractName, fc.fcn_Volume as ToContractVolume, fc.fcn_VolumeUnit as ToContractUnit, fc.fcn_ContractType as ToContractType, gf.gly_filename as FieldFileName,
            Case when fb.fbn_Code is null or fb.fbn_Code = '' then fb.fbn_description else fb.fbn_Code end as FromBinCode, fb.fbn_Description as FromBinDescription, fbv.current_volume as FromBinInventory, fb.fbn_totalCapacity as FromBinTotalCapacity, 
            Case when fb2.fbn_Code is null or fb2.fbn_Code = '' then fb2.fbn_description else fb2.fbn_Code end as ToBinCode, fbv2.current_volume as ToBinInventory, fb2.fbn_totalCapacity as ToBinTotalCapacity, fb2.fbn_CapacityUnits
            from FarmBinTransaction fbt
            left outer join fieldDetail fd on fbt_fromId = fd.fld_id and fbt_FromYear = fd.fld_crop_year
            left outer join CodeCropType c on fbt_CropTypeId = c.cct_id and c.cct_cmp_id = -1
            left outer join GeoFileLayer gf on fd.fld_id = gf.gly_fld_id and fd.fld_crop_year = gf.gly_crop_year and (gf.gly_type = 'Boundary' or gf.gly_type = 'boundary')
            left outer join farmContract fc on fbt_toId = fc.fcn_id
            left outer join FarmBinDetails fb on fbt_fromId = fb.fbn_id
            left outer join FarmBinDetails fb2 on fbt_toId = fb2.fbn_id
            left outer join FarmBinCurrentInventoryView fbv on fb.fbn_id = fbv.fbn_id
            left outer join FarmBinCurrentInventoryView fbv2 on fb2.fbn_id = fbv2.fbn_id
            where fbt_ToId = ? and fbt_ToType = 'Bin'", binId);

            // An incoming row is added only when no row already in result has its fbt_id, so a
            // transaction from the bin back to the same bin is kept once. The check scans result
            // for each row, so the cost grows with the product of both counts. Rows repeated
            // within a single query are not filtered here.
            foreach (FarmBinTransactionLight trans in result2)
            {
                if (result.FirstOrDefault(x => x.fbt_id == trans.fbt_id) == null)
                {
                    result.Add(trans);
                }
            }

            // Sorting after the merge lets outgoing and incoming rows interleave by date.
            result = result.OrderByDescending(x => x.fbt_Date).ToList();

            return result;
        }


        /// <summary>
        /// Returns all transactions of a farm, newest first. Rows with equal dates are ordered by
        /// crop name, then crop description, then variety, each ascending with null strings first;
        /// for example, two rows on the same date with cct_name Barley and Wheat list Barley first.
        /// </summary>
        public static List<FarmBinTransactionLight> GetAllByFarmId(int farmId)
        {
            return Database.Instance.Query<FarmBinTransactionLight>(@"Select fbt_id, fbt_frm_id, fbt_FromType, fbt_FromId, fbt_FromText, 
            c.cct_id, c.cct_name, c.cct_bushel_to_tonne, fbt_CropDesc, fbt_CropVariety, fbt_Volume, fbt_vol_entered, fbt_vol_entered_units, fbt_net_volume, fbt_net_volume_unit, fbt_net_vol_entered, fbt_net_vol_entered_unit, fbt_Moisture, 
            fbt_ToType, fbt_ToId, fbt_ToText, fbt.fbt_Date, substr(CAST(fbt_date as TEXT), 0, 5) as fbt_year, fbt_FromYear, fbt.sys_row_id, fbt.sys_row_version, fbt_notes, fbt_lot_number,fbt_ticket_number,fbt_Protein,fbt_truck,
            fd.fld_name as FromFieldName, fc.fcn_ContractNum as ToContractName, fc.fcn_Volume as ToContractVolume, fc.fcn_VolumeUnit as ToContractUnit, fc.fcn_ContractType as ToContractType, gf.gly_filename as FieldFileName, 
            Case when fb.fbn_Code is null or fb.fbn_Code = '' then fb.fbn_description else fb.fbn_Code end as FromBinCode, fb.fbn_Description as FromBinDescription, fbv.current_volume as FromBinInventory, fb.fbn_totalCapacity as FromBinTotalCapacity, 
            Case when fb2.fbn_Code is null or fb2.fbn_Code = '' then fb2.fbn_description else fb2.fbn_Code end as ToBinCode, fbv2.current_volume as ToBinInventory, fb2.fbn_totalCapacity as ToBinTotalCapacity, fb2.fbn_CapacityUnits 
            from FarmBinTransaction fbt 
            left outer join fieldDetail fd on fbt_fromId = fd.fld_id and fbt_FromYear = fd.fld_crop_year 
            left outer join CodeCropType c on fbt_CropTypeId = c.cct_id and c.cct_cmp_id = -1 
            left outer join GeoFileLayer gf on fd.fld_id = gf.gly_fld_id and fd.fld_crop_year = gf.gly_crop_year and (gf.gly_type = 'Boundary' or gf.gly_type = 'boundary') 
            left outer join farmContract fc on fbt_toId = fc.fcn_id 
            left outer join FarmBinDetails fb on fbt_fromId = fb.fbn_id 
            left outer join FarmBinDetails fb2 on fbt_toId = fb2.fbn_id 
            left outer join FarmBinCurrentInventoryView fbv on fb.fbn_id = fbv.fbn_id 
            left outer join FarmBinCurrentInventoryView fbv2 on fb2.fbn_id = fbv2.fbn_id 
            where fbt_frm_id = ? ", farmId).OrderByDescending(x => x.fbt_Date).ThenBy(x => x.cct_name).ThenBy(x => x.fbt_CropDesc).ThenBy(x => x.fbt_CropVariety).ToList();


        }
    }
}

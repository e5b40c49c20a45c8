/*
 * Maps one row of the FarmContract table through SQLite attributes and reads and writes it through
 * Database.Instance. Every read method uses the same column list and left-joins
 * FarmContractCurrentDeliveredView. As a result, fcn_Delivered on a loaded object is the view's
 * current_net_delivered value, not a value read from the table. The reads differ only in their
 * where clause and ordering: by id, by farm and status, or by farm, status and crop year, plus a
 * separate distinct list of crop years. Insert takes a fresh id from the database helper before
 * writing, while Update and Delete act on the object as it stands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class FarmContract : IDataModel
    {

        /// <summary>
        /// Row identity and version columns; every read query selects both so a loaded object
        /// carries them into Update, but ToString leaves them out.
        /// </summary>
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        /// <summary>
        /// fcn_id is the SQLite primary key: Insert overwrites it, and Update and Delete use it to
        /// identify the row.
        /// </summary>
        [PrimaryKey]
        public int fcn_id { get; set; }
        public int fcn_frm_id { get; set; }
        /// <summary>
        /// Compared for exact equality in GetByFarmIdAndStatus, GetByFarmIdAndStatusAndCropYear and
        /// GetFarmContractYears, so callers must pass the stored text exactly.
        /// </summary>
        public string fcn_Status { get; set; }
        /// <summary>
        /// Nullable; a contract with no crop year never matches the crop-year query, and in the
        /// descending sort of GetByFarmIdAndStatus SQLite places NULL years last because it orders
        /// NULL below every value.
        /// </summary>
        public int? fcn_CropYear { get; set; }
        public DateTime? fcn_Date { get; set; }
        public string fcn_BoardContract { get; set; }
        public string fcn_ContractType { get; set; }
        public string fcn_Description { get; set; }
        public string fcn_ContractNum { get; set; }
        public DateTime? fcn_FuturesMonth { get; set; }
        public DateTime? fcn_ExpiryDate { get; set; }
        public decimal? fcn_FreightCost { get; set; }
        public string fcn_FreightDesc { get; set; }
        public string fcn_BuyerName { get; set; }
        public decimal? fcn_Volume { get; set; }
        /// <summary>
        /// On objects from the read methods this holds current_net_delivered from
        /// FarmContractCurrentDeliveredView, or null when the view has no row for the contract,
        /// because the join is a left outer join.
        /// </summary>
        public decimal? fcn_Delivered { get; set; }
        public decimal? fcn_Price { get; set; }
        public decimal? fcn_Basis { get; set; }
        public decimal? fcn_Discounts { get; set; }
        public decimal? fcn_Incentives { get; set; }
        public string fcn_DeliveryTerms { get; set; }
        public DateTime? fcn_DeliveryStartDate { get; set; }
        public DateTime? fcn_DeliveryEndDate { get; set; }
        public string fcn_DeliveryLocation { get; set; }
        public int? fcn_CropTypeId { get; set; }
        public string fcn_CropDesc { get; set; }
        public string fcn_CropVariety { get; set; }
        public string fcn_Grade { get; set; }
        public decimal? fcn_Protein { get; set; }
        public decimal? fcn_Moisture { get; set; }
        public decimal? fcn_Weight { get; set; }
        public string fcn_Other { get; set; }
        public string fcn_InspectedBy { get; set; }
        public string fcn_Notes { get; set; }
        public decimal? fcn_PriceAmount { get; set; }
        public string fcn_PriceNote { get; set; }
        public decimal? fcn_BasisAmount { get; set; }
        public string fcn_BasisNote { get; set; }
        public string fcn_CommodityDesc { get; set; }
        public string fcn_VolumeUnit { get; set; }
        public int? fcn_fcm_id { get; set; }
        /// <summary>
        /// Neither this column nor any other beyond fcn_fcm_id in this group is selected by the
        /// read queries, so objects they return leave fcn_gfm_id null.
        /// </summary>
        public int? fcn_gfm_id { get; set; }

        public FarmContract()
        {
        }

        /// <summary>
        /// Instance form of the by-id lookup: runs the shared joined query for one id and returns
        /// the first row as IDataModel, or null when none matches.
        /// </summary>
        public IDataModel Get(int id)
        {
            // The id column is qualified with the fc alias because the joined view also has an
            // fcn_id column, and an unqualified name would be ambiguous to SQLite.
            var result = Database.Instance.Query<FarmContract>(
            @"Select fc.fcn_id as fcn_id, fcn_frm_id, fcn_Status, fcn_CropYear, 
            fcn_Date, fcn_BoardContract, fcn_ContractType, fcn_Description, fcn_ContractNum, fcn_FuturesMonth, fcn_ExpiryDate, fcn_FreightCost, fcn_FreightDesc, 
            fcn_BuyerName, fcn_Volume, fcv.current_net_delivered as fcn_Delivered,
            fcn_Price, fcn_Basis, fcn_Discounts, fcn_Incentives, fcn_DeliveryTerms, fcn_DeliveryStartDate, fcn_DeliveryEndDate, 
            fcn_DeliveryLocation, fcn_CropTypeId, fcn_CropDesc, fcn_CropVariety, fcn_Grade, fcn_Protein, 
            fcn_Moisture, fcn_Weight, fcn_Other, fcn_InspectedBy, fcn_Notes, fcn_PriceAmount, fcn_PriceNote, 
            fcn_BasisAmount, fcn_BasisNote, fcn_CommodityDesc, fcn_VolumeUnit, fcn_fcm_id, sys_row_id, sys_row_version 
            from FarmContract fc 
            LEFT OUTER JOIN FarmContractCurrentDeliveredView fcv on fc.fcn_id = fcv.fcn_id " +
            "where fc.fcn_id = ? ", id);
            // Count() here is the LINQ extension over the returned list and gives the same answer
            // as the Count property used in GetById.
            return result.Count() > 0 ? result[0] : null;
        }

        /// <summary>
        /// Static counterpart of Get with the same query, returning the concrete FarmContract type
        /// so callers need no cast.
        /// </summary>
        public static FarmContract GetById(int id)
        {
            var result = Database.Instance.Query<FarmContract>(
            @"Select fc.fcn_id, fcn_frm_id, fcn_Status, fcn_CropYear, 
            fcn_Date, fcn_BoardContract, fcn_ContractType, fcn_Description, fcn_ContractNum, fcn_FuturesMonth, fcn_ExpiryDate, fcn_FreightCost, fcn_FreightDesc, 
            fcn_BuyerName, fcn_Volume, fcv.current_net_delivered as fcn_Delivered,
            fcn_Price, fcn_Basis, fcn_Discounts, fcn_Incentives, fcn_DeliveryTerms, fcn_DeliveryStartDate, fcn_DeliveryEndDate, 
            fcn_DeliveryLocation, fcn_CropTypeId, fcn_CropDesc, fcn_CropVariety, fcn_Grade, fcn_Protein, 
            fcn_Moisture, fcn_Weight, fcn_Other, fcn_InspectedBy, fcn_Notes, fcn_PriceAmount, fcn_PriceNote, 
            fcn_BasisAmount, fcn_BasisNote, fcn_CommodityDesc, fcn_VolumeUnit, fcn_fcm_id, sys_row_id, sys_row_version 
            from FarmContract fc 
            LEFT OUTER JOIN FarmContractCurrentDeliveredView fcv on fc.fcn_id = fcv.fcn_id " +
            "where fc.fcn_id = ? ", id);
            return result.Count > 0 ? result[0] : null;
        }

        /// <summary>
        /// Returns one farm's contracts with the given status, newest crop year first, each with
        /// fcn_Delivered taken from the view.
        /// </summary>
        public static List<FarmContract> GetByFarmIdAndStatus(int farmId, string status)
        {
            return Database.Instance.Query<FarmContract>(
            @"Select fc.fcn_id, fcn_frm_id, fcn_Status, fcn_CropYear, 
            fcn_Date, fcn_BoardContract, fcn_ContractType, fcn_Description, fcn_ContractNum, fcn_FuturesMonth, fcn_ExpiryDate, fcn_FreightCost, fcn_FreightDesc, 
            fcn_BuyerName, fcn_Volume, fcv.current_net_delivered as fcn_Delivered,
            fcn_Price, fcn_Basis, fcn_Discounts, fcn_Incentives, fcn_DeliveryTerms, fcn_DeliveryStartDate, fcn_DeliveryEndDate, 
            fcn_DeliveryLocation, fcn_CropTypeId, fcn_CropDesc, fcn_CropVariety, fcn_Grade, fcn_Protein, 
            fcn_Moisture, fcn_Weight, fcn_Other, fcn_InspectedBy, fcn_Notes, fcn_PriceAmount, fcn_PriceNote, 
            fcn_BasisAmount, fcn_BasisNote, fcn_CommodityDesc, fcn_VolumeUnit, fcn_fcm_id, sys_row_id, sys_row_version 
            from FarmContract fc 
            LEFT OUTER JOIN FarmContractCurrentDeliveredView fcv on fc.fcn_id = fcv.fcn_id " +
                @"where fc.fcn_frm_id = ? and fc.fcn_Status = ? order by fcn_CropYear desc", farmId, status);
        }

        /// <summary>
        /// Same joined query narrowed to a single crop year; it has no order by clause, so row
        /// order is whatever SQLite produces.
        /// </summary>
        public static List<FarmContract> GetByFarmIdAndStatusAndCropYear(int farmId, string status, int cropYear)
        {
            return Database.Instance.Query<FarmContract>(
            @"Select fc.fcn_id, fcn_frm_id, fcn_Status, fcn_CropYear, 
            fcn_Date, fcn_BoardContract, fcn_ContractType, fcn_Description, fcn_ContractNum, fcn_FuturesMonth, fcn_ExpiryDate, fcn_FreightCost, fcn_FreightDesc, 
            fcn_BuyerName, fcn_Volume, fcv.current_net_delivered as fcn_Delivered,
            fcn_Price, fcn_Basis, fcn_Discounts, fcn_Incentives, fcn_DeliveryTerms, fcn_DeliveryStartDate, fcn_DeliveryEndDate, 
            fcn_DeliveryLocation, fcn_CropTypeId, fcn_CropDesc, fcn_CropVariety, fcn_Grade, fcn_Protein, 
            fcn_Moisture, fcn_Weight, fcn_Other, fcn_InspectedBy, fcn_Notes, fcn_PriceAmount, fcn_PriceNote, 
            fcn_BasisAmount, fcn_BasisNote, fcn_CommodityDesc, fcn_VolumeUnit, fcn_fcm_id, sys_row_id, sys_row_version 
            from FarmContract fc 
            LEFT OUTER JOIN FarmContractCurrentDeliveredView fcv on fc.fcn_id = fcv.fcn_id " +
            "where fcn_frm_id = ? and fcn_Status = ? and fcn_CropYear = ?", farmId, status, cropYear);
        }


        /// <summary>
        /// Lists the distinct crop years of a farm's contracts with one status in ascending order,
        /// reading only the FarmContract table. When there are none it returns null rather than an
        /// empty list, so callers must check for null before iterating.
        /// </summary>
        public static List<int> GetFarmContractYears(int farmId, string status)
        {
            // Each year is aliased to IntVal so that it lands in the IntVal property of
            // SqlLiteDataWrapper, which the next line projects out.
            var result = Database.Instance.Query<SqlLiteDataWrapper>("Select distinct fcn_CropYear as IntVal from FarmContract where fcn_frm_id = ? and fcn_Status = ? order by fcn_CropYear", farmId, status);
            return result != null && result.Count > 0 ? result.Select(x => x.IntVal).ToList() : null;
        }

        /// <summary>
        /// Always replaces fcn_id with the value from GetNextNegativeId before inserting, so any id
        /// the caller set is discarded; read fcn_id after the call to learn the stored key.
        /// </summary>
        public void Insert()
        {
            this.fcn_id = Database.Instance.GetNextNegativeId("FarmContract", "fcn_id");
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            // The whole object is written back, and the row is found through fcn_id, the
            // PrimaryKey property.
            Database.Instance.Update(this);
        }

        public void Delete()
        {
            // The row to remove is identified by fcn_id, so the object needs a valid key even if
            // no other field is set.
            Database.Instance.Delete(this);
        }

        /// <summary>
        /// Debug text with 40 placeholders, numbered 0 to 39 to match the numbered argument
        /// comments. fcn_ExpiryDate sits last at index 39 rather than in declaration order, and the
        /// sys_row fields, fcn_fcm_id and fcn_gfm_id are not printed. A new field needs a
        /// placeholder and an argument at the same index; otherwise string.Format throws
        /// FormatException when an index exceeds the argument count.
        /// </summary>
        public override string ToString()
        {
            return string.Format("fcn_id = {0}, fcn_frm_id = {1}, fcn_Status = {2}, fcn_CropYear = {3}, fcn_Date = {4}, fcn_BoardContract = {5}, fcn_ContractType = {6}, fcn_Description = {7}, fcn_ContractNum = {8}, fcn_FuturesMonth = {9}, fcn_FreightCost = {10}, fcn_FreightDesc = {11}, fcn_BuyerName = {12}, fcn_Volume = {13}, fcn_Delivered = {14}, fcn_Price = {15}, fcn_Basis = {16}, fcn_Discounts = {17}, fcn_Incentives = {18}, fcn_DeliveryTerms = {19}, fcn_DeliveryStartDate = {20}, fcn_DeliveryEndDate = {21}, fcn_DeliveryLocation = {22}, fcn_CropTypeId = {23}, fcn_CropDesc = {24}, fcn_CropVariety = {25}, fcn_Grade = {26}, fcn_Protein = {27}, fcn_Moisture = {28}, fcn_Weight = {29}, fcn_Other = {30}, fcn_InspectedBy = {31}, fcn_Notes = {32}, fcn_PriceAmount = {33}, fcn_PriceNote = {34}, fcn_BasisAmount = {35}, fcn_BasisNote = {36}, fcn_CommodityDesc = {37}, fcn_VolumeUnit = {38}, fcn_ExpiryDate = {39} ",
                /*0*/              fcn_id
                /*1*/              , fcn_frm_id
                /*2*/              , fcn_Status
                /*3*/              , fcn_CropYear
                /*4*/              , fcn_Date
                /*5*/              , fcn_BoardContract
                /*6*/              , fcn_ContractType
                /*7*/              , fcn_Description
                /*8*/              , fcn_ContractNum
                /*9*/              , fcn_FuturesMonth
                /*10*/              , fcn_FreightCost
                /*11*/              , fcn_FreightDesc
                /*12*/              , fcn_BuyerName
                /*13*/              , fcn_Volume
                /*14*/              , fcn_Delivered
                /*15*/              , fcn_Price
                /*16*/              , fcn_Basis
                /*17*/              , fcn_Discounts
                /*18*/              , fcn_Incentives
                /*19*/              , fcn_DeliveryTerms
                /*20*/              , fcn_DeliveryStartDate
                /*21*/              , fcn_DeliveryEndDate
                /*22*/              , fcn_DeliveryLocation
                /*23*/              , fcn_CropTypeId
                /*24*/              , fcn_CropDesc
                /*25*/              , fcn_CropVariety
                /*26*/              , fcn_Grade
                /*27*/              , fcn_Protein
                /*28*/              , fcn_Moisture
                /*29*/              , fcn_Weight
                /*30*/              , fcn_Other
                /*31*/              , fcn_InspectedBy
                /*32*/              , fcn_Notes
                /*33*/              , fcn_PriceAmount
                /*34*/              , fcn_PriceNote
                /*35*/              , fcn_BasisAmount
                /*36*/              , fcn_BasisNote
                /*37*/              , fcn_CommodityDesc
                /*38*/              , fcn_VolumeUnit
                /*39*/              , fcn_ExpiryDate
                );
        }
    }
}

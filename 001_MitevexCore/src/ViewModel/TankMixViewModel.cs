/*
 * Builds candidate tank mixes, meaning the sets of pesticide products recorded under one product
 * application detail (pad) ID. Each public finder queries PesticideApplication rows for a field, a
 * farm, or a farm and crop year. It then passes them to GroupPesticides, which folds the rows that
 * share a pad ID into one mix and skips the pad being edited. The finders return null when their
 * query finds no rows, so callers must handle null as well as a list. CompareTo treats two mixes
 * as equal when they hold the same products by PstId, and RemoveDuplicates uses it.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class TankMixViewModel
    {
        /// <summary>
        /// The pad ID that groups the rows of this mix.
        /// </summary>
        public int ApplicationId;
        public List<PesticideApplicationViewModel> Pesticides;
        /// <summary>
        /// Taken from pta_date of the first row seen for this pad in query order, not from a
        /// maximum over the rows.
        /// </summary>
        public DateTime? LastTimeUsed;

        public TankMixViewModel()
        {
            Pesticides = new List<PesticideApplicationViewModel>();
        }

        /// <summary>
        /// Finds application IDs for applications on the given field most likely to be tank mixes.
        /// </summary>
        /// <param name="padIdOmission">PAD ID of the current (blank) pesticide app.</param>
        /// <param name="fieldId">ID of field that we are adding products to.</param>
        public static List<TankMixViewModel> GetFrequentTankMixesForField(int padIdOmission, int fieldId)
        {
            var pestApps = Database.Instance.Query<PesticideApplication>("Select * from PesticideApplication where pta_fld_id = ? and pta_pad_id <> ?", fieldId, padIdOmission);
            if (pestApps != null && pestApps.Count > 0)
            {
                var tankMixes = GroupPesticides(padIdOmission, pestApps);
                if (tankMixes != null)
                    return tankMixes;
            }
            return null;
        }

        /// <summary>
        /// This works the same way as the field finder but filters rows by farm. The pad being
        /// edited is excluded both in SQL and again in GroupPesticides.
        /// </summary>
        public static List<TankMixViewModel> GetFrequentTankMixesForFarm(int padIdOmission, int farmId)
        {
            var pestApps = Database.Instance.Query<PesticideApplication>("Select * from PesticideApplication where pta_frm_id = ? and pta_pad_id <> ?", farmId, padIdOmission);
            if (pestApps != null && pestApps.Count > 0)
            {
                var tankMixes = GroupPesticides(padIdOmission, pestApps);
                if (tankMixes != null)
                    return tankMixes;
            }
            return null;
        }

        public static List<TankMixViewModel> GetFrequentTankMixesForFarmAndCropType(int padIdOmission, int farmId, int cropTypeId, int cropYear)
        {
            // The inner query g builds one signature per pad from farm, crop year and type 'A'
            // rows: the smallest product name, the summed name lengths and the product count. The
            // outer grouping keeps the highest pad ID for each signature. For example, pads 10 and
            // 14 that both hold products "A" and "BB" share the signature (A, 3, 2), so only pad
            // 14's rows come back, ordered by pad ID.
            var pestApps = Database.Instance.Query<PesticideApplication>
                        (@"select b.*  
                        from ProductApplicationDetail a  
                        inner join PesticideApplication b on pta_pad_id = a.pad_id  
                        inner join Pesticide c on pta_pst_id = pst_id  
                        inner join (  
                        select max(pad_id) as pad_id  
                        from (  
                        select pad_id as pad_id,   
                        min(pst_name) as pst_name,   
                        sum(length(pst_name)) as product_name_length,   
                        count(pst_name) as product_count  
                        from  
                        FieldDetail
                        inner join ProductApplicationDetail a on pad_fld_id = fld_id and pad_crop_year = fld_crop_year
                        inner join PesticideApplication b on pta_pad_id = pad_id  
                        inner join Pesticide on pta_pst_id = pst_id  
                        where pta_frm_id = ?   
                        and pta_crop_year in (?)  
                        and pta_type = 'A'  
                        group by pad_id  
                        ) g  
                        group by pst_name, product_name_length, product_count  
                        ) d on a.pad_id = d.pad_id  
                        order by a.pad_id ",
                    farmId, cropYear);
            if (pestApps != null && pestApps.Count > 0)
            {
                // The pad being edited is not filtered in this SQL, so GroupPesticides is what
                // drops it here.
                var tankMixes = GroupPesticides(padIdOmission, pestApps);
                if (tankMixes != null)
                    return tankMixes;
            }
            return null;
        }

        private static List<TankMixViewModel> GroupPesticides(int padIdOmission, List<PesticideApplication> pestApps)
        {
            List<TankMixViewModel> tankMixes = new List<TankMixViewModel>();
            foreach (PesticideApplication pa in pestApps)
            {
                // This is a linear search over the mixes built so far, so grouping does not depend
                // on the rows being sorted by pad ID. Mixes keep the order in which each pad first
                // appears.
                TankMixViewModel currentTankMix = tankMixes.FirstOrDefault(x => x.ApplicationId == pa.pta_pad_id);
                // Rows with no pad ID, or with the omitted pad ID, create no mix.
                if (currentTankMix == null && pa.pta_pad_id.HasValue && pa.pta_pad_id != padIdOmission)
                {
                    currentTankMix = new TankMixViewModel() { ApplicationId = pa.pta_pad_id.Value, LastTimeUsed = pa.pta_date };
                    tankMixes.Add(currentTankMix);
                }

                // Here the same condition as above guarantees that currentTankMix is non-null: it
                // was either found or just created.
                if (pa.pta_pad_id.HasValue && pa.pta_pad_id != padIdOmission)
                {
                    PesticideApplicationViewModel pvm = new PesticideApplicationViewModel(pa);
                    // A product that repeats within one pad is added only once, keyed by PstId;
                    // the first row for that product is kept.
                    if (currentTankMix.Pesticides.FirstOrDefault(x => x.PstId == pvm.PstId) == null)
                    {
                        currentTankMix.Pesticides.Add(pvm);
                    }
                }
            }

            return tankMixes;
        }

        /// <summary>
        /// This keeps the first mix of each group of equal mixes, as judged by CompareTo, and
        /// preserves the input order. It is O(n²) in the number of mixes.
        /// </summary>
        private static List<TankMixViewModel> RemoveDuplicates(List<TankMixViewModel> tankMixes)
        {
            List<TankMixViewModel> returnList = new List<TankMixViewModel>();
            foreach (TankMixViewModel tankMix in tankMixes)
            {
                bool hasMatch = false;
                foreach (TankMixViewModel mix in returnList)
                {
                    if (tankMix.CompareTo(mix))
                    {
                        hasMatch = true;
                        break;
                    }
                }
                if (!hasMatch)
                    returnList.Add(tankMix);
            }
            return returnList;
        }

        /// <summary>
        /// The counts must be equal and every product here must appear in the other mix by PstId.
        /// Because isMatch starts false, two mixes with no products compare as unequal. Product
        /// order does not matter: {1,2} matches {2,1}.
        /// </summary>
        private bool CompareTo(TankMixViewModel other)
        {
            bool isMatch = false;

            if (this.Pesticides.Count == other.Pesticides.Count)
            {
                foreach (PesticideApplicationViewModel pestApp in Pesticides)
                {
                    var match = other.Pesticides.FirstOrDefault(x => x.PstId == pestApp.PstId);
                    if (match == null)
                        return false;
                    else
                        isMatch = true;
                }
            }
            return isMatch;
        }
    }
}

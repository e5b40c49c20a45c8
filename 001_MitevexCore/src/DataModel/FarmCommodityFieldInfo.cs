/*
 * Summarises the fields assigned to one commodity into total area and an area-weighted average
 * target yield. Each FieldDetail row is read into this same type through the ActualArea and
 * TargetYield aliases. For example, fields of area 10 with target 50 and area 30 with target 70
 * give ActualArea 40 and TargetYield (500 + 2100) / 40 = 65.
 */
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class FarmCommodityFieldInfo
    {
        public decimal ActualArea { get; set; }
        public decimal TargetYield { get; set; }

        public bool HasFieldsAssigned = false;
        public bool IsFullyHarvested = false;

        public static  FarmCommodityFieldInfo GetByCommodityId(int fcm_id)
        {
            FarmCommodityFieldInfo retVal = new FarmCommodityFieldInfo();

            var result = Database.Instance.Query<FarmCommodityFieldInfo>(@"SELECT fld_area as ActualArea, fld_target_yield as TargetYield FROM FieldDetail WHERE fld_fcm_id = ? ", fcm_id);

            if (result.Count > 0)
            {
                bool hasZeroTarget = false;

                foreach (FarmCommodityFieldInfo info in result)
                {
                    retVal.HasFieldsAssigned = true;

                    retVal.ActualArea += info.ActualArea;
                    // TargetYield temporarily holds the sum of area times target; the division
                    // below turns it into the average.
                    retVal.TargetYield += (info.ActualArea * info.TargetYield);

                    if (info.TargetYield == 0)
                    {
                        retVal.IsFullyHarvested = false;
                        hasZeroTarget = true;
                    }
                }

                // When every area is 0 the division is skipped, and TargetYield keeps the summed
                // products, which are then 0.
                if (retVal.HasFieldsAssigned && retVal.ActualArea > 0)
                {
                    retVal.TargetYield = retVal.TargetYield / retVal.ActualArea;
                }

                // IsFullyHarvested ends up true exactly when the weighted target is positive and no
                // field has a zero target.
                if(retVal.TargetYield > 0 && !hasZeroTarget)
                {
                    retVal.IsFullyHarvested = true;
                }

                return retVal;
            }

            // No fields assigned: everything zero or false.
            return new FarmCommodityFieldInfo() { ActualArea = 0, TargetYield = 0, HasFieldsAssigned = false, IsFullyHarvested = false};
        }

    }
}

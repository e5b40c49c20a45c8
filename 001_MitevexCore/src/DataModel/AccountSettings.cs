/*
 * Maps one row of the AccountSettings table, keyed by sys_row_id, holding a nullable metric flag
 * for each kind of measure for an account, and reads and writes it through the shared
 * Database.Instance connection. Get looks rows up by AccountId rather than by the key and returns
 * the first match, or null when the account has none.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class AccountSettings : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int AccountId { get; set; }
        /// <summary>
        /// Each flag is a nullable bool, so it has three states: true, false or null.
        /// </summary>
        public bool? AreaMetric { get; set; }
        public bool? DistanceMetric { get; set; }
        public bool? SpeedMetric { get; set; }
        public bool? WeightMetric { get; set; }
        public bool? VolumeMetric { get; set; }
        public bool? TemperatureMetric { get; set; }
        public bool? PressureMetric { get; set; }
        public bool? DepthMetric { get; set; }

        public IDataModel Get(int id)
        {
            List<AccountSettings> lst = Database.Instance.Query<AccountSettings>("Select * from AccountSettings where AccountId = ?", id);
            if (lst.Count == 0)
            {
                return null;
            }
            else
            {
                return lst[0];
            }
        }

        public void Insert()
        {
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            Database.Instance.Update(this);
        }

        public void Delete()
        {
            Database.Instance.Delete(this);
        }
    }
}

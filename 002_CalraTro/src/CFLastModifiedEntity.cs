using System;
using System.Linq;
using SQLite;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    /// <summary>
    /// When the connected-farm cloud last changed one kind of entity ("assets", "assetStatuses",
    /// "implements", "tasks") of a farm, as last synced. Kept only on the device, so it is written
    /// without change events.
    /// </summary>
    public class CFLastModifiedEntity
    {
        [PrimaryKey, AutoIncrement]
        public int cflm_id { get; set; }
        public int cflm_frm_id { get; set; }
        public string cflm_entity { get; set; }
        public DateTime cflm_lastUpdatedUTC { get; set; }

        public static CFLastModifiedEntity GetByFarmAndEntity(int farmId, string entity)
        {
            return Database.Instance.Query<CFLastModifiedEntity>("select * from CFLastModifiedEntity where cflm_frm_id = ? and cflm_entity = ?", farmId, entity).FirstOrDefault();
        }

        public void Insert()
        {
            using (var db = Database.Instance.GetSyncDatabase())
            {
                db.Insert(this);
            }
        }

        public void Update()
        {
            using (var db = Database.Instance.GetSyncDatabase())
            {
                db.Update(this);
            }
        }
    }
}

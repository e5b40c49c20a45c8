/*
 * Maps a row of the ResourceAccessView table, which links a login and username to a farm and to
 * optional field, crop year and other ids. It can also read every row that applies to one user on
 * one farm. Insert, Update and Delete pass the object to the shared Database.Instance connection,
 * which matches rows by the sys_row_id key.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class ResourceAccessView : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id {get; set;}
        public byte[] sys_row_version {get; set;}
        public int acr_id {get; set;}
        public string acr_code {get; set;}
        public int act_id {get; set;}
        public int? fcn_id {get; set;}
        public int? agc_id {get; set;}
        public int? crop_year {get; set;}
        public int frm_id {get; set;}
        public int? fld_id {get; set;}
        public int login_id {get; set;}
        public string username {get; set;}
        
        public IDataModel Get(int Id)
        {
            return null;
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

        public static List<ResourceAccessView> GetUserResourceAccess(string username, int farmId)
        {
            // The username match ignores case through collate nocase, while farmId must match
            // exactly. An empty list comes back when no row fits.
            return Database.Instance.Query<ResourceAccessView>("select * from ResourceAccessView where username = ? collate nocase and frm_id = ?", new object[]{username, farmId});
        }
    }
}

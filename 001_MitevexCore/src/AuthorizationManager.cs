/*
 * Works out the highest access a user has to a resource by loading the user's access rows for a
 * form, filtering them, and taking the largest action id among the rows that match. Access rows
 * are fetched once per user and form pair and kept until a different pair is asked for, while the
 * list of module resource ids is fetched once and kept for the life of the instance. The public
 * CheckResourceAccess first decides whether the resource is a module, then passes only the rows on
 * the same side of that split to the static overload, which applies crop year, resource and field
 * filters.
 */
using System;
using Mitevex.Core.DataModel;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core
{
    public class AuthorizationManager
    {
        /// <summary>
        /// Single-entry cache: holds the rows for the user and form named in _cacheKey only, and is
        /// replaced whenever another pair is requested.
        /// </summary>
        List<ResourceAccessView> _items;
        List<int> _modules;
        string _cacheKey;

        /// <summary>
        /// Gets the list of resource access for a specific user name [and a specific Form]
        /// and based on that, retrieves the maximum access (Action From the list of actions)
        /// </summary>
        /// <param name="resourceId">The identifier for the resource</param>
        /// <param name="username">The user name</param>
        /// <param name="cropYear">The crop year</param>
        /// <param name="frmId">The form id</param>
        /// <param name="fldId">Optional Field Id</param>
        /// <returns>The access type for a specific resource</returns>
        public AccessType CheckResourceAccess(int resourceId, string username, int cropYear, int frmId, int? fldId = null)
        {
            var isModule = IsModuleResource(resourceId);
            return CheckResourceAccess(CachedResourceAccessList(username, frmId, isModule), resourceId, cropYear, fldId, isModule);
        }

        List<ResourceAccessView> CachedResourceAccessList(string username, int frmId, bool module)
        {
            var cacheKey = string.Format("username_{0}_{1}", username, frmId);
            // Rows are refetched only on the first call or when the user or form differs from the
            // cached pair, so alternating between two forms reloads each time.
            if (_items == null || _cacheKey != cacheKey)
            {
                _items = GetUserResourceAccessList(username, frmId);
                _cacheKey = cacheKey;
            }
            var modules = CachedModuleResourceList();
            // Keeps module rows when module is true and non-module rows otherwise, so the two
            // kinds never mix in one check.
            return _items.Where(x => modules.Contains(x.acr_id) == module).ToList();
        }

        List<int> CachedModuleResourceList()
        {
            // Loaded on first use and never refreshed afterwards.
            if (_modules == null)
                _modules = GetModuleResourceList();
            return _modules;
        }

        bool IsModuleResource(int resourceId)
        {
            return CachedModuleResourceList().Contains(resourceId);
        }

        static AccessType CheckResourceAccess(List<ResourceAccessView> resourceAccessList, int resourceId, int cropYear, int? fldId, bool module)
        {
            // No rows at all gives None for a module but Edit for any other resource.
            if (resourceAccessList.Count == 0)
                return module ? AccessType.None : AccessType.Edit;
            // Rows with no crop year apply to every year; rows with a crop year are kept only when
            // it equals cropYear.
            resourceAccessList = resourceAccessList.Where(x => !(x.crop_year.HasValue && x.crop_year != cropYear)).ToList();

            if (fldId.HasValue)
            {
                // A resourceId of 0 takes the highest action over all remaining rows, counting
                // rows with no field or with the requested field.
                if (resourceId == 0)
                    return (AccessType)(resourceAccessList.Where(x => x.fld_id == null || x.fld_id.Value == fldId.Value).Select(x => x.act_id).DefaultIfEmpty().Max());

                // A resourceId of -1 limits the rows to a fixed set of resource ids before taking
                // the highest action.
                if (resourceId == -1)
                    return (AccessType)(resourceAccessList.Where(x => (x.acr_id == 1 || x.acr_id == 6 || x.acr_id == 7 || x.acr_id == 8 || x.acr_id == 9 || x.acr_id == 10 || x.acr_id == 11 || x.acr_id == 16 || x.acr_id == 17) && (x.fld_id == null || x.fld_id.Value == fldId.Value)).Select(x => x.act_id).DefaultIfEmpty().Max());

                var resources = resourceAccessList.Where(x => x.acr_id == resourceId);
                // Once any row for the resource names a field, rows without a field stop counting:
                // with rows (no field, 2) and (field 3, 4), asking for field 7 finds no match and
                // returns the default value cast to AccessType.
                return resources.Any(x => x.fld_id != null)
                    ? (AccessType)(resources.Where(x => x.fld_id == fldId.Value).Select(x => x.act_id).DefaultIfEmpty().Max())
                    : (AccessType)(resources.Select(x => x.act_id).DefaultIfEmpty().Max());
            }

            if (resourceId == 0)
                return (AccessType)(resourceAccessList.Select(x => x.act_id).DefaultIfEmpty().Max());

            if (resourceId == -1)
                return (AccessType)(resourceAccessList.Where(x => (x.acr_id == 1 || x.acr_id == 6 || x.acr_id == 7 || x.acr_id == 8 || x.acr_id == 9 || x.acr_id == 10 || x.acr_id == 11 || x.acr_id == 16 || x.acr_id == 17)).Select(x => x.act_id).DefaultIfEmpty().Max());

            // No matching row yields the default action id cast to AccessType, not the Edit
            // fallback used for an empty list.
            return (AccessType)(resourceAccessList.Where(x => x.acr_id == resourceId).Select(x => x.act_id).DefaultIfEmpty().Max());
        }

        List<ResourceAccessView> GetUserResourceAccessList(string username, int frmId)
        {
            return ResourceAccessView.GetUserResourceAccess(username, frmId);
        }

        List<int> GetModuleResourceList()
        {
            return ModuleAccessResourceView.GetModuleAccessResourceView().Select(x => x.acr_id).ToList();
        }
    }
}

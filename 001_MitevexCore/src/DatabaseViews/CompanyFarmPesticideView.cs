using System.Linq;

namespace Mitevex.Core.DatabaseViews
{
    /// <summary>
    /// Holds the CREATE VIEW text listing pesticides per company and, for farm-level rows, per
    /// farm.
    /// </summary>
    public static class CompanyFarmPesticideView
    {
        /*
         * Based on the following query...

                        select pcv_pst_id, pcv_cmp_id, null as pfv_frm_id
                         from PesticideCompanyView

                        union all

                        select pst_id, pst_cmp_id, pst_frm_id
                         from Pesticide where pst_frm_id is not null;
         */ 

        public static string ViewCreateString { 
            get
            {
                // The company rows give a null farm column; the farm column name comes from the
                // first SELECT. Farm pesticides are listed only when pst_frm_id is set, and UNION
                // ALL keeps duplicates.
                return " CREATE VIEW CompanyFarmPesticideView\r\n                        as\r\n                        select pcv_pst_id, pcv_cmp_id, null as pfv_frm_id\r\n                         from PesticideCompanyView\r\n\r\n                        union all\r\n\r\n                        select pst_id, pst_cmp_id, pst_frm_id\r\n                         from Pesticide where pst_frm_id is not null";
            } 
        }
    }
}

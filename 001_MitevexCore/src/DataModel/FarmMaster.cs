/*
 * Row class for the FarmMaster table, plus farm-level summaries. Besides the row lookups, its
 * static methods run count and sum queries on other tables through
 * Database.Instance.ExecuteScalar, keyed by farm id and by year where the table has one, so totals
 * come back without loading any rows. GetCountry and GetOrgID load the whole farm row to return a
 * single column.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A farm (grower) account: contact details, acreage, billing and access settings.
	/// </summary>
	public class FarmMaster : IDataModel
	{
		/// <summary>
		/// The key is the Guid; frm_id, which every lookup here uses, has no key attribute, so when
		/// two rows share it the first one the query yields is used.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int frm_id { get; set; }
		public int? frm_cmp_id { get; set; }
		public int? frm_agc_id { get; set; }
		public bool frm_active_status { get; set; }
		public int frm_type { get; set; }
		public string frm_tronia_id { get; set; }
		public string frm_farm_name { get; set; }
		public string frm_lname { get; set; }
		public string frm_fname { get; set; }
		/// <summary>
		/// Has no Column attribute, so its column is named Contact, without the frm_ prefix the
		/// other columns use.
		/// </summary>
		public string Contact { get; set; }
		public string frm_address { get; set; }
		public string frm_address2 { get; set; }
		public string frm_city { get; set; }
		public string frm_province { get; set; }
		public string frm_country { get; set; }
		public string frm_postal_code { get; set; }
		public string frm_home_phone { get; set; }
		public string frm_work_phone { get; set; }
		public string frm_cell_phone { get; set; }
		public string frm_fax { get; set; }
		public string frm_email { get; set; }
		public string frm_year_farm_established { get; set; }
		public string frm_years_farming { get; set; }
		/// <summary>
		/// Several acreage totals are strings while their irrigated parts are nullable ints, so the
		/// two cannot be added without parsing.
		/// </summary>
		public string frm_cropped_acres { get; set; }
		public int? frm_cropped_acres_irrigated { get; set; }
		public int? frm_cropped_dryland_acres { get; set; }
		public string frm_pasture_acres { get; set; }
		public int? frm_pasture_acres_irrigated { get; set; }
		public string frm_perennial_forage_acres { get; set; }
		public int? frm_perennial_forage_acres_irrigated { get; set; }
		public string frm_type_of_farm { get; set; }
		public string frm_livestock { get; set; }
		public string frm_irrigation { get; set; }
		public string frm_annual_rainfall { get; set; }
		public int? frm_soil_type_id { get; set; }
		public int? frm_soil_group_id { get; set; }
		public string frm_soil_notes { get; set; }
		public double? frm_est_nitrogen_release { get; set; }
		public string frm_directions { get; set; }
		public string frm_password { get; set; }
		public int? frm_payment_plan { get; set; }
		public DateTime? frm_anniversary_date { get; set; }
		public int? frm_billing_month { get; set; }
		public int? frm_billing_plan { get; set; }
		public double? frm_contract_amount { get; set; }
		public string frm_informa_access { get; set; }
		public string frm_billing_method { get; set; }
		public string frm_gps_long { get; set; }
		public string frm_gps_lat { get; set; }
		public string frm_ppc_export { get; set; }
		public DateTime? frm_password_reset_date { get; set; }
		public string frm_aggregation { get; set; }
		public DateTime? frm_last_updated { get; set; }
		public string frm_last_updated_by { get; set; }
		public string frm_title { get; set; }
		public int? frm_login_status { get; set; }
		public DateTime? frm_login_expiry { get; set; }
		public string frm_view_invoices { get; set; }
		public string frm_create_field_permission { get; set; }
		public decimal? frm_annual_access_fee { get; set; }
		public decimal? frm_total_farm_access_fee { get; set; }
		public string frm_home_qtr { get; set; }
		public string frm_rm_num { get; set; }
		public string frm_scic_num { get; set; }
		public string frm_interface_default { get; set; }
		public string frm_edit_access { get; set; }
		public int? frm_wes_id { get; set; }
		public string frm_email_invoice { get; set; }
		public int? frm_prc_pin { get; set; }
		public DateTime? frm_onboard_date { get; set; }
		public DateTime? frm_offboard_date { get; set; }
		public int? frm_registration_complete { get; set; }
		public decimal? frm_nitrogen_efficiency_percent { get; set; }
		public bool frm_hide_historicals { get; set; }
		public string frm_rural_address { get; set; }
		public int? frm_cag_id { get; set; }
		public string frm_preferred_communication { get; set; }
		public string frm_sources_of_influence { get; set; }
		public string frm_area_unit { get; set; }
		public string frm_timezone { get; set; }
		/// <summary>
		/// Nullable long; GetOrgID returns it unchanged, null when unset.
		/// </summary>
		public long? frm_cf_org_id { get; set; }

		public FarmMaster ()
		{
		}

		/// <summary>
		/// Does not read this instance's fields; it looks up by frm_id and returns null when no
		/// farm has that id.
		/// </summary>
		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<FarmMaster> ("Select * from FarmMaster where frm_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public static List<FarmMaster> GetAll ()
		{
			// Every stored farm, sorted by farm name, with no filter on frm_active_status.
			return Database.Instance.Query<FarmMaster> ("Select * from FarmMaster order by frm_farm_name");
		}

		/// <summary>
		/// Sum of the field areas of the farm's fields grown in the crop year.
		/// </summary>
		public static decimal GetTotalFieldArea (int farmId, int year)
		{
			// With no matching fields, SQL sum returns null, and ifnull turns that into 0 so the
			// decimal read always has a value. For example, fields of 40.5 and 60 in the year give
			// 100.5.
			return Database.Instance.ExecuteScalar<decimal> ("Select ifnull(sum(fld_area), 0) from FieldDetail where fld_frm_id = ? and fld_crop_year = ?", farmId, year);
		}

		public static int GetNumBins (int farmId)
		{
			// Counts every bin of the farm with no year filter, unlike the contract and commodity
			// counts.
			return Database.Instance.ExecuteScalar<int> ("Select count(*) from FarmBinDetails where fbn_frm_id = ?", farmId);
		}

		public static int GetNumContractsForYear (int farmId, int year)
		{
			// Counts the farm's contracts whose fcn_CropYear equals year. The result is 0, never
			// null, when there are none, since count(*) always returns a number.
			return Database.Instance.ExecuteScalar<int> ("Select count(*) from FarmContract where fcn_frm_id = ? and fcn_CropYear = ?", farmId, year);
		}

		public static int GetNumCommodities (int farmId, int year)
		{
			return Database.Instance.ExecuteScalar<int> ("Select count(*) from FarmCommodity where fcm_frm_id = ? and fcm_crop_year = ?", farmId, year);
		}

		public static int GetNumContacts (int farmId)
		{
			// FarmContact uses the same fcn_ prefix as FarmContract; here fcn_frm_id is the
			// contact table's farm column.
			return Database.Instance.ExecuteScalar<int> ("Select count(*) from FarmContact where fcn_frm_id = ?", farmId);
		}

		/// <summary>
		/// The farm's country code, or null when the farm is not stored.
		/// </summary>
		public static string GetCountry (int farmId)
		{
			// Null both when the farm is missing and when its country is unset, so a caller cannot
			// tell these apart.
			var list = Database.Instance.Query<FarmMaster> ("Select * from FarmMaster where frm_id = ?", farmId);
			return list.Count > 0 ? list [0].frm_country : null;
		}

		/// <summary>
		/// The farm's organisation id in the connected-farm cloud, or null.
		/// </summary>
		public static long? GetOrgID (int farmId)
		{
			var list = Database.Instance.Query<FarmMaster> ("Select * from FarmMaster where frm_id = ?", farmId);
			// Same pattern as GetCountry: null when there is no row or when frm_cf_org_id is
			// unset.
			return list.Count > 0 ? list [0].frm_cf_org_id : null;
		}

		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		public void Update ()
		{
			Database.Instance.Update (this);
		}

		public void Delete ()
		{
			Database.Instance.Delete (this);
		}
	}
}

/*
 * Wraps one field location record: a land description made of quarter, section, township, range,
 * meridian and related parts, plus GPS coordinates, area and cultivated area. ToViewModel and
 * FromViewModel copy between the properties and a FieldLocation. In each direction they convert
 * GPS strings through MitevexConvert and convert both areas between the stored unit and the
 * display unit from ViewModelBag. Insert, Update and Delete copy current values into the held data
 * model before calling it, creating one when none is held. For US farms the meridian code is shown
 * through a code-to-label table, whose inverse maps a dropdown label back to its code.
 */
using System;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
	public class FieldLocationViewModel : IViewModel, ISearchable
	{
		#region Fields
		/// <summary>
		/// Data model from the constructor, Get or Insert; Insert and Delete create one when it is
		/// null.
		/// </summary>
		private IDataModel model { get; set; }

		#endregion
		#region Properties
		public int? CropYear { get; set; }


		public int? FldId { get; set; }


		public string Quarter { get; set; }

		public string Section { get; set; }

		public string Township { get; set; }

		public string Range { get; set; }

		public string Meridian { get; set; }

		public string OnQuarter { get; set; }

		public string Lot { get; set; }

		public string Concession { get; set; }

		public string Role { get; set; }

		public string GpsLat { get; set; }

		public string GpsLong { get; set; }

		public decimal? Area { get; set; }

		public string Desc { get; set; }

		public int? RmNum { get; set; }

		public decimal? CultArea { get; set; }

		public string SaskLandCode { get; set; }

		public int Id { get; set; }

		public byte[] RowVersionSource { get; set; }

		// Display properties
		public decimal? DisplayArea { get; set; }
		public decimal? DisplayCultArea { get; set; }

		#endregion

		#region Computed Properties

		/// <summary>
		/// Public scratch fields that receive the parsed coordinate from ShortGpsLat and
		/// ShortGpsLon; a failed parse sets them to zero.
		/// </summary>
		public decimal lat;
		public decimal lon;

		public string ShortGpsLat
		{
			get
			{
				// Parses with the current culture and rounds to two places. Math.Round on decimal
				// rounds a midpoint to even, so "52.125" gives 52.12 and "52.135" gives 52.14.
				// Null or unparsable text gives "".
				if (Decimal.TryParse(GpsLat, out lat))
				{
					return Math.Round(lat, 2).ToString();
				}
				else
					return "";

			}
		}

		public string ShortGpsLon
		{
			get
			{
				// Same parsing and rounding as ShortGpsLat, applied to GpsLong.
				if (Decimal.TryParse(GpsLong, out lon))
				{
					return Math.Round(lon, 2).ToString();
				}
				else
					return "";
			}
		}

		public string DisplayValue1
		{
			get
			{
				// When neither coordinate parses, the result is just ", ".
				return ShortGpsLat + ", " + ShortGpsLon;
			}
		}

		public string DisplayValue2
		{
			get
			{
				// Joins quarter, then section-township-range, then the meridian. For example,
				// "NE", "12", "34", "5" and meridian "3" on a non-US farm give "NE 12-34-5 3".
				// Null parts become empty text, so the separators remain.
				return Quarter + " " + Section + "-" + Township + "-" + Range + " " + getMeridian();
			}
		}

		public string DisplayValue3
		{
			get
			{
				// A null DisplayArea gives empty text, and the area unit is appended with no space
				// between.
				return DisplayArea.ToString() + ViewModelBag.GetAreaUnit();
			}
		}
		#region ISearchable Members

		public DateTime? SearchDate
		{
			// There is no stored date, so the current time is returned on every read.
			get { return DateTime.Now; }
		}

		#endregion
		#endregion

		#region Constructors

		public FieldLocationViewModel()
		{
		}

		public FieldLocationViewModel(IDataModel model)
		{
			this.model = model;
			ToViewModel(model);
		}

		#endregion

		#region ViewModel Member Methods
		public void ToViewModel(IDataModel model)
		{
			FieldLocation dm = model as FieldLocation;
			if (dm != null)
			{
				CropYear = dm.fdl_crop_year;
				FldId = dm.fdl_fld_id;
				Quarter = dm.fdl_quarter;
				Section = dm.fdl_section;
				Township = dm.fdl_township;
				Range = dm.fdl_range;
				Meridian = dm.fdl_meridian;
				OnQuarter = dm.fdl_on_quarter;
				Lot = dm.fdl_lot;
				Concession = dm.fdl_concession;
				Role = dm.fdl_role;
				// Reset to null first so a null column clears any earlier value instead of leaving
				// it in place.
				GpsLat = null;
				
				if (dm.fdl_gps_lat != null)
					GpsLat = Util.MitevexConvert.GetCultureVariantString(dm.fdl_gps_lat);
				GpsLong = null;

				if (dm.fdl_gps_long != null)
					GpsLong = Util.MitevexConvert.GetCultureVariantString(dm.fdl_gps_long);

				Area = dm.fdl_area;
				Desc = dm.fdl_desc;
				RmNum = dm.fdl_rm_num;
				CultArea = dm.fdl_cult_area;
				SaskLandCode = dm.fdl_sask_land_code;
				Id = dm.fdl_id;
				// Both display areas are derived after Area and CultArea are copied.
				ConvertDisplayArea();
			}
		}

		public void FromViewModel(IDataModel model)
		{
			FieldLocation dm = model as FieldLocation;
			if (dm != null)
			{
				// Runs before copying so Area and CultArea are recomputed from the display values
				// the user edits.
				ConvertDbArea();
				dm.fdl_crop_year = CropYear;
				dm.fdl_fld_id = FldId;
				dm.fdl_quarter = Quarter;
				dm.fdl_section = Section;
				dm.fdl_township = Township;
				dm.fdl_range = Range;
				dm.fdl_meridian = Meridian;
				dm.fdl_on_quarter = OnQuarter;
				dm.fdl_lot = Lot;
				dm.fdl_concession = Concession;
				dm.fdl_role = Role;
				// Cleared first so a null coordinate is stored as null. A non-null one goes
				// through GetCultureInVariantString, the counterpart of the conversion in
				// ToViewModel.
				dm.fdl_gps_lat = null;

				if (GpsLat != null)
					dm.fdl_gps_lat = Util.MitevexConvert.GetCultureInVariantString(GpsLat, true);

				dm.fdl_gps_long = null;

				if (GpsLong != null)
					dm.fdl_gps_long = Util.MitevexConvert.GetCultureInVariantString(GpsLong, true);

				dm.fdl_area = Area;
				dm.fdl_desc = Desc;
				dm.fdl_rm_num = RmNum;
				dm.fdl_cult_area = CultArea;
				dm.fdl_sask_land_code = SaskLandCode;
				dm.fdl_id = Id;
			}
		}

		public IDataModel FromViewModel()
		{
			var dm = new FieldLocation();
			FromViewModel(dm);
			return dm;
		}
		#endregion
		#region Member Methods


		public void Get(int Id)
		{
			model = new FieldLocation().Get(Id);
			ToViewModel(model);
		}

		#endregion

		#region IDataSourceViewModel

		public void  Insert()
		{
			// Id is taken before FromViewModel so it is written into fdl_id with the other values.
			Id = Database.Instance.GetNextNegativeId("FieldLocation", "fdl_id");

			if (model == null)
				model = new FieldLocation();

			FromViewModel(model);
			model.Insert();
        }

		public void Update()
		{
            FromViewModel(model);
            

            if (model == null)
                model = new FieldLocation();

            // Copies current values, including recomputed areas, into the model before Update.
            FromViewModel(model);
            model.Update();
		}

		public void Delete()
		{
			// Creating and filling a model here lets a view model that never held one still pass
			// its Id and values to Delete.
			if (model == null)
				model = new FieldLocation();

			FromViewModel(model);
			model.Delete();
		}

		/// <summary>
		/// Delegates entirely to FieldLocation.DeleteAllOrphans; no view model state is used.
		/// </summary>
		public static void DeleteAllOrphans()
		{
			FieldLocation.DeleteAllOrphans();
		}

		#endregion
		#region Comparer
		/// <summary>
		/// Returns true at the first compared field that differs, false when all match. Strings
		/// compare by value, so null and "" count as different. Id, RowVersionSource and the
		/// display areas are not compared; areas are compared in stored units.
		/// </summary>
		public bool Compare(FieldLocationViewModel target)
		{
			bool changed = false;
			if (target.CropYear == this.CropYear)
				changed = false;
			else
				return true;
			if (target.FldId == this.FldId)
				changed = false;
			else
				return true;
			if (target.Quarter == this.Quarter)
				changed = false;
			else
				return true;
			if (target.Section == this.Section)
				changed = false;
			else
				return true;
			if (target.Township == this.Township)
				changed = false;
			else
				return true;
			if (target.Range == this.Range)
				changed = false;
			else
				return true;
			if (target.Meridian == this.Meridian)
				changed = false;
			else
				return true;
			if (target.OnQuarter == this.OnQuarter)
				changed = false;
			else
				return true;
			if (target.Lot == this.Lot)
				changed = false;
			else
				return true;
			if (target.Concession == this.Concession)
				changed = false;
			else
				return true;
			if (target.Role == this.Role)
				changed = false;
			else
				return true;
			if (target.GpsLat == this.GpsLat)
				changed = false;
			else
				return true;
			if (target.GpsLong == this.GpsLong)
				changed = false;
			else
				return true;
			if (target.Area == this.Area)
				changed = false;
			else
				return true;
			if (target.Desc == this.Desc)
				changed = false;
			else
				return true;
			if (target.RmNum == this.RmNum)
				changed = false;
			else
				return true;
			if (target.CultArea == this.CultArea)
				changed = false;
			else
				return true;
			if (target.SaskLandCode == this.SaskLandCode)
				changed = false;
			else
				return true;
			return changed;
		}

		#endregion

		#region Clone

		public FieldLocationViewModel Clone()
		{
			// Copies the display areas as well as the stored ones, but not Id or RowVersionSource,
			// and the copy holds no data model.
			return new FieldLocationViewModel()
			{
				CropYear = this.CropYear,
				FldId = this.FldId,
				Quarter = this.Quarter,
				Section = this.Section,
				Township = this.Township,
				Range = this.Range,
				Meridian = this.Meridian, 
				OnQuarter = this.OnQuarter,
				Lot = this.Lot,
				Concession = this.Concession,
				Role = this.Role,
				GpsLat = this.GpsLat,
				GpsLong = this.GpsLong,
				Area = this.Area,
				Desc = this.Desc,
				RmNum = this.RmNum,
				CultArea = this.CultArea,
				SaskLandCode = this.SaskLandCode,
				DisplayArea = this.DisplayArea,
				DisplayCultArea = this.DisplayCultArea
			};
		}
		#endregion

		#region Country string parsing
		/// <summary>
		/// Maps a stored meridian code to its dropdown label; any other code, including null, gives
		/// "". setValueForMeridian holds the same pairs in reverse, so "21" maps to "PM 21 - Mount
		/// Diablo" and back. Both tables must change together for labels to round-trip.
		/// </summary>
		public string setTextForMeridian(string meridianValue)
		{
			string dropDownTextValue = "";
			switch (meridianValue)
			{
			case "5":
				dropDownTextValue = "PM 5 - Fifth";
				break;
			case "6":
				dropDownTextValue = "PM 6 - Sixth";
				break;
			case "7":
				dropDownTextValue = "PM 7 - Black Hills";
				break;
			case "8":
				dropDownTextValue = "PM 8 - Boise";
				break;
			case "11":
				dropDownTextValue = "PM 11 - Commarron";
				break;
			case "14":
				dropDownTextValue = "PM 14 - Gila-Salt River";
				break;
			case "15":
				dropDownTextValue = "PM 15 - Humboldt";
				break;
			case "17":
				dropDownTextValue = "PM 17 - Indian";
				break;
			case "20":
				dropDownTextValue = "PM 20 - Montana";
				break;
			case "21":
				dropDownTextValue = "PM 21 - Mount Diablo";
				break;
			case "22":
				dropDownTextValue = "PM 22 - Navajo";
				break;
			case "23":
				dropDownTextValue = "PM 23 - New Mexico";
				break;
			case "26":
				dropDownTextValue = "PM 26 - Salt Lake";
				break;
			case "30":
				dropDownTextValue = "PM 30 - Uintah";
				break;
			case "27":
				dropDownTextValue = "PM 27 - San Bernardino";
				break;
			case "31":
				dropDownTextValue = "PM 31 - Ute";
				break;
			case "33":
				dropDownTextValue = "PM 33 - Willamette";
				break;
			case "34":
				dropDownTextValue = "PM 34 - Wind River";
				break;
			default:
				break;
			}

			return dropDownTextValue;
		}

		/// <summary>
		/// Maps a dropdown label back to its meridian code. The label must match exactly, otherwise
		/// "" is returned.
		/// </summary>
		public string setValueForMeridian(string meridianText)
		{
			string dropDownValue = "";
			switch (meridianText)
			{
			case "PM 5 - Fifth":
				dropDownValue = "5";
				break;
			case "PM 6 - Sixth":
				dropDownValue = "6";
				break;
			case "PM 7 - Black Hills":
				dropDownValue = "7";
				break;
			case "PM 8 - Boise":
				dropDownValue = "8";
				break;
			case "PM 11 - Commarron":
				dropDownValue = "11";
				break;
			case "PM 14 - Gila-Salt River":
				dropDownValue = "14";
				break;
			case "PM 15 - Humboldt":
				dropDownValue = "15";
				break;
			case "PM 17 - Indian":
				dropDownValue = "17";
				break;
			case "PM 20 - Montana":
				dropDownValue = "20";
				break;
			case "PM 21 - Mount Diablo":
				dropDownValue = "21";
				break;
			case "PM 22 - Navajo":
				dropDownValue = "22";
				break;
			case "PM 23 - New Mexico":
				dropDownValue = "23";
				break;
			case "PM 26 - Salt Lake":
				dropDownValue = "26";
				break;
			case "PM 30 - Uintah":
				dropDownValue = "30";
				break;
			case "PM 27 - San Bernardino":
				dropDownValue = "27";
				break;
			case "PM 31 - Ute":
				dropDownValue = "31";
				break;
			case "PM 33 - Willamette":
				dropDownValue = "33";
				break;
			case "PM 34 - Wind River":
				dropDownValue = "34";
				break;
			default:
				break;
			}

			return dropDownValue;
		}

		public string getMeridian()
		{
			// Only a country of "US" for the current farm switches to the label, and an unmapped
			// code then shows as empty. Other countries show the raw Meridian.
			if (FarmMaster.GetCountry (ViewModelBag.FarmMasterId) == "US")
				return setTextForMeridian (Meridian);
			else
				return Meridian;
		}
		#endregion

		#region Display Conversions

		/// <summary>
		/// Converts both Area and CultArea with the same unit from ViewModelBag.GetAreaUnit;
		/// ConvertDbArea reverses both.
		/// </summary>
		public void ConvertDisplayArea()
		{
			DisplayArea = Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), Area);
			DisplayCultArea = Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), CultArea);
		}

		public void ConvertDbArea()
		{
			Area = Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayArea);
			CultArea = Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayCultArea);
		}

		#endregion

	}
}

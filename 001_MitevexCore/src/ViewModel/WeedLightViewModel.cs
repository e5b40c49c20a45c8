/*
 * Gives a read-only view of a weed entry for searchable lists, filled from a WeedLight record with
 * its id, name, date, rating and comment. The static queries load WeedLight records by company, by
 * frequency, by recency or as field history, and wrap each one. GetFrequent and GetRecent take the
 * farm from ViewModelBag, and GetHistory takes the current field from it. The display values feed
 * ISearchable lists, with the rating also turned into a numeric string.
 */
using System;
using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
	public class WeedLightViewModel : IViewModel, ISearchable
	{
		private DataModel.IDataModel model { get; set; }

		public int Id { get; set; } //wed_id
		public int CmpId { get; set; }
		public string Name { get; set; } //wed_name
		public string Description { get; set; }
		public DateTime? Date { get; set; } //frp_date
		public string Rating { get; set; }  //(High, Medium, Low)
		public string Comment { get; set; }  //wed_comment

		public string DisplayValue1 { get { return Name; } }
		public string DisplayValue2 { get { return Rating; } }
		public string DisplayValue3 { get { return getRatingIndex(Rating); } }
		public DateTime? SearchDate { get { return Date; } }

		public WeedLightViewModel()
		{
		}

		/// <summary>
		/// Only copies the fields; the model is not kept.
		/// </summary>
		public WeedLightViewModel(DataModel.IDataModel model)
		{
			ToViewModel(model);
		}

		public string getRatingIndex(string rating)
		{
			// Matching is exact and case-sensitive. "High" gives "1", "Medium" gives "2", "Low"
			// gives "3", and anything else, including "high" or null, gives "".
			string rate_index = "";
			if (rating == "High")
			{
				rate_index = "1";
			}
			else if (rating == "Medium")
			{
				rate_index = "2";
			}
			else if (rating == "Low")
			{
				rate_index = "3";
			}
			return rate_index;
		}

		public void ToViewModel(DataModel.IDataModel model)
		{
			var temp = model as DataModel.WeedLight;
			if (temp != null)
			{
				Id = temp.wed_id;
				Name = temp.wed_name;
				Date = temp.frp_date;
				Rating = temp.wed_rating;
				Comment = temp.wed_comment;
			}
		}

		public static List<WeedLightViewModel> GetHistory(DateTime fieldReportDate)
		{
			List<WeedLightViewModel> list = new List<WeedLightViewModel>();

			// Reads the field from ViewModelBag.FieldDetailId rather than from a parameter.
			foreach (DataModel.WeedLight model in DataModel.WeedLight.GetHistory(ViewModelBag.FieldDetailId, fieldReportDate))
			{
				list.Add(new WeedLightViewModel(model));
			}

			return list;
		}

		public static List<WeedLightViewModel> GetAll(int cmpId)
		{
			List<DataModel.WeedLight> wlModels = DataModel.WeedLight.GetAll(cmpId);
			// Sorted by name with string.Compare, which is culture-sensitive and puts a null name
			// first.
			wlModels.Sort((x, y) => string.Compare(x.wed_name, y.wed_name));

			var list = new List<WeedLightViewModel>();

			foreach (var model in wlModels)
			{
				list.Add(new WeedLightViewModel(model));
			}

			return list;
		}

		public static List<WeedLightViewModel> GetFrequent(int MinFrequency)
		{
			var list = new List<WeedLightViewModel>();

			// A current farm with no CmpId passes -1, and CurrentFarm itself must not be null.
			foreach (var model in DataModel.WeedLight.GetFrequent(MinFrequency, ViewModelBag.FarmMasterId, ViewModelBag.CurrentFarm.CmpId ?? - 1))
			{
				list.Add(new WeedLightViewModel(model));
			}

			return list;
		}


		public static List<WeedLightViewModel> GetRecent(int WithinDays)
		{
			var list = new List<WeedLightViewModel>();

			foreach (var model in DataModel.WeedLight.GetRecent(WithinDays, ViewModelBag.FarmMasterId, ViewModelBag.CurrentFarm.CmpId ?? - 1))
			{
				list.Add(new WeedLightViewModel(model));
			}

			return list;
		}

		public void Insert()
		{
			
		}

		public void Update()
		{
			
		}

		public void Delete()
		{
			
		}

		public void Get(int Id)
		{
			
		}

		public DataModel.IDataModel FromViewModel()
		{
			return null;
		}

		public void FromViewModel(DataModel.IDataModel model)
		{

		}
	}
}

/*
 * Wraps a Weed record with its id, name and Latin name for editing and for searchable lists. A
 * kept model links each instance to its stored record for Get, Insert, Update and Delete. Static
 * queries by company, frequency or recency return the records wrapped, and history is handed to
 * WeedLightViewModel. Only Name appears in the search display values.
 */
using System;
using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
	public class WeedViewModel : IViewModel, ISearchable
	{
		private DataModel.IDataModel model { get; set; }

		public int Id { get; set; } //wed_id
		public int CmpId { get; set; }
		public int? AgcId { get; set; }
		public string Name { get; set; } //wed_name
		public string Description { get; set; }
		public string LatinName { get; set; } //wed_latin_name
		public int? Deleted { get; set; }

		public string DisplayValue1 { get { return Name; } }
		public string DisplayValue2 { get { return ""; } }
		public string DisplayValue3 { get { return ""; } }
		public DateTime? SearchDate { get { return null; } }

		public WeedViewModel()
		{
		}

		/// <summary>
		/// The model is kept here, so Update and Delete on an instance built this way act on
		/// that model. Insert creates a new model only when none is kept.
		/// </summary>
		public WeedViewModel(DataModel.IDataModel model)
		{
			this.model = model;
			ToViewModel(model);
		}

		public void ToViewModel(DataModel.IDataModel model)
		{
			var temp = model as DataModel.Weed;
			if (temp != null)
			{
				Id = temp.wed_id;
				Name = temp.wed_name;
				LatinName = temp.wed_latin_name;
				// A null Latin name becomes "" for the UI, and FromViewModel then writes "" back.
				if (LatinName == null)
					LatinName = "";
			}
		}

		public void FromViewModel(DataModel.IDataModel model)
		{
			var temp = model as DataModel.Weed;
			if (temp != null)
			{
				temp.wed_id = Id;
				temp.wed_name = Name;
				temp.wed_latin_name = LatinName;
			}
		}

		public DataModel.IDataModel FromViewModel()
		{
			// Builds a detached Weed with the same three fields that FromViewModel copies, and
			// leaves the kept model untouched.
			return new DataModel.Weed()
			{
				wed_id = Id,
				wed_name = Name,
				wed_latin_name = LatinName
			};
		}

		public void Get(int Id)
		{
			model = new DataModel.Weed().Get(Id);
			ToViewModel(model);
		}

		public static List<WeedViewModel> GetAll(int cmpId)
		{
			List<DataModel.Weed> wlModels = DataModel.Weed.GetAll(cmpId);
			// Sorted by name with the culture-sensitive string.Compare, with null names first.
			wlModels.Sort((x, y) => string.Compare(x.wed_name, y.wed_name));

			var list = new List<WeedViewModel>();

			foreach (var model in wlModels)
			{
				list.Add(new WeedViewModel(model));
			}

			return list;
		}

		public static List<WeedViewModel> GetFrequent(int MinFrequency)
		{
			var list = new List<WeedViewModel>();

			// A current farm without a CmpId passes -1.
			foreach (var model in DataModel.Weed.GetFrequent(MinFrequency, ViewModelBag.FarmMasterId, ViewModelBag.CurrentFarm.CmpId ?? - 1))
			{
				list.Add(new WeedViewModel(model));
			}

			return list;
		}

		public static List<WeedViewModel> GetRecent(int WithinDays)
		{
			var list = new List<WeedViewModel>();

			foreach (var model in DataModel.Weed.GetRecent(WithinDays, ViewModelBag.FarmMasterId, ViewModelBag.CurrentFarm.CmpId ?? - 1))
			{
				list.Add(new WeedViewModel(model));
			}

			return list;
		}

		public static List<WeedLightViewModel> GetHistory(DateTime fieldReportDate)
		{
			return WeedLightViewModel.GetHistory(fieldReportDate);
		}


		public void Insert()
		{
			// No id is generated, so the Weed is inserted with Id as it stands.
			if (model == null)
				model = new DataModel.Weed();

			FromViewModel(model);
			model.Insert();
		}

		public void Update()
		{
			FromViewModel(model);
			model.Update();
		}

		public void Delete()
		{
			model.Delete();
		}
	}
}

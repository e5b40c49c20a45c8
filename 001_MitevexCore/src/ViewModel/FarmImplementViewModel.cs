/*
 * Connects a FarmImplement data record to an editable view of it. The record keeps a cost per
 * hectare, and the view shows a whole-number cost in the user's chosen area unit. Loading goes
 * through ToViewModel, which copies every column and derives DisplayUnitCost from UnitCost. Saving
 * goes through FromViewModel, which turns an edited DisplayUnitCost back into UnitCost and then
 * writes the columns. The private model holds the record that Insert, Update and Delete act on.
 * Static helpers build lists of view models for one farm.
 */
using Mitevex.Core.Util;
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
    public class FarmImplementViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// This is the record that Insert, Update and Delete act on. The default constructor
        /// creates an empty FarmImplement, and both the model constructor and Get replace it.
        /// </summary>
        private IDataModel model { get; set; }
        #region IViewModel Implementation

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Wages cost of this implement in $ per hectare
        /// </summary>
        public int UnitCost { get; set; }

        /// <summary>
        /// Whole-currency cost per the area unit from ViewModelBag.GetAreaUnit, derived from
        /// UnitCost by rounding up. Editing it changes UnitCost only on the next save.
        /// </summary>
        public int DisplayUnitCost { get; set; }

        /// <summary>
        /// Gets or sets the farm identifier.
        /// </summary>
        /// <value>The farm identifier.</value>
        public int FarmId { get; set; }

        /// <summary>
        /// Gets or sets the is retired.
        /// </summary>
        /// <value>The is retired.</value>
        public bool IsRetired { get; set; }

        /// <summary>
        /// Gets or sets the updated UTC.
        /// </summary>
        /// <value>The updated UTC.</value>
        public DateTime UpdatedUTC { get; set; }

        #endregion

        #region Extension Values

        /// <summary>
        /// In search lists the first display slot shows the name, and the other two slots are
        /// empty.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue1 { get { return this.Name; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue2 { get { return string.Empty; } }

        [Newtonsoft.Json.JsonIgnore()]
        public string DisplayValue3 { get { return string.Empty; } }

        /// <summary>
        /// Returns the current local time on each read; no date is stored.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime? SearchDate { get { return DateTime.Now; } }

        [Newtonsoft.Json.JsonIgnore()]
        public bool IsSelected { get; set; }
        #endregion
        #region Constructors

        public FarmImplementViewModel()
        {
            this.IsSelected = false;

            this.model = new FarmImplement();
        }

        /// <summary>
        /// Wraps an existing record and fills the properties from it at once. A model that is not a
        /// FarmImplement leaves every property at its default.
        /// </summary>
        public FarmImplementViewModel(IDataModel model)
        {
            this.IsSelected = false;

            this.model = model;

            this.ToViewModel(model);

        }

        #endregion



        #region Model methods

        /// <summary>
        /// Replaces the held record with the one loaded for id, then refreshes the properties from
        /// it.
        /// </summary>
        public void Get(int id)
        {
            this.model = new FarmImplement().Get(id);
            this.ToViewModel(model);
        }

        /// <summary>
        /// Builds a new FarmImplement from the properties and leaves the held record unchanged.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var model = new Mitevex.Core.DataModel.FarmImplement();
            this.FromViewModel(model);
            return model;
        }

        public void FromViewModel(IDataModel model)
        {
            var tmpmodel = model as FarmImplement;
            if (tmpmodel != null)
            {
                // Rounds down to whole currency per hectare. The stored value is only recomputed when
                // DisplayUnitCost differs from what loading would derive from UnitCost.
                int loadedDisplayCost = (int) Math.Ceiling(Unit.ConvertToDisplayAreaCost(
                                                                            ViewModelBag.GetAreaUnit(),
                                                                            "ha",
                                                                            this.UnitCost).Value);
                // Example: if converting a stored UnitCost gives 12.4, loading shows 13. Saving
                // with 13 still in place keeps UnitCost as stored. Editing it to 20, with a
                // back-conversion of 8.7, stores 8.
                if (DisplayUnitCost != loadedDisplayCost)
                    this.UnitCost = (int) Math.Floor(Unit.ConvertToDisplayAreaCost(
                                                                            "ha",
                                                                            ViewModelBag.GetAreaUnit(),
                                                                            DisplayUnitCost).Value);
                // Every column is overwritten, including impl_id, so Id must already hold the
                // record's key.
                tmpmodel.impl_id = this.Id;
                tmpmodel.impl_name = this.Name;
                tmpmodel.impl_frm_id = this.FarmId;
                tmpmodel.impl_unitCost = this.UnitCost;
                tmpmodel.impl_isRetired = this.IsRetired;
                tmpmodel.impl_updateUTC = this.UpdatedUTC;
            }
        }

        public void ToViewModel(IDataModel model)
        {
            var tmpmodel = model as FarmImplement;
            if (tmpmodel != null)
            {
                this.Id = tmpmodel.impl_id;
                this.Name = tmpmodel.impl_name;
                this.FarmId = tmpmodel.impl_frm_id;
                this.UnitCost = tmpmodel.impl_unitCost;
                // Uses the same conversion as the save path with the two units swapped. It rounds
                // up, so the shown cost is never below the converted value.
                this.DisplayUnitCost = (int) Math.Ceiling(Unit.ConvertToDisplayAreaCost(
                                                                            ViewModelBag.GetAreaUnit(),
                                                                            "ha",
                                                                            tmpmodel.impl_unitCost).Value);
                this.IsRetired = tmpmodel.impl_isRetired;
                this.UpdatedUTC = tmpmodel.impl_updateUTC;
            }
        }

        /// <summary>
        /// Creates a record if none is held. It then takes a key for the impl_id column from
        /// Database.Instance.GetNextNegativeId before copying, so the inserted row and Id carry the
        /// same key.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new FarmImplement();
            }
            this.Id = Database.Instance.GetNextNegativeId("FarmImplement", "impl_id");
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        /// <summary>
        /// Constructs a list of FarmImplementViewModel objects from the supplied list,
        /// skipping any empty models found.
        /// </summary>
        /// <param name="implements">Implements to convert.</param>
        /// <param name="farmId">Farm ID.</param>
        public static List<FarmImplementViewModel> FilledViewModels(List<FarmImplement> implements, int farmId)
        {
            List<FarmImplementViewModel> viewModels = new List<FarmImplementViewModel>();

            // A null or empty input returns an empty list, never null.
            if (implements == null || implements.Count < 1)
            {
                return viewModels;
            }

            // convert models and skip the empty ones.
            foreach (FarmImplement model in implements)
            {
                FarmImplementViewModel viewModel = new FarmImplementViewModel(model);

                // Records whose impl_id is 0 are left out of the result.
                if (viewModel != null && viewModel.Id != 0)
                {
                    viewModels.Add(viewModel);
                }
            }

            return viewModels;
        }

        /// <summary>
        /// Builds a FarmImplementViewModel list with all FarmImplements for the farm.
        /// </summary>
        /// <param name="farmId">Farm ID.</param>
        public static List<FarmImplementViewModel> GetAllFarmImplements(int farmId)
        {
            return FarmImplementViewModel.FilledViewModels(FarmImplement.GetAll(farmId), farmId);
        }

        public void Delete()
        {
            this.model.Delete();
        }

        /// <summary>
        /// Writes the properties, including any DisplayUnitCost edit, into the held record before
        /// that record updates itself.
        /// </summary>
        public void Update()
        {
            FromViewModel(this.model);
            this.model.Update();
        }

        /// <summary>
        /// Returns the same list as GetAllFarmImplements.
        /// </summary>
        public static List<FarmImplementViewModel> GetAll(int farmId)
        {
            return FarmImplementViewModel.FilledViewModels(FarmImplement.GetAll(farmId), farmId);
        }
        #endregion
    }
}

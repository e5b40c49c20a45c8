/*
 * Computes a farm's market position for one commodity and crop year: production available in a
 * chosen sale unit, and price, basis and sold volume from matching contracts. The constructor maps
 * the requested unit through the sale-unit list into CalculateUnit, then runs Calculation.
 * Calculation reads the current farm from ViewModelBag, loads its growers and contracts for the
 * year, sums field production, and then aggregates contracts against that total. ExpProduction and
 * HarProduction are only ever added to and never reset, so Calculation expects a freshly built
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Mitevex.Core.ViewModel
{
	public class MarketPositionViewModel
	{
		public FarmMasterViewModel master;
		public decimal ExpProduction;
		public decimal HarProduction;
		public decimal TotalAvailbleForSale;
		public decimal AveragePrice;
		public decimal AverageBasis;
		public decimal AverageNetPrice;
		public decimal Priced;
		public decimal BasisLockedIn;
		public decimal TotalSold;
		public decimal TotalSoldPercent;
		public decimal BalanceToSell;
		public string CropDescription;
		public int CommodityId{ get; set;}
		public int ContractNum;
		public int year;
		public string CalculateUnit = "MT";


		/// <summary>
		/// The first sale unit whose DisplayValue1 equals unit supplies CalculateUnit; with no
		/// match, or no list, it stays "MT".
		/// </summary>
		public MarketPositionViewModel (int commidityId, int y,string unit)
		{
			CommodityId = commidityId;
			year = y;

			List<DataModel.FarmCommoditySaleUnit> units = DataModel.FarmCommoditySaleUnit.GetAll ();

			if (units != null) {
				foreach (DataModel.FarmCommoditySaleUnit u in units) {
					if (u.DisplayValue1.Equals (unit)) {
						CalculateUnit = u.DisplayValue2;
						break;
					}
				}
			}

			Calculation ();
		}
		public void Calculation(){
			ViewModelBag.ContractStatus = Constants.ContractStatuses [0];
			master = ViewModelBag.CurrentFarm;

			// These calls fill master.growers and master.farmContracts, which are read below, so
			// they must run before either list is used.
			master.GetGrowers (year);
			master.GetContracts (year);

			List<FarmContractViewModel> contracts = master.farmContracts;
			FarmCommodityViewModel commodity = new FarmCommodityViewModel (new DataModel.FarmCommodity ().Get (CommodityId), true);
			CropDescription = commodity.CropString + " - " + commodity.Description;

			foreach (var grower in master.growers) {


				foreach (var field in grower.FieldDetails) {
					FieldDetailViewModel fieldDetail = FieldDetailViewModel.GetByIdAndYearLight (field.Id, year);
					// An actual crop takes precedence over the intended crop when matching the
					// field to the commodity.
					int? cropId = fieldDetail.ActualCropId == null ? fieldDetail.IntendedCropId : fieldDetail.ActualCropId;


					if (cropId == commodity.CropId) {

						// Null and empty descriptions are both turned into empty strings, so a
						// null on one side still equals an empty string on the other at the
						// comparison below.
						if (string.IsNullOrEmpty (fieldDetail.CommodityDesc)) {
							fieldDetail.CommodityDesc = string.Empty;
						} 

						if (string.IsNullOrEmpty (commodity.Description)) {
							commodity.Description = string.Empty;
						}


						if (fieldDetail.CommodityDesc == commodity.Description) {

							// Fields with an actual yield count as harvested production; every
							// other matching field counts as expected production.
							if (fieldDetail.ActualYield != null) {

								decimal yield = 0.0m;

								// A failed parse leaves yield at 0, so that field adds nothing.
								// Without a unit string the yield is used as it stands, with no
								// conversion.
								if (Decimal.TryParse (fieldDetail.ActualYield.ToString (), out yield)){
									if(!string.IsNullOrEmpty(fieldDetail.TargetYieldUnitOfMeasureString)){
										string fromUnit =
											Util.ProductRate.UnitOfMeasureFromRateUnit (fieldDetail.TargetYieldUnitOfMeasureString);
										string toUnit = CalculateUnit;
										yield = Util.Unit.Convert(fromUnit,toUnit, yield, null, fieldDetail.BushelToTonne);
									}
								}
								// Example: an area of 40 at a yield of 3.5 adds 140 to
								// HarProduction.
								HarProduction += fieldDetail.DisplayArea.GetValueOrDefault () * yield;
							} else {
								decimal yield = 0.0m;

								if (Decimal.TryParse (fieldDetail.TargetYield, out yield)) {

									if(!string.IsNullOrEmpty(fieldDetail.TargetYieldUnitOfMeasureString)){
										string fromUnit =
											Util.ProductRate.UnitOfMeasureFromRateUnit (fieldDetail.TargetYieldUnitOfMeasureString);
										string toUnit = CalculateUnit;
										yield = Util.Unit.Convert(fromUnit,toUnit, yield, null, fieldDetail.BushelToTonne);
									}

								}
								// A budgeted yield from the field's yield data takes precedence
								// over the target yield, which is used only when no budgeted yield
								// exists.
								decimal? projectYield = DataModel.FieldYieldData.GetBudgetedYield (fieldDetail.Id, year);
								if (projectYield == null) {
									ExpProduction += fieldDetail.DisplayArea.GetValueOrDefault () * yield;

								} else {
									decimal? unitId = DataModel.FieldYieldData.GetBudgetedYieldUnitID (fieldDetail.Id, year);
									// When no yield unit matches the budgeted unit id, the raw
									// budgeted yield is used as if already in CalculateUnit.
									var unitMatch = ViewModelBag.YieldUnitsOfMeasures.FirstOrDefault(x => unitId != null && x.Id == unitId);
									var unit = unitMatch == null ? null : unitMatch.yum_abbreviation;
									if (!string.IsNullOrEmpty (unit)) {
										string fromUnit = Util.ProductRate.UnitOfMeasureFromRateUnit (unit);
										string toUnit = CalculateUnit;
										projectYield = Util.Unit.Convert (fromUnit, toUnit, projectYield.GetValueOrDefault(), null, fieldDetail.BushelToTonne);
									}
									ExpProduction += fieldDetail.DisplayArea.GetValueOrDefault () * projectYield.Value;
								}
							}

						}
					}
				}
			}

			TotalAvailbleForSale = ExpProduction + HarProduction;

			List<FarmContractViewModel> filteredCrop = contracts.Where (x => x.CropTypeId == commodity.CropId && x.CommodityDesc == commodity.Description).Select (x => x).ToList ();
			if (filteredCrop != null) {
				ContractNum = filteredCrop.Count;
			}

			decimal nonBaseWtPrice = 0.0m;
			decimal nonBaseWtVolume = 0.0m;
			decimal nonBaseWtNetPrice = 0.0m;
			decimal nonBaseWtPriceQ = 0.0m;
			decimal nonBaseWtNetPriceQ = 0.0m;
			foreach (FarmContractViewModel c in filteredCrop) {
				// Carryover, futures, minimum-price and target-price contracts are left out of
				// every total below.
				if (c.ContractType != "Carryover" && c.ContractType != "Futures - Long" && c.ContractType != "Futures - Short" &&
				    c.ContractType != "Minimum Price" && c.ContractType != "Target Price") {
					// Price is weighted by PriceAmount and basis by BasisAmount. Example: 100
					// priced at 5 and 300 priced at 6 give (500 + 1800) / 400 = 5.75.
					nonBaseWtPrice = nonBaseWtPrice + c.Price.GetValueOrDefault () * c.PriceAmount.GetValueOrDefault ();
					nonBaseWtNetPrice = nonBaseWtNetPrice + c.Basis.GetValueOrDefault () * c.BasisAmount.GetValueOrDefault ();
					nonBaseWtVolume = nonBaseWtVolume + c.Volume.GetValueOrDefault ();
					nonBaseWtPriceQ = nonBaseWtPriceQ + c.PriceAmount.GetValueOrDefault ();
					nonBaseWtNetPriceQ = nonBaseWtNetPriceQ + c.BasisAmount.GetValueOrDefault ();
				}
			}
			TotalSold = nonBaseWtVolume;
			if (nonBaseWtPriceQ != 0) {
				AveragePrice = nonBaseWtPrice / nonBaseWtPriceQ;
			}
			if (nonBaseWtNetPriceQ != 0) {
				AverageBasis = nonBaseWtNetPrice / nonBaseWtNetPriceQ;
			}
			// Priced and BasisLockedIn are percentages of available production; with nothing
			// available they keep their default of 0.
			if (TotalAvailbleForSale != 0) {
				Priced = (nonBaseWtPriceQ / TotalAvailbleForSale) * 100;
				BasisLockedIn = (nonBaseWtNetPriceQ / TotalAvailbleForSale) * 100;
			}
			AverageNetPrice = AveragePrice + AverageBasis;
			if (TotalAvailbleForSale != 0) {
				TotalSoldPercent = (TotalSold/TotalAvailbleForSale)*100;
			}
			// This goes negative when more volume is sold than is available.
			BalanceToSell = TotalAvailbleForSale - TotalSold;
		}
	}
}

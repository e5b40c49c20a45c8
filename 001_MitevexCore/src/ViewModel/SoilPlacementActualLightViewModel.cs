/*
 * Wraps one soil placement actual record, joined with its zone, for display. The model constructor
 * runs ToViewModel, which copies the columns, resolves names from ViewModelBag lookup lists and
 * loads the record's product lines. It then derives the blend price, the scaled nutrient amounts,
 * the display rate and the display areas. Each later step reads state set earlier in the same
 * pass, so the order inside ToViewModel matters. The ISearchable display properties are built from
 * Date, Placement and the Calc fields. Saves and deletes go through SoilPlacementActualViewModel,
 * and a delete can also remove a SessionMaterialViewModel.
 */
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Mitevex.Core.ViewModel
{
    public class SoilPlacementActualLightViewModel : ISearchable
    {
        private SoilPlacementActualLight model { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Filled one-to-one from the spa_ columns in ToViewModel. N through Zn, and Mo further
        /// down, hold the product analysis values that the nutrient methods multiply by CalcRate.
        /// </summary>
        public int? CropYear { get; set; }
        public int? FrmId { get; set; }
        public int? FldId { get; set; }
        public DateTime? Date { get; set; }
        public string ProducersFieldId { get; set; }
        public int? PlacementTypeId { get; set; }
        public int? PlacementSequence { get; set; }
        public string PlacementTiming { get; set; }
        public int? FertilizerTypeId { get; set; }
        public int? ActualUnitOfMeasureId { get; set; }
        public double? N { get; set; }
        public double? P { get; set; }
        public double? K { get; set; }
        public double? S { get; set; }
        public double? Mg { get; set; }
        public double? Ca { get; set; }
        public double? Cl { get; set; }
        public double? B { get; set; }
        public double? Cu { get; set; }
        public double? Fe { get; set; }
        public double? Mn { get; set; }
        public double? Zn { get; set; }
        public string Type { get; set; }
        public string Actual { get; set; }
        public string Placement { get; set; }
        public decimal? Cost { get; set; }
        public string CostAreaUnit { get; set; }
        public decimal? Rate { get; set; }
        public int? SprId { get; set; }
        public int? FrpId { get; set; }
        public string InvoiceId { get; set; }
        public int? Analysis { get; set; }
        public int? SecondCrop { get; set; }
        public decimal? Density { get; set; }
        public decimal? BlendFee { get; set; }
        public decimal? DeliveryFee { get; set; }
        public decimal? ApplicationCost { get; set; }
        public int? ZonId { get; set; }
        public string TransactionSrc { get; set; }
        public string TransactionId { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string TransactionUser { get; set; }
        public int? FplId { get; set; }
        public decimal? Area { get; set; }
        public double? Mo { get; set; }
        public int? PassNum { get; set; }
        public int? TankNum { get; set; }
        public decimal? TankSize { get; set; }
        public long? SessionId { get; set; }
        public long? MaterialId { get; set; }

        /// <summary>
        /// Returns an empty string when Date is null. Otherwise it gives the abbreviated weekday,
        /// the abbreviated month followed by a period, and a two-digit day.
        /// </summary>
        public string DisplayValue1 { 
            get
            {
                if (Date.HasValue)
                    return Date.Value.ToString("ddd, MMM. dd");
                return "";
            } 
        }

        public string DisplayValue2 { 
            get
            {
                // Joins CalcN, CalcP, CalcK and CalcS with dashes, so it shows applied amounts
                // rather than the raw analysis. Any missing value counts as 0 before being passed
                // to RoundToClosestInteger.
                return Mitevex.Core.Util.MitevexConvert.RoundToClosestInteger(CalcN.GetValueOrDefault(0)) + "-" +
                    Mitevex.Core.Util.MitevexConvert.RoundToClosestInteger(CalcP.GetValueOrDefault(0)) + "-" +
                    Mitevex.Core.Util.MitevexConvert.RoundToClosestInteger(CalcK.GetValueOrDefault(0)) + "-" +
                    Mitevex.Core.Util.MitevexConvert.RoundToClosestInteger(CalcS.GetValueOrDefault(0));
            } 
        }

        public string DisplayValue3
        {
            get
            {
                return Placement;
            }
        }

        public DateTime? SearchDate
        {
            get { return Date; }
        }
        
        // VM fields
        public string PlacementString { get; set; }        
        /// <summary>
        /// ToViewModel fills these names by matching the ids against ViewModelBag lists. Each stays
        /// null when its id is null or has no match, and DetermineCalcRate depends on
        /// FertilizerTypeString.
        /// </summary>
        public string FertilizerTypeString { get; set; }
        public string AcutalUnitOfMeasureString { get; set; }
        public List<ActualApplicationProductViewModel> ActualApplications { get; set; }
        public decimal? DisplayRate { get; set; }
        public decimal? DisplayArea { get; set; } 
        /// <summary>
        /// This is the factor that turns analysis values into applied amounts. It is 1 when Rate is
        /// null and is set only by DetermineCalcRate and CalculateNutrientsForAnalysis.
        /// </summary>
        public decimal CalcRate { get; set; }
        /// <summary>
        /// Each equals its analysis value (N, P, ...) times CalcRate, with a missing analysis value
        /// counting as 0.
        /// </summary>
        public double? CalcN { get; set; }
        public double? CalcP { get; set; }
        public double? CalcK { get; set; }
        public double? CalcS { get; set; }
        public double? CalcMg { get; set; }
        public double? CalcCa { get; set; }
        public double? CalcCl { get; set; }
        public double? CalcB { get; set; }
        public double? CalcCu { get; set; }
        public double? CalcFe { get; set; }
        public double? CalcMn { get; set; }
        public double? CalcZn { get; set; }
        public double? CalcMo { get; set; }
        public double? BlendPrice { get; set; }
        /// <summary>
        /// Both constructors create this as an empty list, and nothing in this class fills it.
        /// </summary>
        public List<SoilPlacementActualLightViewModel> items { get; set; }
        public bool IsSelected { get; set; }

        //Zone
        public int ZonFznId { get; set; }
        /// <summary>
        /// These are copied from the zon_ columns of the joined row. ZonDisplayArea is the
        /// exception: ConvertDisplayArea computes it from ZonArea instead of reading it from the
        /// model.
        /// </summary>
        public int ZonCropYear { get; set; }
        public string ZonCode { get; set; }
        public string ZonName { get; set; }
        public decimal? ZonArea { get; set; }
        public string ZonColor { get; set; }
        public decimal? ZonTargetYield { get; set; }
        public string ZonDescription { get; set; }
        public decimal? ZonLow { get; set; }
        public decimal? ZonHigh { get; set; }
        public decimal? ZonDisplayArea { get; set; }


        public SoilPlacementActualLightViewModel()
        {
            items = new List<SoilPlacementActualLightViewModel>();
            IsSelected = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so items exists before ToViewModel runs.
        /// ToViewModel then populates every field and runs all the derived calculations.
        /// </summary>
        public SoilPlacementActualLightViewModel(SoilPlacementActualLight model)
            : this()
        {
            this.model = model;
            IsSelected = false;
            ToViewModel(model);
        }

        /// <summary>
        /// Does not chain to this(), so it creates items itself. None of the model fields or
        /// derived values are set.
        /// </summary>
        public SoilPlacementActualLightViewModel(int passNum)
        {
            PassNum = passNum;
            IsSelected = false;
            items = new List<SoilPlacementActualLightViewModel>();
        }

        /// <summary>
        /// A null model leaves every property at its default value, and none of the calculations
        /// run.
        /// </summary>
        public void ToViewModel(SoilPlacementActualLight model)
        {
            if (model != null)
            {
                Id = model.spa_id;
                CropYear = model.spa_crop_year;
                FrmId = model.spa_frm_id;
                FldId = model.spa_fld_id;
                Date = model.spa_date;
                ProducersFieldId = model.spa_producers_field_id;
                PlacementTypeId = model.spa_placement_type_id;
                PlacementSequence = model.spa_placement_sequence;
                PlacementTiming = model.spa_placement_timing;
                FertilizerTypeId = model.spa_fertilizer_type_id;
                ActualUnitOfMeasureId = model.spa_actual_unit_of_measure_id;
                N = model.spa_n;
                P = model.spa_p;
                K = model.spa_k;
                S = model.spa_s;
                Mg = model.spa_mg;
                Ca = model.spa_ca;
                Cl = model.spa_cl;
                B = model.spa_b;
                Cu = model.spa_cu;
                Fe = model.spa_fe;
                Mn = model.spa_mn;
                Zn = model.spa_zn;
                Type = model.spa_type;
                Actual = model.spa_actual;
                Placement = model.spa_placement;
                Cost = model.spa_cost;
                CostAreaUnit = model.spa_cost_area_unit;
                Rate = model.spa_rate;
                SprId = model.spa_spr_id;
                FrpId = model.spa_frp_id;
                InvoiceId = model.spa_invoice_id;
                Analysis = model.spa_analysis;
                SecondCrop = model.spa_second_crop;
                Density = model.spa_density;
                BlendFee = model.spa_blend_fee;
                DeliveryFee = model.spa_delivery_fee;
                ApplicationCost = model.spa_application_cost;
                ZonId = model.spa_zon_id;
                TransactionSrc = model.spa_transaction_src;
                TransactionId = model.spa_transaction_id;
                TransactionDate = model.spa_transaction_date;
                TransactionUser = model.spa_transaction_user;
                FplId = model.spa_fpl_id;
                Area = model.spa_area;
                Mo = model.spa_mo;
                PassNum = model.spa_pass_num;
                TankNum = model.spa_tank_num;
                TankSize = model.spa_tank_size;
                SessionId = model.spa_ssn_id;
                MaterialId = model.spa_snm_id;
                
                // Zone
                ZonFznId = model.zon_fzn_id;
                ZonCropYear = model.zon_crop_year;
                ZonCode = model.zon_code;
                ZonName = model.zon_name;
                ZonArea = model.zon_area;
                ZonColor = model.zon_color;
                ZonTargetYield = model.zon_target_yield;
                ZonDescription = model.zon_description;
                ZonLow = model.zon_low;
                ZonHigh = model.zon_high;

                // These lookups must come before the nutrient and rate steps. DetermineCalcRate
                // branches on FertilizerTypeString, and the rate conversions use
                // ActualUnitOfMeasureId.
                if (PlacementTypeId != null)
                {
                    var placementType = ViewModelBag.PlacementTypes.FirstOrDefault(x => x.plc_id == PlacementTypeId.Value);
                    if (placementType != null)
                        PlacementString = placementType.plc_type;
                }

                if (FertilizerTypeId != null)
                {
                    var fertilizerType = ViewModelBag.FertilizerTypes.FirstOrDefault(x => x.frt_id == FertilizerTypeId.Value);
                    if (fertilizerType != null)
                        FertilizerTypeString = fertilizerType.frt_type;
                }

                if (ActualUnitOfMeasureId != null)
                {
                    var acutalUnitOfMeasure = ViewModelBag.GetSessionApplicationUnitsOfMeasure().FirstOrDefault(x => x.aum_id == ActualUnitOfMeasureId);
                    if (acutalUnitOfMeasure != null)
                        AcutalUnitOfMeasureString = acutalUnitOfMeasure.aum_abbreviation;
                }

                // Loads the product lines stored under this record's Id.
                ActualApplications = ActualApplicationProductViewModel.GetAllBySoilPlacementId(Id);

                // With no product lines, the list gets one blank entry so it always has at least
                // one item, and BlendPrice stays null. Only loaded lines lead to
                // CalculateBlendPrice.
                if (ActualApplications == null || (ActualApplications != null && ActualApplications.Count == 0))
                {
                    ActualApplications = new List<ActualApplicationProductViewModel>();
                    ActualApplications.Add(new ActualApplicationProductViewModel()); // inserting blank in array for default
                }
                else
                {
                    CalculateBlendPrice();
                }

                if (ActualApplications != null || (ActualApplications != null && ActualApplications.Count > 0))
                {
                    // Runs after FertilizerTypeString has been resolved above. If that name were
                    // still null at this point, DetermineCalcRate would use Rate unscaled.
                    CalculateNutrients();
                }
                else
                {
                    CalculateNutrientsForAnalysis();
                }

                CalculateDisplayRate();
                ConvertDisplayArea();
            }
        }

        /// <summary>
        /// Runs only for blends of two or more lines. Each line adds Price × Rate/100, so Rate is
        /// read as a percentage of the blend. Example: price 400 at 60 and price 500 at 40 gives
        /// 240 + 200 = 440. When the total is not positive, BlendPrice keeps its previous value.
        /// </summary>
        public void CalculateBlendPrice()
        {
            if (ActualApplications != null && ActualApplications.Count > 1)
            {
                double total = 0;
                foreach (var item in ActualApplications)
                {
                    total = total + Convert.ToDouble(item.Price.GetValueOrDefault(0)) * (item.Rate.GetValueOrDefault(0) / 100);
                }
                
                if (total > 0)
                    BlendPrice = total;
            }
        }

        public void CalculateNutrients()
        {
            // CalcRate must be fresh before scaling, because it depends on Rate,
            // FertilizerTypeString and the unit of measure.
            DetermineCalcRate();
            double rate = Convert.ToDouble(CalcRate);

            CalcN = Convert.ToDouble(N.GetValueOrDefault(0) * rate);
            CalcP = Convert.ToDouble(P.GetValueOrDefault(0) * rate);
            CalcK = Convert.ToDouble(K.GetValueOrDefault(0) * rate);
            CalcS = Convert.ToDouble(S.GetValueOrDefault(0) * rate);
            CalcMg = Convert.ToDouble(Mg.GetValueOrDefault(0) * rate);
            CalcCa = Convert.ToDouble(Ca.GetValueOrDefault(0) * rate);
            CalcCl = Convert.ToDouble(Cl.GetValueOrDefault(0) * rate);
            CalcB = Convert.ToDouble(B.GetValueOrDefault(0) * rate);
            CalcCu = Convert.ToDouble(Cu.GetValueOrDefault(0) * rate);
            CalcFe = Convert.ToDouble(Fe.GetValueOrDefault(0) * rate);
            CalcMn = Convert.ToDouble(Mn.GetValueOrDefault(0) * rate);
            CalcZn = Convert.ToDouble(Zn.GetValueOrDefault(0) * rate);
            CalcMo = Convert.ToDouble(Mo.GetValueOrDefault(0) * rate);
        }

        /// <summary>
        /// Starts at 1, so a null Rate leaves the analysis values unscaled. For dry, liquid or nh3
        /// (matched case-insensitively), Rate is treated as a percentage and then converted to the
        /// session units. For example, Rate 200 gives 2 before conversion. For any other type, Rate
        /// is used as it is.
        /// </summary>
        public void DetermineCalcRate()
        {
            CalcRate = 1;
            if (Rate != null)
            {
                if (FertilizerTypeString != null && 
                   (FertilizerTypeString.Equals("dry", StringComparison.OrdinalIgnoreCase) || 
                    FertilizerTypeString.Equals("liquid", StringComparison.OrdinalIgnoreCase) || 
                    FertilizerTypeString.Equals("nh3", StringComparison.OrdinalIgnoreCase)))
                {
                    CalcRate = Rate.Value / 100;
                    CalcRate = ConvertToDisplayCalcRate(CalcRate);
                }
                else
                {
                    CalcRate = Rate.Value;
                }
            }
        }

        /// <summary>
        /// A missing fertilizer type becomes Dry, both id and name, so DetermineCalcRate takes the
        /// percentage branch.
        /// </summary>
        public void CalculateNutrientsForAnalysis()
        {
            if (FertilizerTypeId == null)
            {
                FertilizerTypeId = (int)FertilizerTypes.Dry;
                FertilizerTypeString = "Dry";
            }

            DetermineCalcRate();

            if (Rate == null)
                CalcRate = 1;

            // A zero or negative CalcRate skips scaling, so the Calc fields keep whatever values
            // they held before.
            if (CalcRate > 0)
            {
                double rate = double.Parse(CalcRate.ToString());

                CalcN = N.GetValueOrDefault(0) * rate;
                CalcP = P.GetValueOrDefault(0) * rate;
                CalcK = K.GetValueOrDefault(0) * rate;
                CalcS = S.GetValueOrDefault(0) * rate;
                CalcMg = Mg.GetValueOrDefault(0) * rate;
                CalcCa = Ca.GetValueOrDefault(0) * rate;
                CalcCl = Cl.GetValueOrDefault(0) * rate;
                CalcB = B.GetValueOrDefault(0) * rate;
                CalcCu = Cu.GetValueOrDefault(0) * rate;
                CalcFe = Fe.GetValueOrDefault(0) * rate;
                CalcMn = Mn.GetValueOrDefault(0) * rate;
                CalcZn = Zn.GetValueOrDefault(0) * rate;
                CalcMo = Mo.GetValueOrDefault(0) * rate;
            }
        }

        /// <summary>
        /// ActualUnitOfMeasureId counts as 0 when it is null. When a matching unit exists, the rate
        /// is first moved from that unit's per-area basis to the session area unit. The result is
        /// then converted with Unit.Convert between "lb" and the session rate unit.
        /// </summary>
        public decimal ConvertToDisplayCalcRate(decimal rate)
        {
            var aum = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == ActualUnitOfMeasureId.GetValueOrDefault());
            if (aum != null)
                rate = ProductRate.ConvertRateUnitToAreaUnit(rate, aum.aum_abbreviation, ViewModelBag.GetAreaUnit()).Value;

            return Mitevex.Core.Util.Unit.Convert("lb", ViewModelBag.GetRateUnit(), rate);
        }

        /// <summary>
        /// DisplayRate ends as null when Rate is null. Otherwise it starts as Rate, and the
        /// branches below may convert and round it.
        /// </summary>
        public void CalculateDisplayRate()
        {
            DisplayRate = decimal.Zero;
            if (Rate != null)
            {
                DisplayRate = Rate.Value;
                // Chemicals need a positive Density for conversion. A chemical with a null or zero
                // Density matches neither this test nor the liquid/dry test, so it falls to the
                // last branch and shows the unconverted Rate.
                if (FertilizerTypeId == (int)FertilizerTypes.Chemical && Density > 0)
                {
                    // Convert to gal/acre
                    if (ActualUnitOfMeasureId == (int)ApplicationUnitsOfMeasures.Gallons)
                    {
                        DisplayRate = Rate.Value;
                        
                    }
                    else if (ActualUnitOfMeasureId == (int)ApplicationUnitsOfMeasures.Ounces)
                    {
                        // For ounces, the rate goes through Unit.Convert between "lb" and "oz".
                        DisplayRate = Mitevex.Core.Util.Unit.Convert("lb", "oz", Rate.Value);
                    }
                    else
                    {
                        var aum = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == ActualUnitOfMeasureId.GetValueOrDefault());
                        if (aum != null)
                        {
                            var aumUnit = aum.aum_conversion_code;

                            // The rate is divided by Density before being converted with the
                            // unit's conversion code. For example, Rate 16 and Density 8 pass 2
                            // into the conversion. If no unit matches, DisplayRate stays as Rate.
                            DisplayRate = Mitevex.Core.Util.Unit.Convert(
                                                                        "gal", aumUnit, Rate.Value / Density.Value,
                                                                        Density.Value, null);

                            // rounding precision to 2 for Gal/Acre.
                            DisplayRate = Math.Round(Convert.ToDecimal(DisplayRate), 2);
                        }
                    }
                }
                else if (FertilizerTypeId == (int)FertilizerTypes.Liquid || FertilizerTypeId == (int)FertilizerTypes.Dry)
                {
                    // Convert to lb/acre
                    var aum = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == ActualUnitOfMeasureId.GetValueOrDefault());
                    if (aum != null)
                    {
                        var aumUnit = aum.aum_conversion_code;

                        // The rate is converted with the unit's conversion code. If no unit
                        // matches, DisplayRate stays as the unconverted Rate.
                        DisplayRate = Mitevex.Core.Util.Unit.Convert("lb", aumUnit, Rate.Value);

                        // rounding precision to 2 for lb/Acre.
                        DisplayRate = Math.Round(Convert.ToDecimal(DisplayRate), 2);
                    }
                }
                else
                {
                    DisplayRate = Rate;
                }
            }
            else
                DisplayRate = null;
        }

        /// <summary>
        /// Returns an empty list, never null, when no rows are found. Each row is wrapped through
        /// the model constructor, so every row also triggers its own product-line load.
        /// </summary>
        public static List<SoilPlacementActualLightViewModel> GetByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            var model = SoilPlacementActualLight.GetByFieldIdAndCropYear(fieldId, cropYear);

            if (model != null && model.Count > 0)
                return model.Select(x => new SoilPlacementActualLightViewModel(x)).ToList();

            return new List<SoilPlacementActualLightViewModel>();
        }

        /// <summary>
        /// Loads the full record by the id argument rather than by Id. It copies only this Date,
        /// which may be null, and then calls Update.
        /// </summary>
        public void UpdateDate(int id)
        {
            var m = new SoilPlacementActualViewModel();
            m.Get(id);
            m.Date = this.Date;
            m.Update();
        }

        /// <summary>
        /// Deletes the record by the id argument. It then removes a session material only when both
        /// MaterialId and SessionId are set. Of the matches found, only the first is deleted.
        /// </summary>
        public void Delete(int id)
        {
            var m = new SoilPlacementActualViewModel();
            m.Get(id);
            m.Delete();

            if (MaterialId != null)
            {
                if (SessionId != null)
                {
                    // Remove Material
                    List<SessionMaterialViewModel> list = SessionMaterialViewModel.GetByMaterialIDAndSessionID(MaterialId.Value, SessionId.Value);
                    if (list != null && list.Count > 0)
                    {
                        list[0].Delete();
                    }
                }
            }
        }

        public void Get(int id)
        {
            var m = new SoilPlacementActualViewModel();
            m.Get(id);
        }

        /// <summary>
        /// Converts Area and ZonArea into the session area unit. ToViewModel calls this last.
        /// </summary>
        public void ConvertDisplayArea()
        {
            DisplayArea = Mitevex.Core.Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), Area);
            ZonDisplayArea = Mitevex.Core.Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), ZonArea);
        }

        /// <summary>
        /// Lists the raw analysis values, not the Calc amounts: all thirteen nutrients from N to
        /// Mo, in field order and joined by " - ". Any missing value prints as 0.
        /// </summary>
        public string GetProductString()
        {
            return N.GetValueOrDefault() + " - " + P.GetValueOrDefault() + " - " + K.GetValueOrDefault() + " - " + S.GetValueOrDefault() + " - " +
            Mg.GetValueOrDefault() + " - " + Ca.GetValueOrDefault() + " - " + Cl.GetValueOrDefault() + " - " + B.GetValueOrDefault() + " - " +
            Cu.GetValueOrDefault() + " - " + Fe.GetValueOrDefault() + " - " + Mn.GetValueOrDefault() + " - " +
            Zn.GetValueOrDefault() + " - " + Mo.GetValueOrDefault();
        }
    }
}

/*
 * Maps one stored soil placement actual row (SoilPlacementActual) to an editable view model and
 * back, and derives the values the screens show from the stored ones. Loading through ToViewModel
 * copies the columns, resolves placement, fertilizer and unit names from ViewModelBag caches,
 * loads the entry's application products, and then computes blend price, nutrient amounts, display
 * rate, display area and cost in that order. Saving through FromViewModel runs the reverse:
 * CalculateDbRate turns DisplayRate back into Rate, ConvertDbArea turns DisplayArea back into
 * Area, and then the columns are copied. Insert, Update and Delete write the row together with its
 * application product rows. Clone, Compare and Revert work on a snapshot of the stored fields
 * taken while editing.
 */
namespace Mitevex.Core.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Mitevex.Core.DataModel;
    using Mitevex.Core.Util;
    using Xamarin.Forms;

    /// <summary>
    /// The Soil Placement Actual View Model
    /// </summary>
    public class SoilPlacementActualViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// Fertilizer type ids (FertilizerTypeId) that a session maps to a material form; the same
        /// ids as FertilizerTypes, with anhydrous ammonia as the next one.
        /// </summary>
        public enum FerilizerType
        {
            Liquid = FertilizerTypes.Liquid,
            Dry = FertilizerTypes.Dry,
            NH3 = 4
        }

        /// <summary>
        /// Fertilizer type id whose stored pound rate is shown through Density;
        /// CalculateDisplayRate and CalculateDbRate give it its own branch.
        /// </summary>
        private const int DensityFertilizerTypeId = 3;

        /// <summary>
        /// Fertilizer type id handled like FertilizerTypes.Dry: the rate is converted between
        /// pounds and the unit's conversion code with no density.
        /// </summary>
        private const int WeightFertilizerTypeId = 1;

        /// <summary>
        /// Unit-of-measure id for which the density type shows the stored pound rate unchanged.
        /// </summary>
        private const int PoundsUnitOfMeasureId = 1;

        /// <summary>
        /// Unit-of-measure id for which the density type shows the stored pound rate converted to
        /// ounces.
        /// </summary>
        private const int OuncesUnitOfMeasureId = 111;

        /// <summary>
        /// Row this view model was loaded from or writes to. It is set by the IDataModel
        /// constructor, Get and Insert, and Update and Delete act on it, so it must be set before
        /// either is called.
        /// </summary>
        private IDataModel model { get; set; }

        /// <summary>
        /// Gets or sets the Soil Placement Actual ID
        /// </summary>
        public int Id { get; set; }

        public int? CropYear { get; set; }

        public int? FrmId { get; set; }

        public int? FldId { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// Date shown as abbreviated weekday, abbreviated month followed by a period, and two-digit
        /// day, using the current culture; empty when Date is null.
        /// </summary>
        public string DisplayValue1
        {
            get
            {
                return this.Date != null ? (this.Date.Value).ToString(@"ddd, MMM. dd") : string.Empty;
            }
        }

        /// <summary>
        /// Calculated N, P, K and S amounts, each rounded by MitevexConvert.RoundToClosestInteger,
        /// with null read as 0, joined by hyphens; for example CalcN 46, CalcP 0, CalcK 60 and
        /// CalcS null give "46-0-60-0".
        /// </summary>
        public string DisplayValue2
        {
            get
            {
                return MitevexConvert.RoundToClosestInteger(this.CalcN ?? 0) + "-" + MitevexConvert.RoundToClosestInteger(this.CalcP ?? 0) + "-" +
                    MitevexConvert.RoundToClosestInteger(this.CalcK ?? 0) + "-" + MitevexConvert.RoundToClosestInteger(this.CalcS ?? 0);
            }
        }

        public string DisplayValue3
        {
            get
            {
                return this.Placement;
            }
        }

        /// <summary>
        /// Exposes Date as the search date required by ISearchable.
        /// </summary>
        public DateTime? SearchDate
        {
            get
            {
                return this.Date;
            }
        }

        /// <summary>
        /// Gets or sets the Producer's Field ID
        /// </summary>
        public string ProducersFieldId { get; set; }

        public int? PlacementTypeId { get; set; }

        public int? PlacementSequence { get; set; }

        public string PlacementTiming { get; set; }

        /// <summary>
        /// Compared with FertilizerTypes.Dry and the private type-id constants to choose how Rate
        /// and DisplayRate are converted.
        /// </summary>
        public int? FertilizerTypeId { get; set; }

        /// <summary>
        /// Id looked up in the ViewModelBag unit tables; the matching unit's abbreviation or
        /// conversion code drives every rate and cost conversion here.
        /// </summary>
        public int? ActualUnitOfMeasureId { get; set; }

        /// <summary>
        /// Nutrient analysis values N through Zn and Mo; CalculateNutrients multiplies each by
        /// CalcRate into the matching Calc property, and Compare checks each against the snapshot.
        /// </summary>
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

        /// <summary>
        /// Cost per area. ToViewModel converts it from CostAreaUnit into the current area unit, and
        /// CalculateCostPerArea can recompute it from a price.
        /// </summary>
        public decimal? Cost { get; set; }

        /// <summary>
        /// Area unit the stored Cost is expressed in; FromViewModel replaces it with the current
        /// area unit on every save.
        /// </summary>
        public string CostAreaUnit { get; set; }

        /// <summary>
        /// Stored rate. For the density, weight and Dry types it is in pounds, since
        /// CalculateDisplayRate converts from "lb" and CalculateDbRate converts back to "lb".
        /// </summary>
        public decimal? Rate { get; set; }

        public int? SprId { get; set; }

        public int? FrpId { get; set; }

        public string InvoiceId { get; set; }

        /// <summary>
        /// When this equals 1, Insert and Update write the row without its application products.
        /// </summary>
        public int? Analysis { get; set; }

        public int? SecondCrop { get; set; }

        /// <summary>
        /// Used only for the density fertilizer type and only when above zero, where Rate divided
        /// by Density gives gallons.
        /// </summary>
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

        /// <summary>
        /// Stored area; ConvertDisplayArea derives DisplayArea from it and ConvertDbArea rebuilds
        /// it from DisplayArea.
        /// </summary>
        public decimal? Area { get; set; }

        public double? Mo { get; set; }

        public int? PassNum { get; set; }

        public int? TankNum { get; set; }

        public decimal? TankSize { get; set; }

        public long? SessionId { get; set; }

        public long? MaterialId { get; set; }

        /// <summary>
        /// Gets or sets the placement description
        /// </summary>
        public string PlacementString { get; set; }

        /// <summary>
        /// Gets or sets the fertilizer type
        /// </summary>
        public string FertilizerTypeString { get; set; }

        /// <summary>
        /// Gets or sets the actual unit of measure
        /// </summary>
        public string AcutalUnitOfMeasureString { get; set; }

        /// <summary>
        /// Gets or sets the collection of Actual Application Products
        /// </summary>
        public List<ActualApplicationProductViewModel> ActualApplications { get; set; }

        /// <summary>
        /// Rate in the entry's selected unit of measure. CalculateDisplayRate sets it on load, and
        /// CalculateDbRate turns it back into Rate before saving, so edits to the rate belong here.
        /// </summary>
        public decimal? DisplayRate { get; set; }

        /// <summary>
        /// Area in the current display area unit; it becomes Area again on save.
        /// </summary>
        public decimal? DisplayArea { get; set; }

        /// <summary>
        /// Multiplier applied to every nutrient value; DetermineCalcRate sets it and it stays 1
        /// when Rate is null.
        /// </summary>
        public decimal CalcRate { get; set; }

        /// <summary>
        /// Calculated amount equal to N times CalcRate; the other Calc properties follow the same
        /// rule for their nutrients.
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

        /// <summary>
        /// Weighted price of a multi-product blend; CalculateBlendPrice sets it only when there are
        /// at least two products and a positive total.
        /// </summary>
        public double? BlendPrice { get; set; }

        /// <summary>
        /// Child list created by the parameterless and pass-number constructors; the IDataModel
        /// constructor does not create it.
        /// </summary>
        public List<SoilPlacementActualViewModel> items { get; set; }

        public bool IsSelected { get; set; }

        public SoilPlacementActualViewModel()
        {
            this.items = new List<SoilPlacementActualViewModel>();
            this.IsSelected = false;
        }

        /// <summary>
        /// Keeps the row for later Update and Delete calls and fills every property and derived
        /// value through ToViewModel.
        /// </summary>
        public SoilPlacementActualViewModel(IDataModel model)
        {
            this.model = model;
            this.IsSelected = false;
            this.ToViewModel(model);
        }

        /// <summary>
        /// Starts a blank entry that only knows its pass number, with no row attached yet.
        /// </summary>
        public SoilPlacementActualViewModel(int passNum)
        {
            this.PassNum = passNum;
            this.IsSelected = false;
            this.items = new List<SoilPlacementActualViewModel>();
        }

        public void ToViewModel(IDataModel model)
        {
            // Any IDataModel that is not a SoilPlacementActual leaves the view model unchanged.
            SoilPlacementActual dm = model as SoilPlacementActual;

            if (dm != null)
            {
                this.Id = dm.spa_id;
                this.CropYear = dm.spa_crop_year;
                this.FrmId = dm.spa_frm_id;
                this.FldId = dm.spa_fld_id;
                this.Date = dm.spa_date;
                this.ProducersFieldId = dm.spa_producers_field_id;
                this.PlacementTypeId = dm.spa_placement_type_id;
                this.PlacementSequence = dm.spa_placement_sequence;
                this.PlacementTiming = dm.spa_placement_timing;
                this.FertilizerTypeId = dm.spa_fertilizer_type_id;
                this.ActualUnitOfMeasureId = dm.spa_actual_unit_of_measure_id;
                this.N = dm.spa_n;
                this.P = dm.spa_p;
                this.K = dm.spa_k;
                this.S = dm.spa_s;
                this.Mg = dm.spa_mg;
                this.Ca = dm.spa_ca;
                this.Cl = dm.spa_cl;
                this.B = dm.spa_b;
                this.Cu = dm.spa_cu;
                this.Fe = dm.spa_fe;
                this.Mn = dm.spa_mn;
                this.Zn = dm.spa_zn;
                this.Type = dm.spa_type;
                this.Actual = dm.spa_actual;
                this.Placement = dm.spa_placement;
                this.Cost = dm.spa_cost;
                this.CostAreaUnit = dm.spa_cost_area_unit;
                this.Rate = dm.spa_rate;
                this.SprId = dm.spa_spr_id;
                this.FrpId = dm.spa_frp_id;
                this.InvoiceId = dm.spa_invoice_id;
                this.Analysis = dm.spa_analysis;
                this.SecondCrop = dm.spa_second_crop;
                this.Density = dm.spa_density;
                this.BlendFee = dm.spa_blend_fee;
                this.DeliveryFee = dm.spa_delivery_fee;
                this.ApplicationCost = dm.spa_application_cost;
                this.ZonId = dm.spa_zon_id;
                this.TransactionSrc = dm.spa_transaction_src;
                this.TransactionId = dm.spa_transaction_id;
                this.TransactionDate = dm.spa_transaction_date;
                this.TransactionUser = dm.spa_transaction_user;
                this.FplId = dm.spa_fpl_id;
                this.Area = dm.spa_area;
                this.Mo = dm.spa_mo;
                this.PassNum = dm.spa_pass_num;
                this.TankNum = dm.spa_tank_num;
                this.TankSize = dm.spa_tank_size;
                this.SessionId = dm.spa_ssn_id;
                this.MaterialId = dm.spa_snm_id;

                // Names are resolved from cached ViewModelBag lists; an id with no match leaves
                // the name string as it was.
                if (this.PlacementTypeId != null)
                {
                    PlacementType placementType = ViewModelBag.PlacementTypes.FirstOrDefault(x => x.plc_id == this.PlacementTypeId.Value);

                    if (placementType != null)
                    {
                        this.PlacementString = placementType.plc_type;
                    }
                }

                // FertilizerTypeString must be resolved before the nutrients are calculated below,
                // because DetermineCalcRate decides its branch by this string and not by the id.
                if (this.FertilizerTypeId != null)
                {
                    FertilizerType fertilizerType = ViewModelBag.FertilizerTypes.FirstOrDefault(x => x.frt_id == this.FertilizerTypeId.Value);

                    if (fertilizerType != null)
                    {
                        this.FertilizerTypeString = fertilizerType.frt_type;
                    }
                }

                if (this.ActualUnitOfMeasureId != null)
                {
                    // The unit abbreviation comes from the session unit list, while the rate and
                    // cost conversions look units up in ApplicationUnitsOfMeasures.
                    ApplicationUnitsOfMeasure actualunit = ViewModelBag.GetSessionApplicationUnitsOfMeasure().FirstOrDefault(x => x.aum_id == this.ActualUnitOfMeasureId);
                    if (actualunit != null)
                    {
                        this.AcutalUnitOfMeasureString = actualunit.aum_abbreviation;
                    }
                }
                // Products are loaded by this row's Id, so Id must already be copied from the row.
                this.ActualApplications = ActualApplicationProductViewModel.GetAllBySoilPlacementId(this.Id);

                // With no products, one blank product is added so the editor always has an entry
                // to bind to; blend price is computed only when real products were loaded.
                if (this.ActualApplications == null || (this.ActualApplications != null && this.ActualApplications.Count == 0))
                {
                    this.ActualApplications = new List<ActualApplicationProductViewModel> { new ActualApplicationProductViewModel() };
                }
                else
                {
                    this.CalculateBlendPrice();
                }

                if (this.ActualApplications != null || (this.ActualApplications != null && this.ActualApplications.Count > 0))
                {
                    this.CalculateNutrients();
                }
                else
                {
                    this.CalculateNutrientsForAnalysis();
                }

                // Stored Rate, Area and Cost are turned into display units last; FromViewModel
                // undoes the rate and area steps when saving.
                this.CalculateDisplayRate();
                this.ConvertDisplayArea();
            }
        }

        /// <summary>
        /// CalculateDbRate runs before the type check, so Rate is rebuilt from DisplayRate on every
        /// call, even when model is not a SoilPlacementActual.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            this.CalculateDbRate();
            SoilPlacementActual dm = model as SoilPlacementActual;

            if (dm != null)
            {
                // Area is rebuilt from DisplayArea before the columns are copied, so the row
                // receives the stored-unit area.
                this.ConvertDbArea();

                dm.spa_id = this.Id;
                dm.spa_crop_year = this.CropYear;
                dm.spa_frm_id = this.FrmId;
                dm.spa_fld_id = this.FldId;
                dm.spa_date = this.Date;
                dm.spa_producers_field_id = this.ProducersFieldId;
                dm.spa_placement_type_id = this.PlacementTypeId;
                dm.spa_placement_sequence = this.PlacementSequence;
                dm.spa_placement_timing = this.PlacementTiming;
                dm.spa_fertilizer_type_id = this.FertilizerTypeId;
                dm.spa_actual_unit_of_measure_id = this.ActualUnitOfMeasureId;
                dm.spa_n = this.N;
                dm.spa_p = this.P;
                dm.spa_k = this.K;
                dm.spa_s = this.S;
                dm.spa_mg = this.Mg;
                dm.spa_ca = this.Ca;
                dm.spa_cl = this.Cl;
                dm.spa_b = this.B;
                dm.spa_cu = this.Cu;
                dm.spa_fe = this.Fe;
                dm.spa_mn = this.Mn;
                dm.spa_zn = this.Zn;
                dm.spa_type = this.Type;
                dm.spa_actual = this.Actual;
                dm.spa_placement = this.Placement;
                dm.spa_cost = this.Cost;
                dm.spa_rate = this.Rate;
                dm.spa_spr_id = this.SprId;
                dm.spa_frp_id = this.FrpId;
                dm.spa_invoice_id = this.InvoiceId;
                dm.spa_analysis = this.Analysis;
                dm.spa_second_crop = this.SecondCrop;
                dm.spa_density = this.Density;
                dm.spa_blend_fee = this.BlendFee;
                dm.spa_delivery_fee = this.DeliveryFee;
                dm.spa_application_cost = this.ApplicationCost;
                dm.spa_zon_id = this.ZonId;
                dm.spa_transaction_src = this.TransactionSrc;
                dm.spa_transaction_id = this.TransactionId;
                dm.spa_transaction_date = this.TransactionDate;
                dm.spa_transaction_user = this.TransactionUser;
                dm.spa_fpl_id = this.FplId;
                dm.spa_area = this.Area;
                dm.spa_mo = this.Mo;
                dm.spa_pass_num = this.PassNum;
                dm.spa_tank_num = this.TankNum;
                dm.spa_tank_size = this.TankSize;
                dm.spa_ssn_id = this.SessionId;
                dm.spa_snm_id = this.MaterialId;
                // Cost was converted into the current area unit on load, so the row records that
                // unit beside it; the next ToViewModel converts Cost from this unit.
                dm.spa_cost_area_unit = ViewModelBag.GetAreaUnit();
            }
        }

        /// <summary>
        /// Builds a new row from the current values. Because FromViewModel is used, this object's
        /// Rate and Area are also rewritten from DisplayRate and DisplayArea.
        /// </summary>
        public IDataModel FromViewModel()
        {
            SoilPlacementActual dm = new SoilPlacementActual();
            this.FromViewModel(dm);
            return dm;
        }

        /// <summary>
        /// Loads the row by id and replaces model, so later Update and Delete calls act on the
        /// loaded row.
        /// </summary>
        public void Get(int Id)
        {
            this.model = new SoilPlacementActual().Get(Id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Returns true when no row with this Id can be loaded any more.
        /// </summary>
        public bool IsObjectDeleted()
        {
            if (new SoilPlacementActual().Get(this.Id) == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an empty list when the data layer gives null or no rows. Otherwise each row gets
        /// a full ToViewModel, which also loads that row's products.
        /// </summary>
        public static List<SoilPlacementActualViewModel> GetByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            var data = SoilPlacementActual.GetByFieldIdAndCropYear(fieldId, cropYear);

            if (data != null && data.Count > 0)
            {
                return data.Select(x => new SoilPlacementActualViewModel(x)).ToList();
            }

            return new List<SoilPlacementActualViewModel>();
        }

        /// <summary>
        /// Acts only when the first product has both Rate and Price, and prices with the price
        /// argument rather than the product's price. DisplayRate in the entry's unit and the price
        /// per GetUnitCostUnit are turned into a cost per current area unit, with null read as 0,
        /// and rounded by MitevexConvert.RoundOff to 2 digits. An unknown unit id sets Cost to
        /// null; with no products, or with a missing product rate or price, Cost is left unchanged.
        /// </summary>
        public void CalculateCostPerArea(decimal price)
        {
            if (this.ActualApplications != null && this.ActualApplications.Count > 0)
            {
                ActualApplicationProductViewModel appItem = this.ActualApplications[0];

                if (appItem.Rate != null && appItem.Price != null)
                {
                    string costUnit = this.GetUnitCostUnit();

                    // A null unit id is looked up as 0.
                    ApplicationUnitsOfMeasure pUnit = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == this.ActualUnitOfMeasureId.GetValueOrDefault());

                    if (pUnit != null)
                    {
                        this.Cost = Convert.ToDecimal(MitevexConvert.RoundOff(ProductRate.AreaCostFromRateAndCost(this.DisplayRate, pUnit.aum_abbreviation, price, costUnit, ViewModelBag.GetAreaUnit(), this.Density, null).GetValueOrDefault(), 2, true));
                    }
                    else
                    {
                        this.Cost = null;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the price weight unit from the account's WeightMetric setting: true gives "MT"
        /// and false gives "T". When the setting is unset, a current farm in country "US" gets "T"
        /// and every other farm keeps "MT". Every call loads all settings for
        /// ViewModelBag.AccountId.
        /// </summary>
        public string GetUnitCostUnit()
        {
            string productRate = "MT"; // metric tons
            AccountSettingsViewModel accountSettings = new AccountSettingsViewModel();
            accountSettings.GetAllSettings(ViewModelBag.AccountId);

            if (accountSettings.WeightMetric != null)
            {
                if (accountSettings.WeightMetric.Value)
                {
                    productRate = "MT"; //// tons
                }
                else
                {
                    productRate = "T"; //// 2000 lb tons
                }
            }
            else if (ViewModelBag.CurrentFarm.Country == "US")
            {
                productRate = "T"; //// 2000 lb tons
            }

            return productRate;
        }

        /// <summary>
        /// Copies a product's analysis into the 13 nutrient fields. The Calc values are not
        /// refreshed until CalculateNutrients runs, and a null product changes nothing.
        /// </summary>
        public void SetNutrientsFromProduct(FertilizerProduct selectedProduct)
        {
            if (selectedProduct != null)
            {
                this.N = Convert.ToDouble(selectedProduct.prd_n);
                this.P = Convert.ToDouble(selectedProduct.prd_p);
                this.K = Convert.ToDouble(selectedProduct.prd_k);
                this.S = Convert.ToDouble(selectedProduct.prd_s);
                this.Mg = Convert.ToDouble(selectedProduct.prd_mg);
                this.Ca = Convert.ToDouble(selectedProduct.prd_ca);
                this.Cl = Convert.ToDouble(selectedProduct.prd_cl);
                this.B = Convert.ToDouble(selectedProduct.prd_b);
                this.Cu = Convert.ToDouble(selectedProduct.prd_cu);
                this.Fe = Convert.ToDouble(selectedProduct.prd_fe);
                this.Mn = Convert.ToDouble(selectedProduct.prd_mn);
                this.Zn = Convert.ToDouble(selectedProduct.prd_zn);
                this.Mo = Convert.ToDouble(selectedProduct.prd_mo);
            }
        }

        /// <summary>
        /// Runs only for two or more products. It sums price times rate divided by 100 for each
        /// product, reading a missing price or rate as 0; for example prices 400 and 600 at rates
        /// 50 and 50 give 200 + 300 = 500. A total of zero leaves BlendPrice as it was.
        /// </summary>
        public void CalculateBlendPrice()
        {
            if (this.ActualApplications != null && this.ActualApplications.Count > 1)
            {
                double totalprice = 0.0;
                foreach (ActualApplicationProductViewModel appItem in this.ActualApplications)
                {
                    totalprice = totalprice + (Convert.ToDouble(appItem.Price.GetValueOrDefault(0.0m)) * (appItem.Rate.GetValueOrDefault(0.0) / 100));
                }

                if (totalprice > 0.0)
                {
                    this.BlendPrice = totalprice;
                }
            }
        }

        /// <summary>
        /// Recomputes CalcRate and then scales each nutrient by it, reading a null nutrient as 0;
        /// for example N 46 with CalcRate 2 gives CalcN 92.
        /// </summary>
        public void CalculateNutrients()
        {
            this.DetermineCalcRate();
            double rateConversion = Convert.ToDouble(this.CalcRate);
            this.CalcN = Convert.ToDouble(this.N.GetValueOrDefault(0.0) * rateConversion);
            this.CalcP = Convert.ToDouble(this.P.GetValueOrDefault(0.0) * rateConversion);
            this.CalcK = Convert.ToDouble(this.K.GetValueOrDefault(0.0) * rateConversion);
            this.CalcS = Convert.ToDouble(this.S.GetValueOrDefault(0.0) * rateConversion);
            this.CalcMg = Convert.ToDouble(this.Mg.GetValueOrDefault(0.0) * rateConversion);
            this.CalcCa = Convert.ToDouble(this.Ca.GetValueOrDefault(0.0) * rateConversion);
            this.CalcCl = Convert.ToDouble(this.Cl.GetValueOrDefault(0.0) * rateConversion);
            this.CalcB = Convert.ToDouble(this.B.GetValueOrDefault(0.0) * rateConversion);
            this.CalcCu = Convert.ToDouble(this.Cu.GetValueOrDefault(0.0) * rateConversion);
            this.CalcFe = Convert.ToDouble(this.Fe.GetValueOrDefault(0.0) * rateConversion);
            this.CalcMn = Convert.ToDouble(this.Mn.GetValueOrDefault(0.0) * rateConversion);
            this.CalcZn = Convert.ToDouble(this.Zn.GetValueOrDefault(0.0) * rateConversion);
            this.CalcMo = Convert.ToDouble(this.Mo.GetValueOrDefault(0.0) * rateConversion);
        }

        /// <summary>
        /// A missing fertilizer type defaults to Dry with name "Dry", so DetermineCalcRate takes
        /// its divide-by-100 branch whenever Rate is set. Nutrients are scaled only when CalcRate
        /// is positive; otherwise the Calc values keep what they held.
        /// </summary>
        public void CalculateNutrientsForAnalysis()
        {
            if (!this.FertilizerTypeId.HasValue)
            {
                this.FertilizerTypeId = (int)FertilizerTypes.Dry;
                this.FertilizerTypeString = "Dry";
            }

            this.DetermineCalcRate();
            if (this.Rate == null)
            {
                this.CalcRate = 1.0m;
            }

            if (this.CalcRate > 0)
            {
                double rateConversion = double.Parse(this.CalcRate.ToString());
                this.CalcN = this.N.GetValueOrDefault(0.0) * rateConversion;
                this.CalcP = this.P.GetValueOrDefault(0.0) * rateConversion;
                this.CalcK = this.K.GetValueOrDefault(0.0) * rateConversion;
                this.CalcS = this.S.GetValueOrDefault(0.0) * rateConversion;
                this.CalcMg = this.Mg.GetValueOrDefault(0.0) * rateConversion;
                this.CalcCa = this.Ca.GetValueOrDefault(0.0) * rateConversion;
                this.CalcCl = this.Cl.GetValueOrDefault(0.0) * rateConversion;
                this.CalcB = this.B.GetValueOrDefault(0.0) * rateConversion;
                this.CalcCu = this.Cu.GetValueOrDefault(0.0) * rateConversion;
                this.CalcFe = this.Fe.GetValueOrDefault(0.0) * rateConversion;
                this.CalcMn = this.Mn.GetValueOrDefault(0.0) * rateConversion;
                this.CalcZn = this.Zn.GetValueOrDefault(0.0) * rateConversion;
                this.CalcMo = this.Mo.GetValueOrDefault(0.0) * rateConversion;
            }
        }

        /// <summary>
        /// Starts at 1, which is kept when Rate is null. For type names "dry", "liquid" or "nh3" in
        /// any case, Rate is divided by 100 and passed through ConvertToDisplayCalcRate; for
        /// example Rate 200 gives 2 before that conversion. For any other name, or a null name,
        /// Rate is used as the multiplier unchanged.
        /// </summary>
        public void DetermineCalcRate()
        {
            this.CalcRate = 1.0m;
            if (this.Rate != null)
            {
                if (this.FertilizerTypeString != null
                    && (this.FertilizerTypeString.Equals("dry", StringComparison.OrdinalIgnoreCase) || this.FertilizerTypeString.Equals("liquid", StringComparison.OrdinalIgnoreCase) || this.FertilizerTypeString.Equals("nh3", StringComparison.OrdinalIgnoreCase)))
                {
                    this.CalcRate = this.Rate.Value / 100m;
                    this.CalcRate = ConvertToDisplayCalcRate(this.CalcRate);                   
                }
                else
                {
                    this.CalcRate = this.Rate.Value;
                }
            }
        }

        /// <summary>
        /// If the entry's unit is found, the rate is first converted from that unit's area basis to
        /// the current area unit by ProductRate. The result is then converted from "lb" into the
        /// current rate unit. An unknown unit skips the first step.
        /// </summary>
        public decimal ConvertToDisplayCalcRate(decimal rate)
        {
            ApplicationUnitsOfMeasure pUnit = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == this.ActualUnitOfMeasureId.GetValueOrDefault());
            if(pUnit != null)
            {
                var nullRate = ProductRate.ConvertRateUnitToAreaUnit(rate, pUnit.aum_abbreviation, ViewModelBag.GetAreaUnit());
                rate = nullRate.Value;
            }
            return Unit.Convert("lb", ViewModelBag.GetRateUnit(), rate, null, null);
        }

        /// <summary>
        /// Sets DisplayRate to null when Rate is null. Otherwise DisplayRate starts equal to Rate,
        /// and it stays that way for other fertilizer types, for a density type with no positive
        /// Density, and for unknown unit ids.
        /// </summary>
        public void CalculateDisplayRate()
        {
            this.DisplayRate = 0m;
            if (this.Rate != null)
            {
                this.DisplayRate = this.Rate;

                // Density branch: the pounds unit id shows Rate as is, the ounces unit id converts
                // pounds to ounces, and any other known unit goes through gallons.
                if (this.FertilizerTypeId == DensityFertilizerTypeId && (this.Density != null && this.Density > 0))
                {
                    if (this.ActualUnitOfMeasureId == PoundsUnitOfMeasureId)
                    {
                        this.DisplayRate = this.Rate;
                    }
                    else  if (this.ActualUnitOfMeasureId == OuncesUnitOfMeasureId)
                    {
                        this.DisplayRate = Unit.Convert("lb", "oz", this.Rate.Value, null, null);
                    }
                    else
                    {
                        ApplicationUnitsOfMeasure pUnit = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == this.ActualUnitOfMeasureId.GetValueOrDefault());
                        if (pUnit != null)
                        {
                            string aumConCode = pUnit.aum_conversion_code;
                            // Pounds divided by pounds per gallon gives gallons; for example Rate
                            // 110 with Density 11 gives 10 before conversion into the unit's code,
                            // and the result is rounded to 2 places.
                            decimal rate1 = (this.Rate.Value / this.Density.Value);
                            this.DisplayRate = Unit.Convert("gal", aumConCode, rate1, this.Density.Value, null);
                            this.DisplayRate = Convert.ToDecimal(Math.Round(Convert.ToDecimal(this.DisplayRate), 2));
                        }
                    }
                }
                else if (this.FertilizerTypeId == WeightFertilizerTypeId || this.FertilizerTypeId == (int)FertilizerTypes.Dry)
                {
                    // Weight and Dry types convert the pound rate straight into the unit's
                    // conversion code and round it to 2 places.
                    ApplicationUnitsOfMeasure pUnit = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == this.ActualUnitOfMeasureId.GetValueOrDefault());
                    if (pUnit != null)
                    {
                        string aumConCode = pUnit.aum_conversion_code;
                        this.DisplayRate = Unit.Convert("lb", aumConCode, this.Rate.Value, null, null); // convert fertilizer rates
                        this.DisplayRate = Convert.ToDecimal(Math.Round(Convert.ToDecimal(this.DisplayRate), 2));
                    }
                }
            }
            else
            {
                this.DisplayRate = null;
            }
        }

        /// <summary>
        /// Reverse of CalculateDisplayRate, starting from Rate equal to DisplayRate. This method
        /// selects by the unit's conversion code ("lb", "oz" or other), while CalculateDisplayRate
        /// selects by the pound and ounce id constants, so the two must stay in step when units
        /// change.
        /// </summary>
        public void CalculateDbRate()
        {
            if (this.DisplayRate == null)
            {
                this.Rate = this.DisplayRate;
            }
            else
            {
                this.Rate = this.DisplayRate;

                if (this.FertilizerTypeId == DensityFertilizerTypeId && (this.Density != null && this.Density > 0))
                {
                    ApplicationUnitsOfMeasure pUnit = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == this.ActualUnitOfMeasureId.GetValueOrDefault());
                    if (pUnit != null)
                    {
                        if (pUnit.aum_conversion_code == "lb")
                        {
                            this.Rate = this.DisplayRate;
                        }
                        else if (pUnit.aum_conversion_code == "oz")
                        {
                            this.Rate = Unit.Convert("oz", "lb", Convert.ToDecimal(this.DisplayRate), null, null);
                        }
                        else
                        {
                            // The display value is converted into gallons and multiplied by
                            // Density to get pounds; for example 10 gal at Density 11 gives Rate
                            // 110.
                            string aumConCode = pUnit.aum_conversion_code;
                            decimal rate1 = Unit.Convert(aumConCode, "gal", Convert.ToDecimal(this.DisplayRate), null, null);
                            this.Rate = rate1 * this.Density.Value;
                        }
                    }
                }
                else if (this.FertilizerTypeId == WeightFertilizerTypeId || this.FertilizerTypeId == (int)FertilizerTypes.Dry)
                {
                    ApplicationUnitsOfMeasure pUnit = ViewModelBag.ApplicationUnitsOfMeasures.FirstOrDefault(x => x.aum_id == this.ActualUnitOfMeasureId.GetValueOrDefault());
                    if (pUnit != null)
                    {
                        string aumConCode = pUnit.aum_conversion_code;
                        // Weight and Dry types convert from the unit's conversion code back to
                        // pounds, with no rounding.
                        this.Rate = Unit.Convert(aumConCode, "lb", Convert.ToDecimal(this.DisplayRate), null, null); // convert fertilizer rates
                    }
                }
            }
        }

        /// <summary>
        /// Copies the data layer's zone details for the field and crop year into a new list; the
        /// list is empty when there are none.
        /// </summary>
        public static List<FieldZoneDetail> GetFieldZoneDetailList(int fieldId, int cropYear)
        {
            var dataList = SoilPlacementActual.GetFieldZoneDetail(fieldId, cropYear);
            var zonelist = new List<FieldZoneDetail>();
            if (dataList != null && dataList.Count > 0)
            {
                foreach (var dataitem in dataList)
                {
                    zonelist.Add(dataitem);
                }
            }

            return zonelist;
        }

        /// <summary>
        /// Creates a row if none is attached, takes a new negative id from the database, and stamps
        /// crop year, farm and field from ViewModelBag before copying the values into the row.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new SoilPlacementActual();
            }

            // Id must be assigned before FromViewModel copies it and before the products take it
            // as SpaId.
            this.Id = Database.Instance.GetNextNegativeId("SoilPlacementActual", "spa_id");
            this.CropYear = ViewModelBag.CropYear;
            this.FrmId = ViewModelBag.FarmMasterId;
            this.FldId = ViewModelBag.FieldDetailId;
            this.FromViewModel(this.model);

            // Only one app prod per entry until multi app prod is available
            if (this.Analysis.GetValueOrDefault() != 1 && this.ActualApplications != null && this.ActualApplications.Count == 1)
            {
                foreach(ActualApplicationProductViewModel appItem in ActualApplications)
                {
                    appItem.SpaId = this.Id;
                    appItem.Insert();
                }
            }

            this.model.Insert();
        }

        public void Update()
        {
            // Uses the attached row, so the entry must have been loaded or inserted first;
            // products are updated under the same condition as in Insert.
            this.FromViewModel(this.model);

            // Only one app prod per entry until multi app prod is available
            if (this.Analysis.GetValueOrDefault() != 1 && this.ActualApplications != null && this.ActualApplications.Count == 1)
            {
                foreach (ActualApplicationProductViewModel appItem in ActualApplications)
                {
                    appItem.Update();
                }
            }

            this.model.Update();
        }

        /// <summary>
        /// Deletes every loaded product, including a blank placeholder if one was added, and then
        /// the row; model must be set.
        /// </summary>
        public void Delete()
        {
            if(this.ActualApplications != null)
            {
                foreach(ActualApplicationProductViewModel appItem in this.ActualApplications)
                {
                    appItem.Delete();
                }
            }
            this.model.Delete();
        }

        /// <summary>
        /// Joins all 13 nutrient values with " - " in the order N, P, K, S, Mg, Ca, Cl, B, Cu, Fe,
        /// Mn, Zn, Mo, reading null as 0.
        /// </summary>
        public string GetProductString()
        {
            return this.N.GetValueOrDefault() + " - " + this.P.GetValueOrDefault() + " - " + this.K.GetValueOrDefault() + " - " + this.S.GetValueOrDefault() + " - " + this.Mg.GetValueOrDefault() + " - " + this.Ca.GetValueOrDefault() + " - " + this.Cl.GetValueOrDefault() + " - " + this.B.GetValueOrDefault() + " - " + this.Cu.GetValueOrDefault() + " - " +
                this.Fe.GetValueOrDefault() + " - " + this.Mn.GetValueOrDefault() + " - " + this.Zn.GetValueOrDefault() + " - " + this.Mo.GetValueOrDefault();
        }

        /// <summary>
        /// Converts the stored Area into the current area unit and then converts Cost from
        /// CostAreaUnit into that unit as well.
        /// </summary>
        public void ConvertDisplayArea()
        {
            this.DisplayArea = Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), this.Area);
            this.ConvertCost();
        }

        public void ConvertCost()
        {
            this.Cost = Unit.ConvertToDisplayAreaCost(ViewModelBag.GetAreaUnit(), this.CostAreaUnit, this.Cost);
        }

        /// <summary>
        /// Rebuilds the stored Area from DisplayArea in the current area unit; FromViewModel and
        /// Compare both call it.
        /// </summary>
        public void ConvertDbArea()
        {
            this.Area = Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), this.DisplayArea);
        }

        /// <summary>
        /// Snapshot of the stored fields, used by Compare and Revert. Id, Area, the display and
        /// Calc values, the name strings, model and ActualApplications are not copied.
        /// </summary>
        public SoilPlacementActualViewModel Clone()
        {
            SoilPlacementActualViewModel clone = new SoilPlacementActualViewModel
            {
                CropYear = this.CropYear,
                FrmId = this.FrmId,
                FldId = this.FldId,
                Date = this.Date,
                ProducersFieldId = this.ProducersFieldId,
                PlacementTypeId = this.PlacementTypeId,
                PlacementSequence = this.PlacementSequence,
                PlacementTiming = this.PlacementTiming,
                FertilizerTypeId = this.FertilizerTypeId,
                ActualUnitOfMeasureId = this.ActualUnitOfMeasureId,
                N = this.N,
                P = this.P,
                K = this.K,
                S = this.S,
                Mg = this.Mg,
                Ca = this.Ca,
                Cl = this.Cl,
                B = this.B,
                Cu = this.Cu,
                Fe = this.Fe,
                Mn = this.Mn,
                Zn = this.Zn,
                Type = this.Type,
                Actual = this.Actual,
                Placement = this.Placement,
                Cost = this.Cost,
                CostAreaUnit = this.CostAreaUnit,
                Rate = this.Rate,
                SprId = this.SprId,
                FrpId = this.FrpId,
                InvoiceId = this.InvoiceId,
                Analysis = this.Analysis,
                SecondCrop = this.SecondCrop,
                Density = this.Density,
                BlendFee = this.BlendFee,
                DeliveryFee = this.DeliveryFee,
                ApplicationCost = this.ApplicationCost,
                ZonId = this.ZonId,
                TransactionSrc = this.TransactionSrc,
                TransactionId = this.TransactionId,
                TransactionDate = this.TransactionDate,
                TransactionUser = this.TransactionUser,
                FplId = this.FplId,
                Mo = this.Mo,
                PassNum = this.PassNum,
                TankNum = this.TankNum,
                TankSize = this.TankSize,
                SessionId = this.SessionId,
                MaterialId = this.MaterialId,
            };
            return clone;
        }

        /// <summary>
        /// Returns true at the first tracked field that differs from origin, and false when none
        /// differ or origin is null. Rate is compared as stored, so an edited DisplayRate only
        /// shows as a change after CalculateDbRate has run. CropYear, farm, field, Date, Type,
        /// Analysis, CostAreaUnit, FplId, transaction date and user, SessionId, MaterialId and Area
        /// are not compared.
        /// </summary>
        public bool Compare(SoilPlacementActualViewModel origin)
        {
            bool retval = false;

            if (origin != null)
            {
                // Rewrites Area from DisplayArea as a side effect of comparing.
                this.ConvertDbArea();
                if (this.ProducersFieldId != origin.ProducersFieldId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.PlacementTypeId != origin.PlacementTypeId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.PlacementSequence != origin.PlacementSequence)
                {
                return true;
                }
                else
                {
                    retval = false;
                }

                // An empty current timing never counts as a change, but null against a value does.
                if (this.PlacementTiming != origin.PlacementTiming && this.PlacementTiming != string.Empty)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.FertilizerTypeId != origin.FertilizerTypeId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.ActualUnitOfMeasureId != origin.ActualUnitOfMeasureId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.N != origin.N)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.P != origin.P)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.K != origin.K)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.S != origin.S)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Mg != origin.Mg)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Ca != origin.Ca)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Cl != origin.Cl)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.B != origin.B)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Cu != origin.Cu)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Fe != origin.Fe)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Mn != origin.Mn)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Zn != origin.Zn)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Actual != origin.Actual)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Placement != origin.Placement)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Cost != origin.Cost)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Rate != origin.Rate)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.SprId != origin.SprId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.FrpId != origin.FrpId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.InvoiceId != origin.InvoiceId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.SecondCrop != origin.SecondCrop)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Density != origin.Density)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.BlendFee != origin.BlendFee)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.DeliveryFee != origin.DeliveryFee)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.ApplicationCost != origin.ApplicationCost)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.ZonId != origin.ZonId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.TransactionSrc != origin.TransactionSrc)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.TransactionId != origin.TransactionId)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Mo != origin.Mo)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.PassNum != origin.PassNum)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.TankNum != origin.TankNum)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.Zn != origin.Zn)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }

                if (this.TankSize != origin.TankSize)
                {
                    return true;
                }
                else
                {
                    retval = false;
                }
            }

            return retval;
        }

        /// <summary>
        /// Copies back the same fields Clone copies; a null snapshot changes nothing, and the
        /// display and Calc values are not recomputed.
        /// </summary>
        public void Revert(SoilPlacementActualViewModel o)
        {
            if (o != null)
            {
                this.CropYear = o.CropYear;
                this.FrmId = o.FrmId;
                this.FldId = o.FldId;
                this.Date = o.Date;
                this.ProducersFieldId = o.ProducersFieldId;
                this.PlacementTypeId = o.PlacementTypeId;
                this.PlacementSequence = o.PlacementSequence;
                this.PlacementTiming = o.PlacementTiming;
                this.FertilizerTypeId = o.FertilizerTypeId;
                this.ActualUnitOfMeasureId = o.ActualUnitOfMeasureId;
                this.N = o.N;
                this.P = o.P;
                this.K = o.K;
                this.S = o.S;
                this.Mg = o.Mg;
                this.Ca = o.Ca;
                this.Cl = o.Cl;
                this.B = o.B;
                this.Cu = o.Cu;
                this.Fe = o.Fe;
                this.Mn = o.Mn;
                this.Zn = o.Zn;
                this.Type = o.Type;
                this.Actual = o.Actual;
                this.Placement = o.Placement;
                this.Cost = o.Cost;
                this.CostAreaUnit = o.CostAreaUnit;
                this.Rate = o.Rate;
                this.SprId = o.SprId;
                this.FrpId = o.FrpId;
                this.InvoiceId = o.InvoiceId;
                this.Analysis = o.Analysis;
                this.SecondCrop = o.SecondCrop;
                this.Density = o.Density;
                this.BlendFee = o.BlendFee;
                this.DeliveryFee = o.DeliveryFee;
                this.ApplicationCost = o.ApplicationCost;
                this.ZonId = o.ZonId;
                this.TransactionSrc = o.TransactionSrc;
                this.TransactionId = o.TransactionId;
                this.TransactionDate = o.TransactionDate;
                this.TransactionUser = o.TransactionUser;
                this.FplId = o.FplId;
                this.Mo = o.Mo;
                this.PassNum = o.PassNum;
                this.TankNum = o.TankNum;
                this.TankSize = o.TankSize;
                this.SessionId = o.SessionId;
                this.MaterialId = o.MaterialId;
            }
        }
    }
}

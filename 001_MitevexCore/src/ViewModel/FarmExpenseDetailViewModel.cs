/*
 * Turns expense detail rows from the seed, fertilizer and pesticide queries of FarmAppliedSummary
 * into display items for a list. Each static getter runs one query and wraps each returned
 * FarmExpenseDetail through the constructor, which copies its columns in. The DisplayValue
 * properties format date, quantity, price and invoiced total as text. The IViewModel load, save
 * and database members here have empty bodies or return null, so these items are only read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;

namespace Mitevex.Core.ViewModel
{
    public class FarmExpenseDetailViewModel : IViewModel, ISearchable
    {
        private FarmExpenseDetail model;
        public int Id { get; set; }
        public DateTime? Date { get; set; }
        public string DateFormatted { get; set; }
        public string ProductGroupDesc { get; set; }
        public int ProductId { get; set; }
        public string ProductDesc { get; set; }
        public double? ProductDensity { get; set; }
        public decimal Quantity { get; set; }
        public string QuantityUofm { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal UnitSize { get; set; }
        public decimal ProductPrice { get; set; }
        public decimal? Taxes { get; set; }
        public decimal TotalInvoiced { get; set; }
        public string InvoiceNo { get; set; }
        public string PurchaseFrom { get; set; }

        #region Cell Display
        public string DisplayValue1
        {
            get
            {
                if (Date.HasValue)
                {
                    return Date.Value.ToString("ddd, MMM. dd");
                }
                else
                {
                    return "";
                }
            }
        }

        public string DisplayValue2
        {
            get
            {
                // The quantity is formatted with "n", which uses group separators and two decimals
                // in common cultures.
                return GetDisplayValue2(this.Quantity.ToString("n"), this.UnitSize, this.QuantityUofm);
            }
        }

        public string DisplayValue3
        {
            get
            {
                // The price is passed through as text to MitevexConvert.ToCurrencyDecimal and
                // prefixed with a dollar sign.
                return "$" + MitevexConvert.ToCurrencyDecimal(this.ProductPrice.ToString());
            }
        }

        public string DisplayValue4
        {
            get
            {
                return "$" + TotalInvoiced.ToString("n");
            }
        }
        #endregion

        public DateTime? SearchDate
        {
            get { return this.Date; }
        }

        #region Constructor
        public FarmExpenseDetailViewModel()
        {
        }

        /// <summary>
        /// The short form is used only when UnitSize prints exactly as "1", so a stored 1.00 still
        /// takes the longer form. For example, quantity "3.00" with size 20 and unit "kg" gives
        /// "3.00 (20.00 kg)".
        /// </summary>
        public string GetDisplayValue2(string Quantity, decimal UnitSize, string Unit)
        {
            if (UnitSize.ToString() == "1")
                return Quantity + " " + Unit;
            else
                return Quantity + " (" + UnitSize.ToString("n") + " " + Unit + ")";
        }

        public FarmExpenseDetailViewModel(FarmExpenseDetail model)
        {
            this.model = model;
            ToViewModel(model);
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Left empty; the constructor passes a FarmExpenseDetail, so its call uses the typed
        /// overload below.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
        }

        /// <summary>
        /// Loading by id does nothing; items come only from the static query methods.
        /// </summary>
        public void Get(int Id)
        {
        }

        /// <summary>
        /// A null row leaves all properties at their defaults.
        /// </summary>
        public void ToViewModel(FarmExpenseDetail model)
        {
            var mfedModel = model;
            if (mfedModel != null)
            {
                this.Id = mfedModel.id;
                this.Date = mfedModel.date;
                this.ProductGroupDesc = mfedModel.product_group_desc;
                this.ProductId = mfedModel.product_id;
                this.ProductDesc = mfedModel.product_desc;
                this.ProductDensity = mfedModel.product_density;
                this.ProductPrice = mfedModel.product_price;
                this.Quantity = mfedModel.quantity;
                this.QuantityUofm = mfedModel.quantity_uofm;
                this.UnitPrice = mfedModel.unit_price;
                this.UnitSize = mfedModel.unit_size;
                this.Taxes = mfedModel.taxes;
                this.TotalInvoiced = mfedModel.total_invoiced;
                this.InvoiceNo = mfedModel.invoice_no;
                this.PurchaseFrom = mfedModel.purchased_from;
            }
        }

        public void FromViewModel(IDataModel model)
        {
        }

        /// <summary>
        /// FarmExpenseDetail is a read-only row shape, not a data model, so there is none to
        /// return.
        /// </summary>
        public IDataModel FromViewModel()
        {
            return null;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Passes its arguments to the seed query and wraps each row returned.
        /// </summary>
        public static List<FarmExpenseDetailViewModel> GetSeedExpenseDetail(int farmExpenseType, int farmId, int cropYear, int cropVarietyId, string unit)
        {
            return FarmAppliedSummary.SeedInputData(farmExpenseType, farmId, cropYear,cropVarietyId, unit).Select(x => new FarmExpenseDetailViewModel(x)).ToList();
        }

        /// <summary>
        /// Passes its arguments to the fertilizer query, filtered by product, and wraps each row
        /// returned.
        /// </summary>
        public static List<FarmExpenseDetailViewModel> GetFertilizerExpenseDetail(int farmExpenseType, int farmId, int cropYear, int productId, string unit)
        {           
            return FarmAppliedSummary.FertilizerInputData(farmExpenseType, farmId, cropYear, productId, unit).Select(x => new FarmExpenseDetailViewModel(x)).ToList();
        }

        /// <summary>
        /// Passes its arguments to the pesticide query, filtered by product, and wraps each row
        /// returned.
        /// </summary>
        public static List<FarmExpenseDetailViewModel> GetPesticidesExpenseDetail(int farmExpenseType, int farmId, int cropYear, int productId, string unit)
        {
            return FarmAppliedSummary.PesticideInputData(farmExpenseType, farmId, cropYear, productId, unit).Select(x => new FarmExpenseDetailViewModel(x)).ToList();
        }
        #endregion

        #region DB Methods
        /// <summary>
        /// Empty, as are Update and Delete, so nothing is written to the database.
        /// </summary>
        public void Insert()
        {
        }

        public void Update()
        {
        }

        public void Delete()
        {
        }
        #endregion
    }
}

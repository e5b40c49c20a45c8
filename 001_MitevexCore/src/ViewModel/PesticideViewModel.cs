/*
 * Converts between a Pesticide data record and a flat set of editable properties, and gives the
 * record a name for search lists. The IDataModel constructor and Get copy a record's fields in
 * through ToViewModel, and FromViewModel copies them back onto a given record or onto a new
 * Pesticide. The static helpers run a Pesticide query and wrap each returned record in a view
 * model. Insert, Update and Delete work through the private model field, so the instance must be
 * built from a record, loaded with Get, or inserted first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class PesticideViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// Holds the record these properties came from and are saved to. The parameterless
        /// constructor leaves it null, and only the IDataModel constructor, Get and Insert assign
        /// it.
        /// </summary>
        IDataModel model { get; set; }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Group { get; set; }
        public string Type { get; set; }
        public int? CompanyId { get; set; }
        public string Company { get; set; }
        public string Units { get; set; }
        public double? Rate { get; set; }
        public int? CmpId { get; set; }
        public string EpaNum { get; set; }
        public string PcpNum { get; set; }
        public string Deleted { get; set; }
        public string ServiceImport { get; set; }
        public string SignalWord { get; set; }
        public string Rei { get; set; }
        public decimal? ReiHours { get; set; }
        public string PhysicalState { get; set; }
        public decimal? Density { get; set; }
        public string DensityUnits { get; set; }
        public string DefaultUnitUsa { get; set; }
        public string DefaultUnitCa { get; set; }
        public int? GreenbookId { get; set; }
        public string NoComplianceRequirement { get; set; }

        public DateTime ActiveDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        public int PstIdParent { get; set; }
        public int? FarmId { get; set; }

        // SearchableViewModel
        public string DisplayValue1
        {
            // Name is the only record value shown in search results.
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// The second and third display values are always empty, and SearchDate is always null, so
        /// search entries show just the name and carry no date.
        /// </summary>
        public string DisplayValue2
        {
            get
            {
                return "";
            }
        }

        public string DisplayValue3
        {
            get
            {
                return "";
            }
        }

        public DateTime? SearchDate
        {
            get
            {
                return null;
            }
        }

        public PesticideViewModel() { }

        /// <summary>
        /// Keeps the record for later saves and copies its values in right away, so the properties
        /// match the stored model from the start.
        /// </summary>
        public PesticideViewModel(IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // The as cast turns null or any non-Pesticide model into null, so such input leaves
            // every property as it was and throws nothing.
            var m = model as Pesticide;
            if (m != null)
            {
                this.Id = m.pst_id;
                this.Name = m.pst_name;
                this.Group = m.pst_group;

                this.Type = m.pst_type;

                this.CompanyId = m.pst_company_id;
                this.Company = m.pst_company;
                this.Units = m.pst_units;
                this.Rate = m.pst_rate;
                this.CmpId = m.pst_cmp_id;
                this.EpaNum = m.pst_epa_num;
                this.PcpNum = m.pst_pcp_num;
                this.Deleted = m.pst_deleted;

                this.ServiceImport = m.pst_service_import;
                this.SignalWord = m.pst_signal_word;
                this.Rei = m.pst_rei;
                this.ReiHours = m.pst_rei_hours;

                this.PhysicalState = m.pst_physical_state;
                this.Density = m.pst_density;
                this.DensityUnits = m.pst_density_units;
                this.DefaultUnitUsa = m.pst_default_unit_usa;
                this.DefaultUnitCa = m.pst_default_unit_ca;

                this.GreenbookId = m.pst_greenbook_id;
                this.NoComplianceRequirement = m.pst_no_compliance_requirement;

                // These dates and PstIdParent are non-nullable, so they are copied exactly as the
                // record holds them.
                this.ActiveDate = m.pst_active_date;
                this.ExpiryDate = m.pst_expiry_date;
                this.PstIdParent = m.pst_pst_id_parent;
                this.FarmId = m.pst_frm_id;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            // As in ToViewModel, a null or non-Pesticide target is silently ignored. Id is written
            // too, so the target takes on this view model's identity.
            var m = model as Pesticide;
            if (m != null)
            {
                m.pst_id = this.Id;
                m.pst_name = this.Name;
                m.pst_group = this.Group;

                m.pst_type = this.Type;

                m.pst_company_id = this.CompanyId;
                m.pst_company = this.Company;
                m.pst_units = this.Units;
                m.pst_rate = this.Rate;
                m.pst_cmp_id = this.CmpId;
                m.pst_epa_num = this.EpaNum;
                m.pst_pcp_num = this.PcpNum;
                m.pst_deleted = this.Deleted;

                m.pst_service_import = this.ServiceImport;
                m.pst_signal_word = this.SignalWord;
                m.pst_rei = this.Rei;
                m.pst_rei_hours = this.ReiHours;

                m.pst_physical_state = this.PhysicalState;
                m.pst_density = this.Density;
                m.pst_density_units = this.DensityUnits;
                m.pst_default_unit_usa = this.DefaultUnitUsa;
                m.pst_default_unit_ca = this.DefaultUnitCa;

                m.pst_greenbook_id = this.GreenbookId;
                m.pst_no_compliance_requirement = this.NoComplianceRequirement;

                m.pst_active_date = this.ActiveDate;
                m.pst_expiry_date = this.ExpiryDate;
                m.pst_pst_id_parent = this.PstIdParent;
                m.pst_frm_id = this.FarmId;
            }
        }

        /// <summary>
        /// Fills a fresh Pesticide instead of the stored model, so the returned copy can change
        /// without touching this instance's model.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var m = new Pesticide();
            this.FromViewModel(m);
            return m;
        }

        public void Get(int Id)
        {
            // The stored model is replaced before copying. If the fetched value is not a
            // Pesticide, model still changes but the properties keep their earlier values.
            model = new Pesticide().Get(Id);
            this.ToViewModel(model);
        }

        public static PesticideViewModel GetById(int id)
        {
            // The fetched result goes straight into the constructor with no check. A null result
            // gives a view model with default properties and a null model.
            return new PesticideViewModel(Pesticide.GetById(id));
        }

        public static List<PesticideViewModel> GetAll()
        {
            var data = Pesticide.GetAll();
            // A null result and an empty result both become a new empty list, so callers can
            // enumerate without a null check.
            if (data != null && data.Count > 0)
            {
                return data.Select(x => new PesticideViewModel(x)).ToList();
            }
            else
            {
                return new List<PesticideViewModel>();
            }
        }

        public static List<PesticideViewModel> GetAllByCmpId(int companyId)
        {
            // ViewModelBag.FarmMasterId is sent along with the company id, so the result depends
            // on that value when the call is made, not only on the argument.
            var data = Pesticide.GetAllByCmpId(companyId, ViewModelBag.FarmMasterId);
            if (data != null && data.Count > 0)
            {
                return data.Select(x => new PesticideViewModel(x)).ToList();
            }
            else
            {
                return new List<PesticideViewModel>();
            }
        }

        /// <summary>
        /// Frequent, recent and purchased lookups all follow the same pattern: farm and crop year
        /// go to the matching Pesticide query, and the results are wrapped or replaced by an empty
        /// list.
        /// </summary>
        public static List<PesticideViewModel> GetFrequent(int farmId, int cropYear)
        {
            var data = Pesticide.GetFrequent(farmId, cropYear);
            if (data != null && data.Count > 0)
            {
                return data.Select(x => new PesticideViewModel(x)).ToList();
            }
            else
            {
                return new List<PesticideViewModel>();
            }
        }

        public static List<PesticideViewModel> GetRecent(int farmId, int cropYear)
        {
            var data = Pesticide.GetRecent(farmId, cropYear);
            if (data != null && data.Count > 0)
            {
                return data.Select(x => new PesticideViewModel(x)).ToList();
            }
            else
            {
                return new List<PesticideViewModel>();
            }
        }

        public static List<PesticideViewModel> GetPurchased(int farmId, int cropYear)
        {
            var data = Pesticide.GetPurchased(farmId, cropYear);
            if (data != null && data.Count > 0)
            {
                return data.Select(x => new PesticideViewModel(x)).ToList();
            }
            else
            {
                return new List<PesticideViewModel>();
            }
        }

        public static List<PesticideViewModel> GetMyMaterials(long? orgId)
        {
            // orgId is passed on unchanged, null included.
            var data = Pesticide.GetMyMaterials(orgId);
            if (data != null && data.Count > 0)
            {
                return data.Select(x => new PesticideViewModel(x)).ToList();
            }
            else
            {
                return new List<PesticideViewModel>();
            }
        }

        public void Insert()
        {
            // When no record is held, a new Pesticide is created, so an instance built with the
            // parameterless constructor can still be inserted. The created record stays as model,
            // so a later Update or Delete goes to it.
            if (model == null)
            {
                model = new Pesticide();
            }
            FromViewModel(model);
            model.Insert();
        }

        public void Update()
        {
            // The current property values are copied onto the stored record before it is saved, so
            // edits take effect. There is no null check, so model must already be set.
            FromViewModel(model);
            model.Update();
        }

        public void Delete()
        {
            // Acts on the stored record directly and copies no properties, so unsaved edits play
            // no part. model must already be set.
            model.Delete();
        }

    }
}

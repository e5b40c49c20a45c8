/*
 * Wraps a GrowerFarm record and, for display, the fields that belong to it. ToViewModel and
 * FromViewModel copy the four columns between the record and the properties. Insert, Update and
 * Delete act on the stored model, which the model constructor, Get or Insert must have set. The
 * Associate methods pick this farm's fields out of a larger list, either as view models or as raw
 * FieldDetailLight records, and both treat the farm with Id 0 as the holder of fields that have no
 * farm.
 */
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class GrowerFarmViewModel : IViewModel
    {
        private IDataModel model { get; set; }

        public int Id { get; set; }

        public int FarmId { get; set; }

        public string FarmName { get; set; }

        public string FsaNum { get; set; }

        public List<FieldDetailLightViewModel> FieldDetails { get; set; }

        public List<FieldDetailLight> FieldDetailsForFarmMaster { get; set; }

        /// <summary>
        /// Starts true; nothing in this class reads or changes it.
        /// </summary>
        public bool isExpand = true;

        /// <summary>
        /// Both lists start empty so the Associate methods can add to them without null checks.
        /// </summary>
        public GrowerFarmViewModel()
        {
            FieldDetails = new List<FieldDetailLightViewModel>();
            FieldDetailsForFarmMaster = new List<FieldDetailLight>();
        }

        public GrowerFarmViewModel(IDataModel model)
        {
            FieldDetails = new List<FieldDetailLightViewModel>();
            FieldDetailsForFarmMaster = new List<FieldDetailLight>();
            this.model = model;
            ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            GrowerFarm gfmModel = model as GrowerFarm;
            if (gfmModel != null)
            {
                Id = gfmModel.gfm_id;
                FarmId = gfmModel.gfm_frm_id;
                FarmName = gfmModel.gfm_farm_name;
                FsaNum = gfmModel.gfm_fsa_num;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            GrowerFarm gfmModel = model as GrowerFarm;
            if (gfmModel != null)
            {
                gfmModel.gfm_id = Id;
                gfmModel.gfm_frm_id = FarmId;
                gfmModel.gfm_farm_name = FarmName;
                gfmModel.gfm_fsa_num = FsaNum;
            }
        }

        /// <summary>
        /// Builds a new GrowerFarm from the properties and leaves the stored model untouched.
        /// </summary>
        public IDataModel FromViewModel()
        {
            return new GrowerFarm { gfm_id = Id, gfm_frm_id = FarmId, gfm_farm_name = FarmName, gfm_fsa_num = FsaNum };
        }

        public void Get(int Id)
        {
            this.model = new GrowerFarm().Get(Id);
            ToViewModel(this.model);
        }

        /// <summary>
        /// Id is not read back from the model after the insert, so it keeps the value it had
        /// before.
        /// </summary>
        public void Insert()
        {
            if (model == null)
            {
                model = new GrowerFarm();
            }
            FromViewModel(this.model);
            this.model.Insert();
        }

        /// <summary>
        /// Works without an instance. The new row gets the next negative gfm_id and is tied to
        /// ViewModelBag.FarmMasterId, and nothing is returned to the caller.
        /// </summary>
        public static void InsertNew(string name, string fsaNum)
        {
            int Id = Database.Instance.GetNextNegativeId("GrowerFarm", "gfm_id");
            GrowerFarm gfmModel = new GrowerFarm { gfm_id = Id, gfm_frm_id = ViewModelBag.FarmMasterId, gfm_farm_name = name, gfm_fsa_num = fsaNum };
            gfmModel.Insert();
        }

        public void Update()
        {
            FromViewModel(model);
            this.model.Update();
        }
        public void Delete()
        {
            this.model.Delete();
        }

        public static List<GrowerFarmViewModel> GetGrowerFarmsByFarmId(int Id)
        {
            List<GrowerFarm> growerFarms = GrowerFarm.GetGrowersByFarmId(Id);
            List<GrowerFarmViewModel> growerFarmVMs = new List<GrowerFarmViewModel>();
            foreach (GrowerFarm gfm in growerFarms)
            {
                GrowerFarmViewModel gfmVM = new GrowerFarmViewModel(gfm);
                growerFarmVMs.Add(gfmVM);
            }
            return growerFarmVMs;
        }

        /// <summary>
        /// Appends to FieldDetails instead of replacing it. A null GfmId never equals Id, even when
        /// Id is 0, so the second branch gathers unassigned fields for the Id 0 farm. The result
        /// keeps only ParentType below 2 and is sorted by Name. For example, with Id 0, a detail
        /// with a null GfmId and ParentType 1 is kept, while one with ParentType 2 is dropped.
        /// </summary>
        public void AssociateFieldDetails(List<FieldDetailLightViewModel> details)
        {
            foreach (FieldDetailLightViewModel fldDetail in details)
            {
                if (fldDetail.GfmId == this.Id)
                {
                    this.FieldDetails.Add(fldDetail);
                }
                else if (this.Id == 0 && fldDetail.GfmId == null)
                {
                    FieldDetails.Add(fldDetail);
                }
            }
            this.FieldDetails = FieldDetails.Where(x => x.ParentType < 2).Select(x => x).OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Makes the same selection as AssociateFieldDetails, but on FieldDetailLight records, and
        /// the result is not sorted by name.
        /// </summary>
        public void AssociateFieldDetailsForFarmMaster(List<FieldDetailLight> details)
        {
            foreach (FieldDetailLight fldDetail in details)
            {
                if (fldDetail.fld_gfm_id == this.Id)
                {
                    this.FieldDetailsForFarmMaster.Add(fldDetail);
                }
                else if (this.Id == 0 && fldDetail.fld_gfm_id == null)
                {
                    FieldDetailsForFarmMaster.Add(fldDetail);
                }
            }
            FieldDetailsForFarmMaster = FieldDetailsForFarmMaster.Where(x => x.fld_parent_type < 2).Select(x => x).ToList();
        }

        public GrowerFarmViewModel Clone()
        {
            // MemberwiseClone is shallow: the clone shares both lists and the stored model, so a
            // field added to one farm's list also shows in the other.
            return (GrowerFarmViewModel)this.MemberwiseClone();
        }
    }
}

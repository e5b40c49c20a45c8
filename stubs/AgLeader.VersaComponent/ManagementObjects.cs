// Stand-in for the management-object database of the display maker's SDK: businesses, farms,
// fields, persons, vehicles, implements, products, regions, instance sets, loads and marks.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    /// <summary>Base of every object of the database; the type discriminator names its class in the file.</summary>
    [JsonPolymorphic(TypeDiscriminatorPropertyName = "$kind")]
    [JsonDerivedType(typeof(AgLVObjMgmtBusiness), "Business")]
    [JsonDerivedType(typeof(AgLVObjMgmtFarm), "Farm")]
    [JsonDerivedType(typeof(AgLVObjMgmtField), "Field")]
    [JsonDerivedType(typeof(AgLVObjMgmtPerson), "Person")]
    [JsonDerivedType(typeof(AgLVObjMgmtVehicle), "Vehicle")]
    [JsonDerivedType(typeof(AgLVObjMgmtImplement), "Implement")]
    [JsonDerivedType(typeof(AgLVObjMgmtProduct), "Product")]
    [JsonDerivedType(typeof(AgLVObjMgmtProductApplied), "ProductApplied")]
    [JsonDerivedType(typeof(AgLVObjMgmtProductSeedTreatment), "ProductSeedTreatment")]
    [JsonDerivedType(typeof(AgLVObjMgmtProductAppliedMix), "ProductAppliedMix")]
    [JsonDerivedType(typeof(AgLVObjMgmtProductHarvested), "ProductHarvested")]
    [JsonDerivedType(typeof(AgLVObjMgmtProductForageHarvested), "ProductForageHarvested")]
    [JsonDerivedType(typeof(AgLVObjMgmtProductPlanted), "ProductPlanted")]
    [JsonDerivedType(typeof(AgLVObjMgmtProductPlantedTreated), "ProductPlantedTreated")]
    [JsonDerivedType(typeof(AgLVObjDataRegion), "Region")]
    [JsonDerivedType(typeof(AgLVObjDataInstanceSet), "InstanceSet")]
    [JsonDerivedType(typeof(AgLVObjDataLoad), "Load")]
    [JsonDerivedType(typeof(AgLVObjDataMark), "Mark")]
    public class AgLVObjBase
    {
        public AgLVObjBase(AgLVObjectType objectType)
        {
            ObjectType = objectType;
            ObjectID = Guid.NewGuid();
            ModificationDateTime = DateTime.UtcNow;
        }

        public Guid ObjectID { get; set; }

        public string Name { get; set; }

        [JsonIgnore]
        public AgLVObjectType ObjectType { get; }

        public DateTime ModificationDateTime { get; set; }
    }

    public class AgLVObjMgmtBusiness : AgLVObjBase
    {
        public AgLVObjMgmtBusiness() : base(AgLVObjectType.Business) { }
    }

    public class AgLVObjMgmtFarm : AgLVObjBase
    {
        public AgLVObjMgmtFarm() : base(AgLVObjectType.Farm) { }

        public Guid GrowerID { get; set; }
    }

    public class AgLVObjMgmtField : AgLVObjBase
    {
        public AgLVObjMgmtField() : base(AgLVObjectType.Field) { }

        public Guid FarmID { get; set; }

        public double CalculatedArea { get; set; }

        public double OfficialArea { get; set; }

        public double TotalArea { get; set; }
    }

    public class AgLVObjMgmtPerson : AgLVObjBase
    {
        public AgLVObjMgmtPerson() : base(AgLVObjectType.Person) { }

        public string ApplicatorLicNumber { get; set; }
    }

    public class AgLVObjMgmtVehicle : AgLVObjBase
    {
        public AgLVObjMgmtVehicle() : base(AgLVObjectType.Type_Vehicle) { }

        public AgLVVehicleType VehicleType { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }
    }

    public class AgLVObjMgmtImplement : AgLVObjBase
    {
        public AgLVObjMgmtImplement() : base(AgLVObjectType.Implement) { }

        public string IDNumber { get; set; }
    }

    /// <summary>A product whose rates a prescription can carry.</summary>
    public interface AgLVIObjMgmtPrescriptionRateProduct
    {
        Guid ObjectID { get; }

        AgLVUnit ManagementUnits { get; }
    }

    /// <summary>A product that can be an entry of an applied mix.</summary>
    public interface AgLVIObjMgmtProductAppliedMixProductEntry
    {
        Guid ObjectID { get; }
    }

    public class AgLVObjMgmtProduct : AgLVObjBase, AgLVIObjMgmtPrescriptionRateProduct
    {
        public AgLVObjMgmtProduct() : this(AgLVObjectType.Product) { }

        protected AgLVObjMgmtProduct(AgLVObjectType objectType) : base(objectType)
        {
            ManagementUnits = new AgLVUnit();
        }

        public AgLVProductGroupType GroupType { get; set; }

        public AgLVProductUsageType UsageType { get; set; }

        public AgLVUnit ManagementUnits { get; set; }
    }

    public class AgLVObjMgmtProductApplied : AgLVObjMgmtProduct, AgLVIObjMgmtProductAppliedMixProductEntry
    {
        public string Manufacturer { get; set; }

        public string GovernmentalNumber { get; set; }

        public bool IsRestrictedUseProduct { get; set; }
    }

    public class AgLVObjMgmtProductSeedTreatment : AgLVObjMgmtProduct, AgLVIObjMgmtProductAppliedMixProductEntry
    {
    }

    /// <summary>One entry of an applied mix.</summary>
    public class AgLVObjMgmtProductAppliedMixEntry
    {
        public Guid ProductID { get; set; }

        public double Amount { get; set; }

        public bool IsDryWeight { get; set; }

        public AgLVUnit Units { get; set; }
    }

    public class AgLVObjMgmtProductAppliedMix : AgLVObjMgmtProduct
    {
        public Guid CarrierProductID { get; set; }

        public double BaseAmount { get; set; }

        public List<AgLVObjMgmtProductAppliedMixEntry> MixEntries { get; set; } = new List<AgLVObjMgmtProductAppliedMixEntry>();

        [JsonIgnore]
        public uint NumMixEntries => (uint)MixEntries.Count;

        public AgLVObjMgmtProductAppliedMixEntry GetMixEntry(uint index)
        {
            return index < MixEntries.Count ? MixEntries[(int)index] : null;
        }
    }

    public class AgLVObjMgmtProductHarvested : AgLVObjMgmtProduct
    {
        public AgLVObjMgmtProductHarvested() : base(AgLVObjectType.agl_ot_mgmt_product_harvested) { }

        public AgLVProductCropType CropType { get; set; }
    }

    public class AgLVObjMgmtProductForageHarvested : AgLVObjMgmtProduct
    {
        public AgLVObjMgmtProductForageHarvested() : base(AgLVObjectType.agl_ot_mgmt_product_forage_harvested) { }

        public AgLVProductCropType CropType { get; set; }
    }

    public class AgLVObjMgmtProductPlanted : AgLVObjMgmtProduct
    {
        public AgLVObjMgmtProductPlanted() : base(AgLVObjectType.agl_ot_mgmt_product_planted) { }

        public AgLVProductCropType CropType { get; set; }
    }

    public class AgLVObjMgmtProductPlantedTreated : AgLVObjMgmtProduct
    {
        public AgLVObjMgmtProductPlantedTreated() : base(AgLVObjectType.agl_ot_mgmt_product_planted_treated) { }

        public AgLVProductCropType CropType { get; set; }
    }

    /// <summary>A worked region of a field.</summary>
    public class AgLVObjDataRegion : AgLVObjBase
    {
        public AgLVObjDataRegion() : base(AgLVObjectType.Region) { }

        public Guid FieldID { get; set; }
    }

    public class AgLVObjDataInstanceSet : AgLVObjBase
    {
        public AgLVObjDataInstanceSet() : base(AgLVObjectType.InstanceSet) { }
    }

    /// <summary>A load: one run of an operation with its times and covered area.</summary>
    public class AgLVObjDataLoad : AgLVObjBase
    {
        public AgLVObjDataLoad() : base(AgLVObjectType.Load) { }

        public bool IsClosed { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public TimeSpan TotalTime { get; set; }

        public double CoverageArea { get; set; }

        public Guid RegionID { get; set; }
    }

    /// <summary>A named mark (landmark kind) that mark samples refer to.</summary>
    public class AgLVObjDataMark : AgLVObjBase
    {
        public AgLVObjDataMark() : base(AgLVObjectType.Mark) { }
    }

    /// <summary>An attribute of a load, such as the weather.</summary>
    public class AgLVObjDataLoadAttribute
    {
        public AgLVObjDataLoadAttributeType AttrType { get; set; }

        public AgLVValue AttrValue { get; set; }
    }
}

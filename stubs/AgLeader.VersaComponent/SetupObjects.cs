// Stand-in for the setup-side management objects of the display maker's SDK
// (AgLVSetupObjMgmt*): each one describes an object that AgLVSetup.AddObject puts into the setup.
using System;
using System.Collections.Generic;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    /// <summary>Base of the setup-side objects; the id is made on construction.</summary>
    public abstract class AgLVSetupObjMgmtBase
    {
        public Guid ObjectID { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        /// <summary>Makes the database object this setup object describes.</summary>
        internal abstract AgLVObjBase CreateObject();

        internal T Fill<T>(T obj) where T : AgLVObjBase
        {
            obj.ObjectID = ObjectID;
            obj.Name = Name;
            return obj;
        }
    }

    public class AgLVSetupObjMgmtBusiness : AgLVSetupObjMgmtBase
    {
        internal override AgLVObjBase CreateObject() => Fill(new AgLVObjMgmtBusiness());
    }

    public class AgLVSetupObjMgmtFarm : AgLVSetupObjMgmtBase
    {
        private readonly Guid _growerId;

        public AgLVSetupObjMgmtFarm(AgLVObjMgmtBusiness business)
        {
            _growerId = business.ObjectID;
        }

        internal override AgLVObjBase CreateObject() => Fill(new AgLVObjMgmtFarm { GrowerID = _growerId });
    }

    public class AgLVSetupObjMgmtField : AgLVSetupObjMgmtBase
    {
        private readonly Guid _farmId;

        public AgLVSetupObjMgmtField(AgLVObjMgmtFarm farm)
        {
            _farmId = farm.ObjectID;
        }

        public double CalculatedArea { get; set; }

        public double OfficialArea { get; set; }

        public double TotalArea { get; set; }

        internal override AgLVObjBase CreateObject() => Fill(new AgLVObjMgmtField
        {
            FarmID = _farmId,
            CalculatedArea = CalculatedArea,
            OfficialArea = OfficialArea,
            TotalArea = TotalArea
        });
    }

    public class AgLVSetupObjMgmtPerson : AgLVSetupObjMgmtBase
    {
        public string ApplicatorLicNumber { get; set; }

        public string Memo { get; set; }

        public string AddressMainAddress { get; set; }

        public string AddressExtendedAddress { get; set; }

        public string AddressLocality { get; set; }

        public string AddressRegion { get; set; }

        public string AddressPostalCode { get; set; }

        public string AddressCountry { get; set; }

        public string BusinessPhoneNumber { get; set; }

        public string HomePhoneNumber { get; set; }

        public string MobilePhoneNumber { get; set; }

        public string BusinessEmailAddress { get; set; }

        public string HomeEmailAddress { get; set; }

        internal override AgLVObjBase CreateObject() => Fill(new AgLVObjMgmtPerson { ApplicatorLicNumber = ApplicatorLicNumber });
    }

    public abstract class AgLVSetupObjMgmtProduct : AgLVSetupObjMgmtBase
    {
        public AgLVProductGroupType GroupType { get; set; }

        public AgLVProductUsageType UsageType { get; set; }

        public AgLVUnit ManagementUnits { get; set; } = new AgLVUnit();

        internal T FillProduct<T>(T product) where T : AgLVObjMgmtProduct
        {
            product.GroupType = GroupType;
            product.UsageType = UsageType;
            product.ManagementUnits = ManagementUnits;
            return Fill(product);
        }
    }

    public class AgLVSetupObjMgmtProductApplied : AgLVSetupObjMgmtProduct
    {
        public string Manufacturer { get; set; }

        public string GovernmentalNumber { get; set; }

        public bool IsRestrictedUseProduct { get; set; }

        internal override AgLVObjBase CreateObject() => FillProduct(new AgLVObjMgmtProductApplied
        {
            Manufacturer = Manufacturer,
            GovernmentalNumber = GovernmentalNumber,
            IsRestrictedUseProduct = IsRestrictedUseProduct
        });
    }

    public class AgLVSetupObjMgmtProductAppliedMix : AgLVSetupObjMgmtProduct
    {
        private readonly List<AgLVObjMgmtProductAppliedMixEntry> _entries = new List<AgLVObjMgmtProductAppliedMixEntry>();

        public double BaseAmount { get; set; }

        public void AddMixEntry(AgLVIObjMgmtProductAppliedMixProductEntry product, double amount, bool isDryWeight, AgLVUnit units, List<AgLVErrorItem> errors)
        {
            _entries.Add(new AgLVObjMgmtProductAppliedMixEntry { ProductID = product.ObjectID, Amount = amount, IsDryWeight = isDryWeight, Units = units });
        }

        internal override AgLVObjBase CreateObject() => FillProduct(new AgLVObjMgmtProductAppliedMix
        {
            BaseAmount = BaseAmount,
            MixEntries = new List<AgLVObjMgmtProductAppliedMixEntry>(_entries)
        });
    }

    public class AgLVSetupObjMgmtProductPlanted : AgLVSetupObjMgmtProduct
    {
        public AgLVSetupObjMgmtProductPlanted()
        {
        }

        /// <summary>A setup copy of a planted product already in the setup (same id).</summary>
        public AgLVSetupObjMgmtProductPlanted(AgLVObjMgmtProductPlanted product)
        {
            ObjectID = product.ObjectID;
            Name = product.Name;
            CropType = product.CropType;
            GroupType = product.GroupType;
            UsageType = product.UsageType;
            ManagementUnits = product.ManagementUnits;
        }

        public AgLVProductCropType CropType { get; set; }

        internal override AgLVObjBase CreateObject() => FillProduct(new AgLVObjMgmtProductPlanted { CropType = CropType });
    }
}

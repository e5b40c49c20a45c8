// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the factory that opens a card and creates its model objects.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.Models;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl.Factories
{
    /// <summary>
    /// Opens the card folder GS3_2630 (the given path, or that folder under it) and creates the
    /// objects of the selected profile.
    /// </summary>
    public class GS3ModelFactory
    {
        public const string CardFolderName = "GS3_2630";

        private CardFile _file;

        private GS3ModelFactory(string cardPath, Guid hostId)
        {
            CardPath = cardPath;
            HostId = hostId;
        }

        public string CardPath { get; private set; }

        public Guid HostId { get; private set; }

        public static GS3ModelFactory Create(string cardPath, Guid hostId)
        {
            return Create(cardPath, hostId, false);
        }

        /// <summary>
        /// Without createIfRequired the card folder must exist.
        /// </summary>
        public static GS3ModelFactory Create(string cardPath, Guid hostId, bool createIfRequired)
        {
            if (!string.Equals(Path.GetFileName(cardPath.TrimEnd(Path.DirectorySeparatorChar)), CardFolderName, StringComparison.OrdinalIgnoreCase))
                cardPath = Path.Combine(cardPath, CardFolderName);
            if (!createIfRequired && !Directory.Exists(cardPath))
                throw new DirectoryNotFoundException("No card found at " + cardPath);
            return new GS3ModelFactory(cardPath, hostId);
        }

        /// <summary>
        /// The profiles whose card file exists.
        /// </summary>
        public IEnumerable<Profile> AvailableProfiles
        {
            get
            {
                if (!Directory.Exists(CardPath)) return Enumerable.Empty<Profile>();
                return Directory.GetDirectories(CardPath).OrderBy(d => d, StringComparer.Ordinal)
                    .Where(d => File.Exists(Path.Combine(d, "RCD", CardFile.FileName)))
                    .Select(d => new Profile(Path.GetFileName(d))).ToList();
            }
        }

        public void SelectProfile(Profile profile)
        {
            SelectProfile(profile.Name, false);
        }

        public void SelectProfile(string name, bool create)
        {
            var file = new CardFile(CardPath, name);
            if (create) Directory.CreateDirectory(Path.GetDirectoryName(file.FilePath));
            else if (!Directory.Exists(file.ProfileFolder)) throw new DirectoryNotFoundException("No profile " + name);
            _file = file;
        }

        private CardFile SelectedFile
        {
            get
            {
                if (_file == null) throw new InvalidOperationException("No profile selected.");
                return _file;
            }
        }

        public RcdCardModel CreateCardModel()
        {
            return new RcdCardModel(SelectedFile);
        }

        public ISetupStream CreateSetupStream()
        {
            return new SetupStream(SelectedFile);
        }

        public ISetup CreateSetup()
        {
            return new Setup();
        }

        public IFieldImportExportStream CreateFieldImportExportStream(IField field)
        {
            return new FieldImportExportStream(SelectedFile, field.ID);
        }

        public IFieldExportStream CreateFieldExportStream(Guid fieldId)
        {
            return new FieldExportStream(SelectedFile, fieldId);
        }

        public List<IProductType> CreateOutOfBoxChemicalTypes()
        {
            return OutOfBoxTypes(
                "Additive", "CDD99744-8A85-4215-8756-215A45A554C8",
                "Carrier", "3C6CB8E5-3416-40DA-AE1F-E683A028AC0E",
                "Fungicide", "7C1D277E-C1B0-4a76-94E1-AC53A630F4B1",
                "Growth Regulator", "E443333A-E60B-4363-87F8-ACC7FCD4ECA5",
                "Herbicide", "CA0687E8-8C87-4bac-8F65-20B124B82A70",
                "Insecticide", "FB436E9C-2B11-43b4-8FE8-A5E69CD4BD44",
                "Nitrogen Stabilizer", "077DF20C-74E9-43e4-A9FC-E3C666CAE578");
        }

        public List<IProductType> CreateOutOfBoxFertilizerTypes()
        {
            return OutOfBoxTypes("Fertilizer", "FD2BFE9D-51C6-46F4-98EF-D2A02D7859EA", "Manure", "EB2BE46E-8876-44D4-9A05-5E2E874A8598");
        }

        public List<IProductType> CreateOutOfBoxMachineTypes()
        {
            var types = OutOfBoxTypes("Tractor", "82115264-9385-460c-BFBE-177A59445FD9", "Other", "502355A9-53FA-4b08-99E6-EC1F5AEFAB31");
            ((ProductType)types[0]).RefID = 2;
            ((ProductType)types[1]).RefID = 1;
            return types;
        }

        public List<IProductType> CreateOutOfBoxImplementTypes()
        {
            return OutOfBoxTypes("Other", "BCB321B9-521D-4761-9E64-F59816A2AB6B");
        }

        private static List<IProductType> OutOfBoxTypes(params string[] namesAndIds)
        {
            var types = new List<IProductType>();
            for (var i = 0; i < namesAndIds.Length; i += 2)
                types.Add(new ProductType { Name = namesAndIds[i], ID = new Guid(namesAndIds[i + 1]) });
            return types;
        }

        public IClient CreateClient(Guid id, string name)
        {
            return new Client { ID = id, Name = name };
        }

        public IFarm CreateFarm(Guid id, string name, IClient client)
        {
            return new Farm { ID = id, Name = name, Client = client };
        }

        public IField CreateField(Guid id, string name, IFarm farm, VariableNumber area)
        {
            return new Field { ID = id, Name = name, Farm = farm, Area = area };
        }

        public ICrop CreateCrop(int gs2Id, int legacyTag, string name)
        {
            return new Crop { ID = Guid.NewGuid(), GS2ID = gs2Id, LegacyTag = legacyTag, Name = name };
        }

        public ICropVariety CreateCropVariety(Guid id, string name)
        {
            return new CropVariety { ID = id, Name = name };
        }

        public IProductType CreateChemicalType(string name)
        {
            return new ProductType { ID = Guid.NewGuid(), Name = name };
        }

        public IChemical CreateChemical(Guid id, string name, IProductType chemicalType)
        {
            return new Chemical { ID = id, Name = name, ChemicalType = chemicalType, LastModified = DateTime.UtcNow };
        }

        public IFertilizer CreateFertilizer(Guid id, string name, IProductType fertilizerType)
        {
            return new Fertilizer { ID = id, Name = name, FertilizerType = fertilizerType, LastModified = DateTime.UtcNow };
        }

        public IProductMix CreateProductMix(Guid id, string name, VariableNumber solutionRate, List<IProductMixComponent> components)
        {
            return new ProductMix { ID = id, Name = name, SolutionRate = solutionRate, MixComponents = components, LastModified = DateTime.UtcNow };
        }

        public IProductMixComponent CreateProductMixComponent(IProduct product, VariableNumber solutionRate)
        {
            return new ProductMixComponent { Product = product, SolutionRate = solutionRate };
        }

        public IProductMixComponent CreateProductMixCarrier(IProduct product)
        {
            return new ProductMixComponent { Product = product };
        }

        public IOperator CreateOperator(Guid id, string name)
        {
            return new Operator { ID = id, Name = name, LastModified = DateTime.UtcNow };
        }

        public IMachine CreateMachine(Guid id, string name, string model, IProductType machineType)
        {
            return new Machine { ID = id, Name = name, LastModified = DateTime.UtcNow, EquipmentModel = new EquipmentModel { Name = model }, EquipmentType = new EquipmentType { RefID = (machineType as ProductType)?.RefID ?? 0 } };
        }

        public IImplement CreateImplement(Guid id, string name, string serialNumber, IProductType implementType)
        {
            return new Implement { ID = id, Name = name, SerialNumber = serialNumber, LastModified = DateTime.UtcNow, EquipmentType = new EquipmentType { RefID = (implementType as ProductType)?.RefID ?? 0 } };
        }

        public ITask CreateTask(string name)
        {
            return new Task { ID = Guid.NewGuid(), Name = name };
        }

        /// <summary>
        /// The arguments are the unit codes of X and Y, then max latitude, min latitude, max longitude
        /// and min longitude.
        /// </summary>
        public IMBR CreateMBR(string xUnitOfMeasure, string yUnitOfMeasure, double north, double south, double east, double west)
        {
            return new MBR { XUnitOfMeasure = xUnitOfMeasure, YUnitOfMeasure = yUnitOfMeasure, North = north, South = south, East = east, West = west };
        }

        public IBoundary CreateBoundary(BoundaryType type, IField field, IMBR mbr)
        {
            return new Boundary { BoundaryType = type, FieldID = field.ID, MBR = mbr };
        }

        public IBoundaryAttribute CreateBoundaryAttribute(bool isPassable)
        {
            return new BoundaryAttribute { IsPassable = isPassable };
        }

        public IPrescriptionData CreateRxData(string name, Guid productId, PrescriptionType type)
        {
            return new PrescriptionData { Name = name, ProductID = productId, PrescriptionType = type };
        }

        public IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr)
        {
            return new PrescriptionLayer { Name = name, FieldID = fieldId, MBR = mbr };
        }

        public IVarietyData CreateVarietyData(Dictionary<Guid, byte> productAliasMap)
        {
            return new VarietyData { ProductAliasMap = productAliasMap };
        }

        public IVarietyLocatorLayer CreateVarietyLocatorLayer(IMBR mbr, IVarietyData data)
        {
            return new VarietyLocatorLayer { MBR = mbr, Data = data };
        }
    }
}

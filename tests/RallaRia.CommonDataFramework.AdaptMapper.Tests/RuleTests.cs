using System;
using System.Globalization;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using ExportHitchTypeConverter = RallaRia.CommonDataFramework.AdaptMapper.Export.Converters.HitchTypeConverter;
using ImportHitchTypeConverter = RallaRia.CommonDataFramework.AdaptMapper.Import.Converters.HitchTypeConverter;
using NumericRepresentation = AgGateway.ADAPT.ApplicationDataModel.Representations.NumericRepresentation;
using UnitOfMeasure = AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure;
using Crop = AgGateway.ADAPT.ApplicationDataModel.Products.Crop;

namespace RallaRia.CommonDataFramework.AdaptMapper.Tests
{
    public class RuleTests
    {
        [Fact]
        public void EquipmentTypes_AreClassifiedByBuiltInCodeAndFoundAgain()
        {
            var exported = new OutOfBoxConverter().ConvertMachineType(new MachineType { Id = Guid.NewGuid(), Name = "sprayer" });
            var unknown = new OutOfBoxConverter().ConvertImplementType(new ImplementType { Name = "Mower", ReferenceId = 77 });
            var converter = new OutOfBoxDataConverter();

            Assert.Equal(6037, exported.Value.Code);
            Assert.Equal("Sprayer", converter.ConvertMachineType(exported).Name);
            Assert.Equal(77, unknown.Value.Code);
            Assert.Null(converter.ConvertImplementType(unknown));
            Assert.Null(new OutOfBoxConverter().ConvertMachineType(null));
        }

        [Fact]
        public void ProductTypesAndCrops_ComeFromTheBuiltInLists()
        {
            var converter = new OutOfBoxDataConverter();

            Assert.Equal("Carrier", converter.ConvertProductType(new CropProtectionProduct { Category = CategoryEnum.Herbicide }, true).Name);
            Assert.Equal("Manure", converter.ConvertProductType(new FertilizerProduct { IsManure = true }).Name);
            Assert.Equal("Unknown", converter.ConvertProductType(new CropProtectionProduct { Category = CategoryEnum.Unknown }).Name);
            Assert.Equal("Fertilizer", converter.ConvertProductType(new FertilizerProduct()).Name);
            // A crop that is not built in is mapped as a crop of its own.
            Assert.Equal("Oats", converter.ConvertCrop(new Crop { Name = "Oats" }).Name);
            Assert.Equal(0, converter.ConvertCrop(new Crop { Name = "Oats" }).Id);
        }

        [Fact]
        public void HitchTypes_KeepFrontAndRearThreePointApart()
        {
            var threePoint = new HitchPoint
            {
                HitchTypeEnum = new ExportHitchTypeConverter().Convert(new DefinedTypeValue(RepresentationInstanceList.dtHitchType, DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint))
            };
            var converter = new ImportHitchTypeConverter();

            Assert.Same(DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint, converter.Convert(threePoint, true).EnumerationMember);
            Assert.Same(DefinedTypeEnumerationInstanceList.dtiThreePoint, converter.Convert(threePoint, false).EnumerationMember);
            Assert.Null(converter.Convert(new HitchPoint { HitchTypeEnum = HitchTypeEnum.Unknown }, true));
        }

        [Fact]
        public void ConsolidatedWorkState_ReadsTheTwoBitsOfTheElement()
        {
            var use = new DeviceElementUse { Order = 2 };

            // Bits 4-5 hold the state of order 2: 01 is on, 10 is not.
            Assert.True(use.GetWorkingStateFromConsolidatedValue(Numeric(0x10, "count")));
            Assert.False(use.GetWorkingStateFromConsolidatedValue(Numeric(0x20, "count")));
        }

        [Fact]
        public void VariableNumberMapper_KeepsTheUnitOfTheValue()
        {
            var mapper = new VariableNumberMapper();

            var width = mapper.Map(Numeric(30, "ft", "vrEquipmentWidth"));
            width.SetTarget(UnitSystemManager.Instance.UnitOfMeasures["m"]);

            Assert.Same(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrEquipmentWidth, width.Representation);
            Assert.Equal(9.144, width.TargetValue, 6);
            Assert.Null(mapper.Map(new EnumeratedValue()));
        }

        [Fact]
        public void ImplementOffsets_AreFoundAgainByTheirRepresentation()
        {
            var catalog = new Catalog();
            var implement = new Implement
            {
                Id = Guid.NewGuid(),
                ImplementDefinition = new ImplementDefinition
                {
                    ImplementSettings = new ImplementSettings
                    {
                        Offsets = new ImplementOffsets
                        {
                            FrontOffset = TestModel.Meters(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrImplementFrontOffset, 1.5),
                            ImplementLength = TestModel.Meters(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrImplementLength, 4)
                        }
                    }
                }
            };

            var configuration = new ImplementConfigurationMapper().Map(catalog, implement.ImplementDefinition, implement, 5, Context.Setup);
            var offsets = new ImplementOffsetsMapper().Map(configuration);

            Assert.Same(configuration, Assert.Single(catalog.DeviceElementConfigurations));
            Assert.Equal(5, configuration.DeviceElementId);
            Assert.Equal(1.5, offsets.FrontOffset.SourceValue);
            Assert.Equal(4, offsets.ImplementLength.SourceValue);
        }

        [Fact]
        public void GetImportSettings_ReadsOnlyValuesThatParse()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var properties = new Properties();
                properties.SetProperty("UnitOfMeasureSystem", "imperial");
                properties.SetProperty("HarvestYieldDelay", "2.5");
                properties.SetProperty("SugarYieldDelay", "4");
                properties.SetProperty("HarvestMoistureDelay", "soon");
                properties.SetProperty("ApplyLatency", "TRUE");

                var settings = properties.GetImportSettings();

                Assert.Equal(UnitSystem.Imperial, settings.UnitOfMeasureSystem);
                Assert.Equal(2.5, settings.EquipmentDynamicsSettings.HarvestYieldDelay);
                Assert.Equal(4, settings.EquipmentDynamicsSettings.SugarGoToMarketDelay);
                Assert.Equal(ObjectModel.EquipmentDynamicsSettings.DefaultSettings.HarvestMoistureDelay, settings.EquipmentDynamicsSettings.HarvestMoistureDelay);
                Assert.True(settings.EquipmentDynamicsSettings.ApplyLatency);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        private static NumericRepresentationValue Numeric(double value, string unit, string representation = "vrEquipmentWidth")
        {
            return new NumericRepresentationValue(new NumericRepresentation { Code = representation }, new NumericValue(new UnitOfMeasure { Code = unit }, value));
        }
    }
}

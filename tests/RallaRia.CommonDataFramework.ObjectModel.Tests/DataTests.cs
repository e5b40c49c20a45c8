using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Tests
{
    public class DataTests
    {
        private static ValueItem Flow(long time, double kilogramsPerSecond)
        {
            return new ValueItem(0)
            {
                SessionElapsedTime = time,
                WorkingDataId = 3,
                VariableNumber = new VariableNumber(RepresentationInstanceList.vrHarvestWetMassFlow, UnitSystemManager.Instance.UnitOfMeasures["kg1sec-1"], kilogramsPerSecond)
            };
        }

        [Fact]
        public void FlowBasedToMassBasedDataConverter_TurnsFlowIntoMassPerInterval()
        {
            var element = new WorkingElement();
            var flow = new WorkingData
            {
                Representation = RepresentationInstanceList.vrHarvestWetMassFlow,
                Uom = "kg1sec-1",
                Stream = new ValueStream { DataItems = new List<ValueItem> { Flow(0, 4), Flow(2000, 5), Flow(3000, 6) } },
                WorkingElements = new List<WorkingElement> { element }
            };
            var converter = new FlowBasedToMassBasedDataConverter();

            var mass = converter.Convert(flow, 9, 10000);

            Assert.Same(RepresentationInstanceList.vrYieldWetMass, mass.Representation);
            Assert.Equal("kg", mass.Uom);
            Assert.Equal(new[] { 0.0, 10.0, 6.0 }, mass.Stream.DataItems.Select(x => x.VariableNumber.SourceValue));
            Assert.Contains(mass, element.WorkingData);
            Assert.Null(converter.Convert(new WorkingData { Representation = RepresentationInstanceList.vrHeading }, 9, 10000));
        }

        [Fact]
        public void FlowBasedToMassBasedDataConverter_TotalsMassBetweenRankSamples()
        {
            var flow = new WorkingData
            {
                Representation = RepresentationInstanceList.vrForageWetMassFlow,
                Uom = "kg1sec-1",
                Stream = new ValueStream { DataItems = new List<ValueItem> { Flow(0, 2), Flow(1000, 4), Flow(2000, 6) } },
                WorkingElements = new List<WorkingElement>()
            };
            var ranks = new RankStream { DataItems = new List<RankItem> { new RankItem(0), new RankItem(1000), new RankItem(2000) } };

            var mass = new FlowBasedToMassBasedDataConverter().Convert(flow, 9, ranks);

            Assert.Same(RepresentationInstanceList.vrYieldWetMassForage, mass.Representation);
            Assert.Equal(new[] { 0L, 1000L }, mass.Stream.DataItems.Select(x => x.SessionElapsedTime));
            Assert.Equal(new[] { 4.0, 6.0 }, mass.Stream.DataItems.Select(x => x.VariableNumber.SourceValue));
        }

        [Fact]
        public void UnitOfMeasure_ConvertsWithinOneDimensionOnly()
        {
            var units = UnitSystemManager.Instance.UnitOfMeasures;

            Assert.Equal(0.40468564224, units["ac"].ConvertTo(units["ha"], 1), 10);
            Assert.Equal(2, UnitOfMeasureConverter.Create(null).Convert(units["qt1ac-1"], units["gal1ac-1"], 8), 10);
            Assert.Equal(100, units["C"].ConvertTo(units["F"], 37.7777777778), 6);
            Assert.Throws<InvalidOperationException>(() => units["kg"].ConvertTo(units["m"], 1));

            var width = new VariableNumber(RepresentationInstanceList.vrEquipmentWidth.DomainId, "ft", 10);
            width.SetTarget(units["m"]);
            Assert.Equal(3.048, width.TargetValue, 10);
        }

        [Fact]
        public void LicenseManager_AnswersNotLicensedToEveryQuery()
        {
            LicenseManager.Instance.Initialize(Guid.NewGuid());

            Assert.False(LicenseManager.Instance.IsPluginSupported("Welvelia-GS4_4600"));
            Assert.False(LicenseManager.Instance.IsFeatureSupported(LicenseFeature.LogImport));
        }

        [Fact]
        public void Serializer_ReadsSetupListsWithRepresentationValues()
        {
            const string json = "{ \"Crops\": [ { \"Id\": 4, \"Name\": \"Corn\", " +
                                "\"StandardPayableMoisture\": { \"Representation\": \"vrYieldWetMass\", \"UnitOfMeasure\": \"prcnt\", \"Value\": 15.5 } } ], " +
                                "\"MachineTypes\": [ { \"StringGuid\": \"8e4fb2b4-8c53-4c2e-9d4b-2a0e3f1b6a11\", \"Name\": \"Tractor\" } ] }";

            var setupModel = new Serializer().Deserialize<SetupModel>(json);

            var crop = setupModel.Crops.Single();
            Assert.Equal(4, crop.Id);
            Assert.Equal(15.5, crop.StandardPayableMoisture.SourceValue);
            Assert.Equal("prcnt", crop.StandardPayableMoisture.SourceUnitOfMeasure.DomainID);
            Assert.Equal(new Guid("8e4fb2b4-8c53-4c2e-9d4b-2a0e3f1b6a11"), setupModel.MachineTypes.Single().Id);
        }
    }
}

/*
 * Converts proto working-data definitions into WorkingData models. Unit strings, representations
 * and missing optional values are normalized first, and then the stream factory builds each
 * model's value stream. The model must be fully populated before that call, because the factory
 * receives the model itself. HasData is set last, from the stream that was built.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using Representation = RallaRia.Representation.RepresentationSystem.Representation;

    public class WorkingDataMapper : IWorkingDataMapper
    {
        private const int ProductDdi = 57399;
        private const string MilligramsPerSecond = "mg1sec-1";

        /// <summary>
        /// Unit text that is rewritten to the bracketed form below before it is stored on the
        /// model.
        /// </summary>
        private const string IncorrectSeedsPerMeterSquared =
            "seeds1m-2";

        private const string CorrectSeedsPerMeterSquared = "seeds1[m2]-1";



        public List<WorkingData> Map(IEnumerable<ProtoWorkingData> workingData,
            IStreamFactory streamFactory, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            // A null input gives an empty list. Otherwise ToList maps every element eagerly, so
            // each stream is created here rather than on later enumeration.
            if (workingData == null)
                return new List<WorkingData>();
            return workingData.Select(d => Map(d, streamFactory, referenceDataContext, cropInputIdMapEntries)).ToList();
        }

        WorkingData Map(ProtoWorkingData workingData, IStreamFactory streamFactory,
            ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            // Missing optional values default to offset 0, scale factor 0, Ddi 0, sample rate 0
            // and not controllable. The applied latency is stored as its absolute value in
            // seconds, or null when absent. IsProductData is true only when the domain id equals
            // the product index representation's DomainTag.
            var model = new WorkingData
            {
                Id = (int)workingData.data_id,
                Representation = GetRepresentation(workingData.rep_domain_id, workingData.uom),
                Uom = workingData.uom == IncorrectSeedsPerMeterSquared ? CorrectSeedsPerMeterSquared : workingData.uom,
                OffSet = workingData.offset ?? 0,
                IsControllable = workingData.controllable ?? false,
                CalibrationDataId = workingData.calibration_data_id,
                Ddi = workingData.ddi ?? 0,
                IsProductData =
                    RepresentationInstanceList.vrProductIndex.DomainTag == workingData.rep_domain_id,
                ScaleFactor = workingData.scale_factor ?? 0,
                SampleRate = (int)(workingData.sample_rate_ms ?? 0),
                AppliedLatency =
                    workingData.applied_latency != null
                        ? new VariableNumber(RepresentationInstanceList.vrLatency,
                            UnitSystemManager.Instance.UnitOfMeasures["sec"],
                            System.Math.Abs(workingData.applied_latency.Value))
                        : null
            };
            // The factory is given the model and the crop input map, so every field above must be
            // set by this point.
            model.Stream = streamFactory.CreateValueStream(model, referenceDataContext, cropInputIdMapEntries);
            // HasData is true only when a stream exists and it has at least one data item.
            model.HasData = DetermineIfHasData(model);
            return model;
        }

        static bool DetermineIfHasData(WorkingData data)
        {
            return data.Stream != null && data.Stream.DataItems != null && data.Stream.DataItems.Any();
        }

        /// <summary>
        ///     Grabs the representation for a given domain id.
        ///     First checks wet mass flow based on uom.
        /// </summary>
        /// <param name="domainTag"></param>
        /// <param name="uom"></param>
        /// <returns> Coresponding representation </returns>
        static Representation GetRepresentation(uint? domainTag, string uom)
        {
            // A missing domain tag gives no representation at all.
            if (domainTag == null)
            {
                return null;
            }
            // This tag combined with the milligrams-per-second unit resolves to wet mass flow
            // rather than the general lookup; it is compared against the raw unit before any
            // rewriting.
            if (domainTag == 0x28 && uom == MilligramsPerSecond)
            {
                return RepresentationInstanceList.vrHarvestWetMassFlow;
            }
            // Any other tag is used directly as an index into the representation manager's
            // collection.
            return RepresentationManager.Instance.Representations[(int)domainTag.Value];
        }
    }
}

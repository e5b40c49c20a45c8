/*
 * Builds framework WorkingFunction objects from protobuf working functions. For each one, it looks
 * up the crop input map from the matching product allocation. It then maps working data,
 * consolidated working states, elements and ranks through injected mappers, in the order their
 * dependencies require. Next it appends wet mass working data derived from harvest or forage wet
 * mass flow. Last, it sets the function type from the complete working data list.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System.Linq;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;
using ReferenceDataContext = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class WorkingFunctionMapper : IWorkingFunctionMapper
    {
        /// <summary>
        /// Collaborators, one per part of the working function, set once by the constructor.
        /// </summary>
        private readonly IWorkingDataMapper _workingDataMapper;
        private readonly IWorkingElementMapper _workingElementMapper;
        private readonly IConsolidatedWorkingStateMapper _consolidatedWorkingStateMapper;
        private readonly IRankMapper _rankMapper;
        private readonly IFlowBasedToMassBasedDataConverter _flowToMassConverter;


        /// <summary>
        /// The parameterless constructor wires in the default concrete implementations; the other
        /// constructor accepts a substitute for each.
        /// </summary>
        public WorkingFunctionMapper() : this(new WorkingDataMapper(), new WorkingElementMapper(),
            new ConsolidatedWorkingStateMapper(), new RankMapper(), new FlowBasedToMassBasedDataConverter()) { }

        public WorkingFunctionMapper(IWorkingDataMapper workingDataMapper, IWorkingElementMapper workingElementMapper, 
            IConsolidatedWorkingStateMapper consolidatedWorkingStateMapper, IRankMapper rankMapper,
            IFlowBasedToMassBasedDataConverter flowToMassConverter)
        {
            _workingDataMapper = workingDataMapper;
            _workingElementMapper = workingElementMapper;
            _consolidatedWorkingStateMapper = consolidatedWorkingStateMapper;
            _rankMapper = rankMapper;
            _flowToMassConverter = flowToMassConverter;
        }

        public List<WorkingFunction> Map(IEnumerable<ProtoWorkingFunction> workingFunctions,
            IStreamFactory streamFactory, ReferenceDataContext referenceDataContext, List<ProductAllocation> productAllocations)
        {
            // A null input sequence yields an empty list.
            if (workingFunctions == null)
            {
                return new List<WorkingFunction>();
            }

            // ToList runs every mapping immediately, and a null element produces a null entry in
            // the list instead of being dropped.
            return workingFunctions.Select(workingFunction => Map(workingFunction, streamFactory,
                referenceDataContext, productAllocations)).ToList();
        }

        private WorkingFunction Map(ProtoWorkingFunction workingFunction, IStreamFactory streamFactory, 
            ReferenceDataContext referenceDataContext, List<ProductAllocation> productAllocations)
        {
            if (workingFunction == null)
            {
                return null;
            }

            // The crop input map is resolved first because working data mapping consumes it.
            List<CropInputIDMapEntry> cropInputIdMap = GetCropInputIdMapEntries(workingFunction, productAllocations);

            List<WorkingData> workingData = _workingDataMapper.Map(workingFunction.data, streamFactory, referenceDataContext,
                cropInputIdMap);
            List<ConsolidatedWorkingState> consolidatedWorkingStates = _consolidatedWorkingStateMapper.Map(workingFunction.consolidated_working_states,
                streamFactory);
            // Elements are mapped after working data and consolidated states because they are
            // built from both, and the ranks below need the finished elements.
            List<WorkingElement> workingElements = _workingElementMapper.Map(workingFunction.elements, workingData,
                consolidatedWorkingStates);

            var cdfWorkingFunction = new WorkingFunction
            {
                Id = workingFunction.function_id,
                WorkingData = workingData,
                WorkingElements = workingElements,
                Ranks = _rankMapper.Map(workingFunction.ranks, workingElements, streamFactory),
                ConsolidatedWorkingStates = consolidatedWorkingStates
            };

            // Also fill in wet mass from flow
            if (cdfWorkingFunction.WorkingData.Any(x => x.Representation == RepresentationInstanceList.vrHarvestWetMassFlow))
            {
                AddWetMassWorkingDataFromFlow(cdfWorkingFunction, RepresentationInstanceList.vrHarvestWetMassFlow);
            }

            // Each check runs against the list as updated by the previous addition, so harvest and
            // forage can each add their own wet mass entry with distinct IDs.
            if (cdfWorkingFunction.WorkingData.Any(x => x.Representation == RepresentationInstanceList.vrForageWetMassFlow))
            {
                AddWetMassWorkingDataFromFlow(cdfWorkingFunction, RepresentationInstanceList.vrForageWetMassFlow);
            }

            // The type is derived last so that it sees any wet mass data added above.
            cdfWorkingFunction.WorkingFunctionType =
                workingFunction.working_function_type.ToCdf(cdfWorkingFunction.WorkingData.ToList());

            return cdfWorkingFunction;
        }

        /// <summary>
        /// Converts the first working data with the given flow representation into wet mass data
        /// with a fresh ID, using the first rank's stream. When conversion succeeds, it appends the
        /// result to the function and to every rank.
        /// </summary>
        private void AddWetMassWorkingDataFromFlow(WorkingFunction cdfWorkingFunction,
            VariableRepresentation representation)
        {
            // First throws when the function has no ranks, so this path requires at least one.
            RankStream wetRankStream = cdfWorkingFunction.Ranks.First().Stream;
            WorkingData flowWorkingData = cdfWorkingFunction.WorkingData.First(x => x.Representation == representation);

            // Increment ID of off-card

            int nextWorkingDataID = (int)(cdfWorkingFunction.WorkingData.Max(x => x.Id) + 1);

            // The new ID is one above the current maximum, so IDs 3, 5 and 7 give 8, which keeps
            // it unique within this function.
            WorkingData wetMassData = _flowToMassConverter.Convert(flowWorkingData, nextWorkingDataID, wetRankStream);

            // A null result from the converter leaves the function and its ranks untouched.
            if (wetMassData != null)
            {

                // ToList builds a new list that is assigned back, rather than adding to the
                // existing WorkingData collection in place.
                List<WorkingData> workingData = cdfWorkingFunction.WorkingData.ToList();
                workingData.Add(wetMassData);
                cdfWorkingFunction.WorkingData = workingData;

                // Also need to add the reference to the off-card, which means
                // overwriting all ranks
                foreach (Rank rank in cdfWorkingFunction.Ranks)
                {
                    // Add to all ranks
                    rank.WorkingData = workingData;
                }
            }
        }

        /// <summary>
        /// Returns the "crop_input_id_map" for this working function based on the relevant Product Allocation
        /// </summary>
        private List<CropInputIDMapEntry> GetCropInputIdMapEntries(ProtoWorkingFunction workingFunction, IEnumerable<ProductAllocation> productAllocations)
        {
            // SingleOrDefault throws InvalidOperationException when more than one allocation
            // matches both the function ID and the type, and productAllocations must not be null.
            var productAllocation = productAllocations.Where(w => w.working_function_id == workingFunction.function_id
                                                                  && w.working_function_type == workingFunction.working_function_type).SingleOrDefault();

            // No matching allocation gives an empty map rather than null.
            if (productAllocation == null)
            {
                return new List<CropInputIDMapEntry>();
            }

            return productAllocation.crop_input_id_map;
        }
    }
}

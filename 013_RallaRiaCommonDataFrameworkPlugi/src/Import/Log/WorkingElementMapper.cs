/*
 * Turns protobuf working elements into framework WorkingElement objects and wires them into a
 * graph. Map first builds one element per proto element, then runs linking passes that set
 * parents, children and two-way links to working data by looking up ids. Finally it attaches any
 * yield wet mass data to the elements that carry harvest wet mass flow data. Every element must
 * exist before the linking passes run, because each pass finds its elements by Id with Single,
 * which throws on a missing or repeated id.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class WorkingElementMapper : IWorkingElementMapper
    {
        /// <summary>
        /// Converts the millimetre centre offset; the parameterless constructor supplies an
        /// OffsetMapper.
        /// </summary>
        private readonly IOffsetMapper _offsetMapper;

        public WorkingElementMapper()
            : this(new OffsetMapper())
        {
        }

        public WorkingElementMapper(IOffsetMapper offsetMapper)
        {
            _offsetMapper = offsetMapper;
        }

        public List<WorkingElement> Map(IEnumerable<ProtoWorkingElement> workingElements, List<WorkingData> workingData, List<ConsolidatedWorkingState> workingStates)
        {
            // Materialised once so that every later pass walks the same proto list in the same
            // order.
            List<ProtoWorkingElement> protoWorkingElements = workingElements.ToList();
            // Each element is created with an empty WorkingData list and no links; the passes
            // below fill these in.
            List<WorkingElement> cdfWorkingElements = protoWorkingElements.Select(e => Map(e, workingStates)).ToList();
            
            MapParentElement(protoWorkingElements, cdfWorkingElements);
            MapChildElements(protoWorkingElements, cdfWorkingElements);
            MapWorkingData(protoWorkingElements, cdfWorkingElements, workingData);

            // SingleOrDefault throws if two working data items have this representation; when
            // there is none, the step is skipped.
            WorkingData yieldWetMassWorkingData = workingData.SingleOrDefault(x => x.Representation == RepresentationInstanceList.vrYieldWetMass);
            if (yieldWetMassWorkingData != null)
            {
                MapYieldWetMassWorkingData(cdfWorkingElements, yieldWetMassWorkingData);
            }
            return cdfWorkingElements;
        }

        private void MapYieldWetMassWorkingData(IEnumerable<WorkingElement> cdfWorkingElements, WorkingData yieldWetMassWorkingData)
        {
            // First throws if no element carries harvest wet mass flow data, so yield wet mass
            // data must always come with flow data. The yield data is given the same
            // WorkingElements reference as the flow data rather than a copy.
            var flowBasedWorkingData = cdfWorkingElements.SelectMany(x => x.WorkingData).First(x => x.Representation == RepresentationInstanceList.vrHarvestWetMassFlow);
            var workingElements = flowBasedWorkingData.WorkingElements;
            yieldWetMassWorkingData.WorkingElements = workingElements;
            // Only elements that hold the flow data get the yield data too. Concat replaces each
            // sequence instead of adding to it in place.
            foreach (var we in workingElements.Where(we => we.WorkingData.Contains(flowBasedWorkingData)))
            {
                we.WorkingData = we.WorkingData.Concat(new[] { yieldWetMassWorkingData });
            }
        }

        private WorkingElement Map(ProtoWorkingElement workingElement, IEnumerable<ConsolidatedWorkingState> workingStates)
        {
            // Missing optional proto fields become false or 0 through GetValueOrDefault. A missing
            // consolidated_working_state_id becomes 0 and so matches a state with Id 0 if one
            // exists; otherwise WorkingState stays null.
            var cdfWorkingElement = new WorkingElement()
            {
                Id = workingElement.element_id,
                Width = VariableNumberConverter.Convert(
                    workingElement.width_m,
                    RepresentationInstanceList.vrSectionWidth,
                    "m"),
                CenterOffset = _offsetMapper.Map(workingElement.center_offset_mm),
                IsSectionLevel = workingElement.section_level.GetValueOrDefault(),
                IsRowLevel = workingElement.row_level.GetValueOrDefault(),
                IsMasterLevel = workingElement.master_level.GetValueOrDefault(),
                IsMeterLevel = workingElement.meter_level.GetValueOrDefault(),
                LeftFraction = workingElement.left_fraction.GetValueOrDefault(),
                RightFraction = workingElement.right_fraction.GetValueOrDefault(),
                SizeFraction = workingElement.size_fraction.GetValueOrDefault(),
                StateIndex = workingElement.state_index.GetValueOrDefault(),
                WorkingState = workingStates.SingleOrDefault(c => c.Id == workingElement.consolidated_working_state_id.GetValueOrDefault())
            };
            // Starts empty so that the MapWorkingData passes can append to it.
            cdfWorkingElement.WorkingData = new List<WorkingData>();

            return cdfWorkingElement;
        }

        private static void MapParentElement(IEnumerable<ProtoWorkingElement> protoWorkingElements, IList<WorkingElement> cdfWorkingElements)
        {
            foreach (var protoWorkingElement in protoWorkingElements)
            {
                // Elements without a parent id keep a null ParentElement.
                if (protoWorkingElement.parent_element_id != null)
                {
                    cdfWorkingElements.Single(e => e.Id == protoWorkingElement.element_id).ParentElement = 
                        cdfWorkingElements.Single(e => e.Id == protoWorkingElement.parent_element_id.Value);
                }
            }
        }

        private static void MapChildElements(IEnumerable<ProtoWorkingElement> protoWorkingElements, IEnumerable<WorkingElement> cdfWorkingElements)
        {
            foreach (var protoWorkingElement in protoWorkingElements)
            {
                if (protoWorkingElement.child_element_id != null)
                {
                    // Only elements whose proto has child ids get a ChildElements value.
                    cdfWorkingElements.Single(e => e.Id == protoWorkingElement.element_id).ChildElements = GetChildElements(protoWorkingElement, cdfWorkingElements);
                }
            }
        }

        private static IEnumerable<WorkingElement> GetChildElements(ProtoWorkingElement protoWorkingElement, IEnumerable<WorkingElement> cdfWorkingElements)
        {
            // Unlike the other passes, ids with no matching element are skipped without error. For
            // example, child ids [5, 3] yield elements 3 and 5 in the order of cdfWorkingElements,
            // not in the order of the ids.
            return cdfWorkingElements.Where(e => protoWorkingElement.child_element_id.Contains((uint)e.Id)).ToList();
        }

        private static void MapWorkingData(IEnumerable<ProtoWorkingElement> protoWorkingElements, IEnumerable<WorkingElement> cdfWorkingElements, IList<WorkingData> workingData)
        {
            foreach (var protoWorkingElement in protoWorkingElements)
            {
                if (protoWorkingElement.data_id != null)
                {
                    // A proto element with a non-null data_id must have exactly one matching
                    // converted element.
                    MapWorkingData(cdfWorkingElements.Single(e => e.Id == protoWorkingElement.element_id), protoWorkingElement, workingData);
                }
            }
        }

        private static void MapWorkingData(WorkingElement cdfWorkingElement, ProtoWorkingElement protoWorkingElement, IList<WorkingData> workingData)
        {
            foreach (uint dataId in protoWorkingElement.data_id)
            {
                // Throws if a data id has no working data or has more than one.
                WorkingData matchingWorkingData = workingData.Single(d => d.Id == dataId);
                MapWorkingData(cdfWorkingElement, matchingWorkingData);
            }
        }

        private static void MapWorkingData(WorkingElement workingElement, WorkingData workingData)
        {
            // Guards keep the list copies below from failing when either side holds null.
            if (workingElement.WorkingData == null)
            {
                workingElement.WorkingData = new List<WorkingData>();
            }

            if (workingData.WorkingElements == null)
            {
                workingData.WorkingElements = new List<WorkingElement>();
            }

            // Each side gets a fresh list made of its earlier items plus the new partner, so the
            // link exists in both directions. If a data id is repeated, the pair is added twice.
            workingElement.WorkingData = new List<WorkingData>(workingElement.WorkingData) { workingData };
            workingData.WorkingElements = new List<WorkingElement>(workingData.WorkingElements) { workingElement };
        }
    }
}

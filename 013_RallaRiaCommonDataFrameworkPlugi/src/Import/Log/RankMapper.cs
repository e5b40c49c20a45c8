/*
 * Maps protobuf ranks to object-model Ranks, attaching to each the working elements named by its
 * element ids, together with all their descendants, and the working data those elements carry.
 * Each rank gets a stream from the supplied factory and then becomes the ParentRank of its
 * elements. A null rank list gives an empty list.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel.Models.Protobuf;
    using Converters;
    using Extensions;
    using ObjectModel.Log;
    using Representation.RepresentationSystem;

    public class RankMapper : IRankMapper
    {
        private readonly IOffsetMapper _offsetMapper;

        public RankMapper() : this(new OffsetMapper())
        {
        }

        public RankMapper(IOffsetMapper offsetMapper)
        {
            _offsetMapper = offsetMapper;
        }

        public List<Rank> Map(IEnumerable<ProtoRank> ranks, List<WorkingElement> workingElements, IStreamFactory streamFactory)
        {
            return ranks == null
                ? new List<Rank>()
                : ranks.Select(x => Map(x, workingElements, streamFactory)).ToList();
        }

        private Rank Map(ProtoRank rank, IEnumerable<WorkingElement> workingElements, IStreamFactory streamFactory)
        {
            // Materialized once because it feeds both WorkingElements and WorkingData and is
            // iterated again to set ParentRank.
            var rankWorkingElements = GetWorkingElements(rank, workingElements).ToList();

            var resultRank = new Rank
            {
                Id = rank.rank_id,
                LocalCenter = _offsetMapper.Map(rank.local_center_mm),
                Width = VariableNumberConverter.Convert(rank.width_m, RepresentationInstanceList.vrEquipmentWidth, "m"),
                WorkingElements = rankWorkingElements,
                WorkingData = GetWorkingData(rankWorkingElements)
            };

            // The stream is created once the rank has its id, center, width, elements and working
            // data, but before the elements point back to it. An element named by two ranks ends
            // up with the later rank as its ParentRank.
            resultRank.Stream = streamFactory.CreateRankStream(resultRank);
            foreach (var workingElement in rankWorkingElements)
            {
                workingElement.ParentRank = resultRank;
            }

            return resultRank;
        }

        private List<WorkingData> GetWorkingData(IEnumerable<WorkingElement> rankWorkingElements)
        {
            // Elements with null WorkingData are skipped; the rest are flattened and reduced to
            // one entry per Id.
            return rankWorkingElements
                .Where(e => e.WorkingData != null)
                .SelectMany(x => x.WorkingData)
                .DistinctBy(d => d.Id)
                .ToList();
        }

        private static IEnumerable<WorkingElement> GetWorkingElements(ProtoRank rank, IEnumerable<WorkingElement> workingElements)
        {
            // Matches by casting each element's Id to uint and checking the rank's element ids,
            // then expands every match into itself and its descendants.
            return workingElements.Where(e => rank.element_id.Contains((uint) e.Id)).SelectMany(GetElements);
        }

        /// <summary>
        /// Depth-first with each parent before its children: an element A with children B (which
        /// has child C) and D gives A, B, C, D.
        /// </summary>
        private static IEnumerable<WorkingElement> GetElements(WorkingElement workingElement)
        {
            var workingElements = new List<WorkingElement> {workingElement};

            if (workingElement.ChildElements == null)
            {
                return workingElements;
            }

            foreach (var child in workingElement.ChildElements)
            {
                workingElements.AddRange(GetElements(child));
            }

            return workingElements;
        }
    }
}

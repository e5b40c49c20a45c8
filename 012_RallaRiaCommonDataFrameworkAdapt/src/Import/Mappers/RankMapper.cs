/*
 * Builds the single Rank for imported log data, attaching the given working elements and working
 * data and taking its width from the frame's implement width.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System.Collections.Generic;
    using RallaRia.Representation.RepresentationSystem;
    using ObjectModel.Log;

    public class RankMapper : IRankMapper
    {
        /// <summary>
        /// An iterator method, so nothing is built until the result is enumerated, and it always
        /// yields exactly one rank; a null frame leaves Width null.
        /// </summary>
        public IEnumerable<Rank> Map(Frame frame, IEnumerable<WorkingData> workingData, IEnumerable<WorkingElement> workingElements)
        {
            // The local center is fixed at zero lateral, inline and vertical offset in metres, and
            // the stream starts with no data items.
            var rank = new Rank
            {
                Stream = new RankStream
                {
                    DataItems = new List<RankItem>()
                },
                WorkingElements = workingElements,
                WorkingData = workingData,
                Width = frame?.ImplementWidth,
                LocalCenter = new Offset
                {
                    LateralOffset = new VariableNumber("vrLateralOffset", "m", 0d),
                    InlineOffset = new VariableNumber("vrInlineOffset", "m", 0d),
                    Height = new VariableNumber("vrVerticalOffset", "m", 0d)
                }
            };

            yield return rank;
        }
    }
}

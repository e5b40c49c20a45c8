/*
 * Builds an equipment configuration group from a list of frames and adds the group to the catalog.
 * The frames are first ordered with tracking frames first. Inline frames follow, sorted by inline
 * offset when every inline frame has one. Each frame is then passed to the configuration mapper
 * together with the frame after it, giving one configuration per ordered frame.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.UnitSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class EquipmentConfigurationGroupMapper : IEquipmentConfigurationGroupMapper
    {
        private readonly IEquipmentConfigurationMapper _equipmentConfigurationMapper;

        public EquipmentConfigurationGroupMapper() : this(new EquipmentConfigurationMapper())
        {
        }

        public EquipmentConfigurationGroupMapper(IEquipmentConfigurationMapper equipmentConfigurationMapper)
        {
            _equipmentConfigurationMapper = equipmentConfigurationMapper;
        }

        public EquipmentConfigurationGroup Map(List<Frame> frames, Guid sessionContextId, Catalog catalog)
        {
            if (frames == null)
            {
                return null;
            }

            var equipmentConfigurationGroup = new EquipmentConfigurationGroup();

            var orderedFrames = OrderedFrames(frames);

            // The last frame gets a null next frame. For example, ordered frames [T, I1, I2] give
            // the pairs (T, I1), (I1, I2) and (I2, null).
            for (var i = 0; i < orderedFrames.Count(); i++)
            {
                var frame = orderedFrames[i];
                Frame nextFrame = null;
                if (orderedFrames.Count > (i + 1))
                {
                    nextFrame = orderedFrames[(i + 1)];
                }

                var equipmentConfiguration = _equipmentConfigurationMapper.Map(frame, nextFrame, sessionContextId,
                    catalog);

                equipmentConfigurationGroup.EquipmentConfigurations.Add(equipmentConfiguration);
            }

            catalog.AddToCollection(equipmentConfigurationGroup);

            return equipmentConfigurationGroup;
        }

        /// <summary>
        /// Frames of any type other than tracking or inline are dropped. Tracking frames keep their
        /// input order.
        /// </summary>
        private static List<Frame> OrderedFrames(List<Frame> frames)
        {
            var trackingFrames = frames.Where(x => x.FrameType == FrameType.TrackingFrame).ToList();

            var inlineFrames = frames.Where(x => x.FrameType == FrameType.InlineFrame).ToList();

            // With no inline frames, only the tracking frames are returned.
            if (!inlineFrames.Any())
            {
                return trackingFrames;
            }

            var firstInlineFrame = inlineFrames.First();

            // Without an inline offset on every inline frame, inline frames keep their input
            // order.
            if (inlineFrames.Any(x => x.ReceiverOffset == null || x.ReceiverOffset.InlineOffset == null))
            {
                inlineFrames.InsertRange(0, trackingFrames);
                return inlineFrames;
            }

            // Every inline offset gets the first inline frame's source unit as its target, so the
            // sort compares values in one unit rather than raw numbers in mixed units.
            UnitOfMeasure targetUom = firstInlineFrame.ReceiverOffset.InlineOffset.SourceUnitOfMeasure;
            inlineFrames.ForEach(x => x.ReceiverOffset.InlineOffset.SetTarget(targetUom));

            // The sort is ascending, so the smallest inline offset comes first. LINQ OrderBy is
            // stable, so equal offsets keep their input order.
            var orderedInlineFrames = inlineFrames.OrderBy(x => x.ReceiverOffset.InlineOffset.TargetValue).ToList();

            // Tracking frames are placed ahead of the sorted inline frames, matching the unsorted
            // branch.
            orderedInlineFrames.InsertRange(0, trackingFrames);

            return orderedInlineFrames;
        }

    }
}

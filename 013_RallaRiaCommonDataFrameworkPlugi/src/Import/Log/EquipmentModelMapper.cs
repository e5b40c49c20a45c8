/*
 * Maps a protobuf equipment model into the object model by mapping its GPS units and frames
 * separately, then linking them both ways with the IDs in the protobuf source. The links are made
 * only after both collections exist, because each side needs the other's mapped objects. The
 * working state source is converted as well, and a null model gives null.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel.Models.Protobuf;
    using Extensions;
    using ObjectModel.Log;
    using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;

    public class EquipmentModelMapper : IEquipmentModelMapper
    {
        private readonly IGpsMapper _gpsMapper;
        private readonly IFrameMapper _frameMapper;

        public EquipmentModelMapper()
            : this(new GpsMapper(), new FrameMapper())
        {
        }

        public EquipmentModelMapper(IGpsMapper gpsMapper, IFrameMapper frameMapper)
        {
            _gpsMapper = gpsMapper;
            _frameMapper = frameMapper;
        }

        public EquipmentModel Map(ProtoEquipmentModel equipmentModel, IStreamFactory streamFactory,
            ReferenceDataContext referenceDataContext, List<ProductAllocation> productAllocations, System.Guid sessionGuid)
        {
            if (equipmentModel == null)
            {
                return null;
            }

            var gpses = _gpsMapper.Map(equipmentModel.gps_units, streamFactory);
            var frames = _frameMapper.Map(equipmentModel.frames, streamFactory, referenceDataContext, productAllocations, sessionGuid);

            // Frames are linked to GPS units first, then GPS units to their parent frames. Neither
            // pass depends on the other's results.
            MapFrameGps(frames, gpses, equipmentModel.frames);
            MapGpsFrames(gpses, frames, equipmentModel.gps_units);

            return new EquipmentModel
            {
                WorkingStateSource = equipmentModel.working_state_source.ToCdf(),
                GPSUnits = gpses,
                Frames = frames
            };
        }

        private static void MapFrameGps(IEnumerable<Frame> frames, List<GPS> gpsUnits, List<ProtoFrame> protoFrames)
        {
            if (frames == null)
            {
                return;
            }

            foreach (var frame in frames)
            {
                // Frames are matched on frame_id cast to uint. A frame with no protobuf
                // counterpart keeps whatever GPS the frame mapper gave it, and duplicate IDs make
                // SingleOrDefault throw.
                var protoFrame = protoFrames.SingleOrDefault(f => (uint) f.frame_id == frame.Id);

                if (protoFrame != null)
                {
                    // When gps_id matches no mapped unit, GPS is set to null.
                    frame.GPS = gpsUnits.SingleOrDefault(g => g.Id == protoFrame.gps_id);
                }
            }
        }

        private static void MapGpsFrames(IEnumerable<GPS> gpsUnits, List<Frame> frames, List<ProtoGPS> protoGpses)
        {
            if (gpsUnits == null)
            {
                return;
            }

            foreach (var gpsUnit in gpsUnits)
            {
                var protoGps = protoGpses.SingleOrDefault(g => (uint) g.id == gpsUnit.Id);

                if (protoGps != null)
                {
                    // The same rule applies to parents: an unmatched parent_frame_id sets Frame to
                    // null.
                    gpsUnit.Frame = frames.SingleOrDefault(f => f.Id == protoGps.parent_frame_id);
                }
            }
        }
    }
}

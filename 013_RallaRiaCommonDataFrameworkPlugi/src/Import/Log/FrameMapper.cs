/*
 * Converts protobuf frame records from a log import into object-model Frame instances. The public
 * Map turns each ProtoFrame into a Frame and passes the shared stream factory, reference data,
 * product allocations and session GUID down to the working-function mapper. Offsets, connections,
 * working functions and ID generation are handled by injected collaborators. Numeric measurements
 * are wrapped as VariableNumbers in metres with a representation picked per field. After its
 * working functions are mapped, each Frame is set as their owning frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions;
using RallaRia.Representation.RepresentationSystem;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class FrameMapper : IFrameMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly IConnectionMapper _connectionMapper;
        private readonly IWorkingFunctionMapper _workingFunctionMapper;
        private readonly IIdGenerator _idGenerator;

        /// <summary>
        /// Wires the default collaborator implementations. The other constructor accepts
        /// substitutes, for example test doubles.
        /// </summary>
        public FrameMapper() : this(
            new OffsetMapper(),
            new ConnectionMapper(),
            new WorkingFunctionMapper(),
            new IdGenerator())
        {}

        public FrameMapper(
            IOffsetMapper offsetMapper, 
            IConnectionMapper connectionMapper, 
            IWorkingFunctionMapper workingFunctionMapper, 
            IIdGenerator idGenerator)
        {
            _offsetMapper = offsetMapper;
            _connectionMapper = connectionMapper;
            _workingFunctionMapper = workingFunctionMapper;
            _idGenerator = idGenerator;
        }

        /// <summary>
        /// A null sequence gives an empty list rather than null. Otherwise frames map one by one in
        /// input order, and all of them share the same context arguments.
        /// </summary>
        public List<Frame> Map(
            IEnumerable<ProtoFrame> frames,
            IStreamFactory streamFactory,
            ReferenceDataContext referenceDataContext,
            List<ProductAllocation> productAllocations,
            Guid sessionGuid)
        {
            if (frames == null)
                return new List<Frame>();

            return frames.Select(protoFrame => Map(protoFrame, streamFactory, referenceDataContext, productAllocations, sessionGuid)).ToList();
        }

        private Frame Map(
            ProtoFrame protoFrame, 
            IStreamFactory streamFactory,
            ReferenceDataContext referenceDataContext,
            List<ProductAllocation> productAllocations,
            Guid sessionGuid)
        {
            // Missing optional protobuf values fall back to defaults: in_row_configuration to
            // false, and row_count and turn_sensitivity to 0. LastModifiedDate and LastModified
            // are both filled from last_modified_date.
            var frame = new Frame
            {
                Id = protoFrame.frame_id,
                FrameType = protoFrame.frame_type.ToCdf(),
                SerialNumber = protoFrame.serial_number,
                Model = protoFrame.model,
                Description = protoFrame.description,
                OutOfBoxName = protoFrame.out_of_box_name,
                ReleaseDate = UnixTimeConverter.Convert(protoFrame.release_date),
                LastModifiedDate = UnixTimeConverter.Convert(protoFrame.last_modified_date),
                LastModified = UnixTimeConverter.Convert(protoFrame.last_modified_date),
                Comments = protoFrame.comments,
                EquipmentId = GetEquipmentId(protoFrame, sessionGuid),
                DropPoint = _offsetMapper.Map(protoFrame.drop_point_mm),
                ReceiverOffset = _offsetMapper.Map(protoFrame.receiver_offset_mm),
                FrontOffset = VariableNumberConverter.Convert(protoFrame.front_offset, RepresentationInstanceList.vrImplementFrontOffset, "m"),
                ImplementWidth = VariableNumberConverter.Convert(protoFrame.implement_width_m, RepresentationInstanceList.vrEquipmentWidth, "m"),
                ImplementLength = VariableNumberConverter.Convert(protoFrame.implement_length_m, RepresentationInstanceList.vrImplementLength, "m"),
                IsInRowConfiguration = protoFrame.in_row_configuration ?? false,
                PhysicalLength = VariableNumberConverter.Convert(protoFrame.physical_length_m, RepresentationInstanceList.vrImplementLength, "m"),
                PhysicalWidth = VariableNumberConverter.Convert(protoFrame.physical_width_m, RepresentationInstanceList.vrPhysicalImplementWidth, "m"),
                RowCount = protoFrame.row_count ?? 0,
                RowWidth = VariableNumberConverter.Convert(protoFrame.row_width_m, RepresentationInstanceList.vrRowWidth, "m"),
                TrackSpacing = VariableNumberConverter.Convert(protoFrame.track_spacing, RepresentationInstanceList.vrTrackSpacing, "m"),
                TurnRadius = GetTurnRadius(protoFrame),
                TurnSensitivity = protoFrame.turn_sensitivity ?? 0,
                Connections = _connectionMapper.Map(protoFrame.connections),
                WorkingFunctions = _workingFunctionMapper.Map(protoFrame.working_functions, streamFactory, referenceDataContext, productAllocations)
            };

            // This has to run after the initializer, because the Frame object does not exist until
            // then. The working-function mapper only gets protobuf data and context, not the
            // Frame, so the back reference is set here.
            MapWorkingFunctionFrame(frame.WorkingFunctions, frame);

            return frame;
        }

        private static void MapWorkingFunctionFrame(IEnumerable<WorkingFunction> workingFunctions, Frame frame)
        {
            // A null collection from the working-function mapper is tolerated and leaves nothing
            // to link.
            if (workingFunctions == null) 
                return;

            foreach (var workingFunction in workingFunctions)
            {
                workingFunction.Frame = frame;
            }
        }

        private static RallaRia.Representation.RepresentationSystem.VariableNumber GetTurnRadius(ProtoFrame protoFrame)
        {
            // Without a frame type no turn-radius representation can be chosen, so the turn radius
            // stays null.
            if (!protoFrame.frame_type.HasValue) return null;

            // Only FT_MACHINE uses the machine turn-radius representation. Every other frame type,
            // such as an implement, uses the implement representation.
            return protoFrame.frame_type.Value == EFrameType.FT_MACHINE
                ? VariableNumberConverter.Convert(protoFrame.turn_radius, RepresentationInstanceList.vrMachineTurnRadius, "m")
                : VariableNumberConverter.Convert(protoFrame.turn_radius, RepresentationInstanceList.vrImplementTurnRadius, "m");
        }

        private Guid GetEquipmentId(ProtoFrame protoFrame, Guid sessionGuid)
        {
            // A machine frame whose machine_id is set gets an ID built from that machine ID alone,
            // with no session GUID. Any other case, including a null frame_type, which compares
            // unequal to FT_MACHINE, uses frame_id together with the session GUID.
            return protoFrame.frame_type == EFrameType.FT_MACHINE && protoFrame.machine?.machine_id != null
                ? _idGenerator.Generate(protoFrame.machine.machine_id)
                : _idGenerator.Generate(protoFrame.frame_id, sessionGuid);
        }
    }
}

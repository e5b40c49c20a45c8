/*
 * Builds one harvest export and saves it as harvest.agdata in the given folder, returning the
 * path. The business, farm, field and region are chained by IDs, and the load points at the
 * region. The stream links to every object, carries the load-total message and holds the ten
 * samples. A context ties the stream to the load, and a group and log file hold the context inside
 * the saved archive. Reader and writer tests either read this file through ALReader or reopen it
 * with AgLVArchive to edit it.
 */
using System;
using System.IO;
using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader.Tests
{
    /// <summary>
    /// Builds a harvest export through the SDK stand-in: one field, one load and one harvest
    /// stream of ten one-second samples; samples 0-3 and 6-9 count area, 4-5 do not. Sample i
    /// logs a yield flow of 10 * i.
    /// </summary>
    internal static class HarvestLog
    {
        /// <summary>
        /// Fixed start time in UTC; tests compute sample offsets in seconds from it.
        /// </summary>
        public static readonly DateTime Start = new DateTime(2024, 9, 1, 12, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// dataDelaySeconds becomes the stream's controller data delay. With 1, the reader pairs
        /// each sample with the data logged one second later.
        /// </summary>
        public static string Write(string folder, double dataDelaySeconds)
        {
            var business = new AgLVObjMgmtBusiness { Name = "Grower" };
            var farm = new AgLVObjMgmtFarm { Name = "Home Farm", GrowerID = business.ObjectID };
            var field = new AgLVObjMgmtField { Name = "North", FarmID = farm.ObjectID };
            var region = new AgLVObjDataRegion { Name = "North 1", FieldID = field.ObjectID };
            var product = new AgLVObjMgmtProductHarvested { Name = "Corn", CropType = AgLVProductCropType.VAL_CROP_TYPE_CORN };
            // The load spans the ten seconds of samples and covers 5000, the same figure as the
            // stream's AreaCovered.
            var load = new AgLVObjDataLoad { Name = "Load 1", IsClosed = true, StartTime = Start, EndTime = Start.AddSeconds(10), TotalTime = TimeSpan.FromSeconds(10), CoverageArea = 5000, RegionID = region.ObjectID };

            var stream = new AgLVLogDataStream
            {
                OperationType = AgLVOperationType.agl_oper_harvesting,
                SampleInterval = 1,
                DeviceControllerDataDelay = TimeSpan.FromSeconds(dataDelaySeconds),
                AreaCovered = 5000
            };
            stream.LinkedObjects.Add(AgLVLogDataStreamObjectType.Business, business.ObjectID);
            stream.LinkedObjects.Add(AgLVLogDataStreamObjectType.Farm, farm.ObjectID);
            stream.LinkedObjects.Add(AgLVLogDataStreamObjectType.Field, field.ObjectID);
            stream.LinkedObjects.Add(AgLVLogDataStreamObjectType.Region, region.ObjectID);
            stream.LinkedObjects.Add(AgLVLogDataStreamObjectType.Product, product.ObjectID);
            // The load message carries 1000, which the reader test expects as the product's
            // reported quantity total.
            stream.LoadMsgValueList.Add(new AgLVLogLoadMsgValue { MessageID = Message(183), LoadDataValue = 1000 });
            for (int i = 0; i < 10; i++)
            {
                // Samples 0-3 and 6-9 are active; samples 4 and 5 are inactive.
                bool active = i < 4 || i > 5;
                var status = active ? AgLVLogSectionStatusType.ACTIVE : AgLVLogSectionStatusType.INACTIVE;
                var segment = new AgLVLogDSSampleSegment
                {
                    SectionNumber = 1,
                    SectionReportedStatus = status,
                    ActiveSwathWidth = 9,
                    SegmentInfo = new AgLVLogDSSegmentInfo { SectionNumber = 1, LeftEdgeYOffset = -4.5, RightEdgeYOffset = 4.5 }
                };
                // Sample i logs 10 * i on this channel, so sample 7 logs 70. The reader tests read
                // this value as GrainFlow.
                segment.SampleValueList.Add(new AgLVLogDSSampleValue { SampleValueInfo = new AgLVLogDSSampleValueInfo { MessageID = Message(87) }, DataValue = 10 * i });
                var sample = new AgLVLogDSSample
                {
                    TimeStamp = Start.AddSeconds(i),
                    Position = new AgLVGeodeticPoint(-93.0 + i * 0.0001, 42.0, 300),
                    Distance = 2,
                    AreaCount = active ? AgLVLogAreaCountStatusType.ACTIVE : AgLVLogAreaCountStatusType.INACTIVE,
                    ActiveSwathWidth = 9
                };
                sample.SampleSegmentList.Add(segment);
                stream.SampleList.Add(sample);
            }

            var context = new AgLVLogContext { LoadID = load.ObjectID, StartTime = Start };
            context.LogDataStreamList.Add(stream);
            var group = new AgLVLogGroup();
            group.LogContextList.Add(context);
            var logFile = new AgLVLogFile();
            logFile.LogGroupList.Add(group);

            var archive = new AgLVArchive();
            archive.Objects.AddRange(new AgLVObjBase[] { business, farm, field, region, product, load });
            archive.LogFiles.Add(logFile);
            // The single .agdata file in the folder is what ValidateFolder lists as the export.
            var path = Path.Combine(folder, "harvest.agdata");
            archive.Save(path);
            return path;
        }

        /// <summary>
        /// Builds a channel-type message ID carrying the given DDI value.
        /// </summary>
        private static AgLVMessageID Message(ushort ddi)
        {
            return new AgLVMessageID { MessageType = AgLVMessageIDType.CHANNEL_TYPE, DDIValue = ddi };
        }
    }
}

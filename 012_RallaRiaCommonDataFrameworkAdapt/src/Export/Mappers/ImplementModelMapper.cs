/*
 * Creates ADAPT device models for implements and registers them in the catalog. A setup implement
 * model is reused when the catalog already holds a model with its RallaRia id. A frame always
 * produces a new model, described by the frame's model text and identified by the given frame id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using ImplementModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementModel;
using Frame = RallaRia.CommonDataFramework.ObjectModel.Log.Frame;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ImplementModelMapper : IImplementModelMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public ImplementModelMapper() : this(new UniqueIdMapper())
        {
        }

        public ImplementModelMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        public List<DeviceModel> Map(List<ImplementModel> cdfImplementModels, Catalog catalog)
        {
            // A null list yields null, and null entries map to null.
            return cdfImplementModels?.Select(x => Map(x, catalog)).ToList();
        }

        public DeviceModel Map(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            var adaptDeviceModel = new DeviceModel {Description = frame.Model};
            adaptDeviceModel.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(uniqueFrameId));
            catalog.AddToCollection(adaptDeviceModel);

            return adaptDeviceModel;
        }

        public DeviceModel Map(ImplementModel cdfImplementModel, Catalog catalog)
        {
            if (cdfImplementModel == null)
            {
                return null;
            }

            // The reuse check compares Guid ids, but the Single call that follows matches by the
            // id's string form and throws unless exactly one model matches.
            if (catalog.DeviceModels.Select(x => x.Id.FindRallaRiaId()).Contains(cdfImplementModel.Id))
            {
                return catalog.DeviceModels.Single(x => x.Id.IsMatchingId(cdfImplementModel.Id.ToString()));
            }

            var adaptDeviceModel = new DeviceModel
            {
                Description = cdfImplementModel.Name
            };

            // Adding the new model to the catalog is what lets the reuse check above find it on
            // the next call with the same id.
            adaptDeviceModel.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfImplementModel.Id));
            catalog.AddToCollection(adaptDeviceModel);

            return adaptDeviceModel;
        }
    }
}

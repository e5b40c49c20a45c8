/*
 * Builds an EquipmentModel from an equipment configuration group by mapping its configurations to
 * frames and taking each frame's GPS as the GPS unit list.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class EquipmentModelMapper : IEquipmentModelMapper
    {
        private readonly IFrameMapper _frameMapper;

        public EquipmentModelMapper()
            : this(new FrameMapper())
        {
        }

        public EquipmentModelMapper(IFrameMapper frameMapper)
        {
            _frameMapper = frameMapper;
        }

        public EquipmentModel Map(Catalog catalog, Documents documents, EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            // A missing group or configuration list yields null instead of an empty model.
            if (equipmentConfigurationGroup == null || equipmentConfigurationGroup.EquipmentConfigurations == null)
            {
                return null;
            }

            var frames = _frameMapper.Map(catalog, equipmentConfigurationGroup.EquipmentConfigurations);

            // GPSUnits is a deferred projection with one entry per frame in frame order; if the
            // frame mapper returns null, GPSUnits is null too.
            return new EquipmentModel
            {
                Frames = frames,
                GPSUnits = frames != null ? frames.Select(x => x.GPS) : null
            };
        }
    }
}

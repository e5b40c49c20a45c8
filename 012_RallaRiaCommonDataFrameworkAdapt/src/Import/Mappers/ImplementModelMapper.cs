/*
 * Converts an ADAPT device model into a RallaRia implement model. The RallaRia id comes from the
 * model's compound identifier, the description becomes the name, and the caller supplies the
 * implement type.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;
    using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;

    public class ImplementModelMapper : IImplementModelMapper
    {
        public ImplementModel Map(DeviceModel implementModel, ImplementType implementType)
        {
            // A null device model gives a null result, not an empty implement model.
            if (implementModel == null)
            {
                return null;
            }

            return new ImplementModel
            {
                Id = CompoundIdentifierExtensions.FindRallaRiaId(implementModel.Id),
                Name = implementModel.Description,
                ImplementType = implementType
            };
        }
    }
}

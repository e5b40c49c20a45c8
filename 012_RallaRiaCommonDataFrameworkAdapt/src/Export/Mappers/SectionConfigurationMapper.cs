/*
 * Builds an ADAPT section configuration from a logged working element and registers the result in
 * the catalog. The width is always mapped, and the center offsets are mapped when present. The
 * rank's local center is taken into account when the parent rank provides one.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using WorkingElement = RallaRia.CommonDataFramework.ObjectModel.Log.WorkingElement;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class SectionConfigurationMapper : ISectionConfigurationMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public SectionConfigurationMapper() : this(new NumericRepresentationValueMapper())
        {
        }

        public SectionConfigurationMapper(INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public SectionConfiguration Map(WorkingElement workingElement, Catalog catalog)
        {
            if (workingElement == null)
            {
                return null;
            }

            var sectionInformation = new SectionConfiguration
            {
                SectionWidth = _numericRepresentationValueMapper.Map(workingElement.Width)
            };

            // Without a center offset, the inline and lateral offsets stay unset.
            if (workingElement.CenterOffset != null)
            {
                // When the parent rank has a local center, each offset is the element's own offset
                // combined through Add with the rank's matching local center component. Otherwise
                // the element's offsets are used as they are.
                if (workingElement.ParentRank != null && workingElement.ParentRank.LocalCenter != null)
                {
                    sectionInformation.InlineOffset =
                        _numericRepresentationValueMapper.Map(workingElement.CenterOffset.InlineOffset.Add(workingElement.ParentRank.LocalCenter.InlineOffset));
                    sectionInformation.LateralOffset =
                        _numericRepresentationValueMapper.Map(workingElement.CenterOffset.LateralOffset.Add(workingElement.ParentRank.LocalCenter.LateralOffset));
                }
                else
                {
                    sectionInformation.InlineOffset = _numericRepresentationValueMapper.Map(workingElement.CenterOffset.InlineOffset);
                    sectionInformation.LateralOffset = _numericRepresentationValueMapper.Map(workingElement.CenterOffset.LateralOffset);
                }
            }

            // The section is added to the catalog even when no offsets were set.
            catalog.AddToCollection(sectionInformation);

            return sectionInformation;
        }
    }
}

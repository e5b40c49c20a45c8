/*
 * Converts framework fields into ADAPT fields in a catalog, returning the catalog's existing field
 * when one already carries the field's id. A new field gets its area, name, farm reference and one
 * modification time scope. It then gets a unique id from the field's Guid, and its prescription
 * layers are handed to the prescription mapper together with the new ADAPT field. Only then is the
 * field added to the catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;
using CdfField = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IPrescriptionMapper _prescriptionMapper;
        /// <summary>
        /// Created in the constructor rather than injected, so the injecting constructor cannot
        /// replace it.
        /// </summary>
        private readonly TimeScopeMapper _timeScopeMapper;

        public FieldMapper() : this(new UniqueIdMapper(), new NumericRepresentationValueMapper(), new FarmMapper(), new PrescriptionMapper())
        {
        }

        public FieldMapper(IUniqueIdMapper uniqueIdMapper, INumericRepresentationValueMapper numericRepresentationValueMapper,
            IFarmMapper farmMapper, IPrescriptionMapper prescriptionMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _farmMapper = farmMapper;
            _prescriptionMapper = prescriptionMapper;
            _timeScopeMapper = new TimeScopeMapper();
        }

        /// <summary>
        /// A null list gives null, not an empty list, and null fields map to null entries that stay
        /// in the result.
        /// </summary>
        public List<Field> Map(List<CdfField> cdfFields, Catalog catalog)
        {
            return cdfFields?.Select(x => Map(x, catalog)).ToList();
        }

        public Field Map(CdfField field, Catalog catalog)
        {
            if (field == null) { return null; }
            // Single throws unless exactly one catalog field matches the id string.
            if (catalog.Fields.Select(x => x.Id.FindRallaRiaId()).Contains(field.Id))
            {
                return catalog.Fields.Single(x => x.Id.IsMatchingId(field.Id.ToString()));
            }

            // Guidance groups start empty. The only time scope comes from the last-modified time,
            // with the Modification date context.
            var adaptField = new Field()
            {
                Area = _numericRepresentationValueMapper.Map(field.Area),
                Description = field.Name,
                FarmId = MapFarm(field, catalog),
                GuidanceGroupIds = new List<int>(),
                TimeScopes = MapTimescopes(field.LastModified, catalog)
            };

            adaptField.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(field.Id));

            // Runs after the unique id is set but before the field enters the catalog, so the
            // prescription mapper sees a field that already has its id.
            _prescriptionMapper.Map(field.PrescriptionLayers, adaptField, catalog);

            catalog.AddToCollection(adaptField, null);

            return adaptField;
        }

        private List<TimeScope> MapTimescopes(DateTime lastModified, Catalog catalog)
        {
            var timeScope = _timeScopeMapper.Map(lastModified, catalog, DateContextEnum.Modification);
            return new List<TimeScope> { timeScope };
        }

        /// <summary>
        /// The farm mapper is given the field's Farm when present and otherwise the field's Client.
        /// Its result supplies the farm reference id, or 0 when it returns null.
        /// </summary>
        private int MapFarm(CdfField field, Catalog catalog)
        {
            var farm = field.Farm != null ? _farmMapper.Map(field.Farm, catalog) : _farmMapper.Map(field.Client, catalog);
            if (farm != null)
            {
                return farm.Id.ReferenceId;
            }

            return 0;
        }
    }
}

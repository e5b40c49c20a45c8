/*
 * Maps ADAPT fields to fields by walking catalog references: the field's FarmId selects the farm,
 * and that farm's GrowerId selects the grower. Farm, grower, area and prescription layers each go
 * to their own injected mapper. The last-modified time is taken from the field's time scopes when
 * it has any.
 */
using System.Collections.Generic;
using System.Linq;
using AdaptFarm = AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm;
using AdaptField = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;
using AdaptGrower = AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IPrescriptionMapper _prescriptionMapper;

        public FieldMapper()
            : this(new FarmMapper(), new ClientMapper(), new VariableNumberMapper(), new PrescriptionMapper())
        {
        }

        public FieldMapper(IFarmMapper farmMapper, IClientMapper clientMapper, IVariableNumberMapper variableNumberMapper, IPrescriptionMapper prescriptionMapper)
        {
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
            _variableNumberMapper = variableNumberMapper;
            _prescriptionMapper = prescriptionMapper;
        }

        public List<Field> Map(Catalog catalog, List<AdaptField> fields)
        {
            if (fields == null)
            {
                return new List<Field>();
            }
            
            // A null list returns an empty list; null entries in the list become null elements.
            return fields.Select(x => Map(catalog, x)).ToList();
        }

        public Field Map(Catalog catalog, AdaptField field)
        {
            if (field == null)
            {
                return null;
            }

            // Farm and grower are resolved before the field is built; a missing catalog list or an
            // unmatched id leaves them null, and the farm and client mappers then receive null.
            var adaptFarm = GetFarmForField(catalog, field.FarmId);
            var adaptGrower = GetGrowerForFarm(catalog, adaptFarm);

            var jdField = new Field
            {
                Id = field.Id.FindRallaRiaId(),
                Name = field.Description,
                Farm = _farmMapper.Map(catalog, adaptFarm),
                Client = _clientMapper.Map(adaptGrower),
                Area = _variableNumberMapper.Map(field.Area),
                PrescriptionLayers = _prescriptionMapper.Map(field, catalog)
            };

            // LastModified is assigned only when time scopes exist; otherwise the Field keeps its
            // default value.
            if (field.TimeScopes != null && field.TimeScopes.Any())
            {
                jdField.LastModified = field.TimeScopes.GetLastModified();
            }

            return jdField;
        }

        private AdaptFarm GetFarmForField(Catalog catalog, int? farmId)
        {
            // Returns null when the catalog has no farm list or no farm matches; duplicate
            // reference ids make SingleOrDefault throw.
            return catalog.Farms != null ? catalog.Farms.SingleOrDefault(x => x.Id.ReferenceId == farmId) : null;
        }

        private AdaptGrower GetGrowerForFarm(Catalog catalog, AdaptFarm farm)
        {
            if (farm == null || catalog.Growers == null)
            {
                return null;
            }

            // The grower is reached through the farm, not the field, so a field without a
            // resolvable farm also gets no client.
            return catalog.Growers.SingleOrDefault(x => x.Id.ReferenceId == farm.GrowerId);
        }
    }
}

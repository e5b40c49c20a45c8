/*
 * Maps an operator to an ADAPT person role. It reuses the role already in the catalog for the same
 * person when there is one. Otherwise it creates an operator role linked to the person returned by
 * the person mapper.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PersonRoleMapper : IPersonRoleMapper
    {
        private readonly IPersonMapper _personMapper;

        public PersonRoleMapper() : this(new PersonMapper())  {}

        public PersonRoleMapper(IPersonMapper personMapper)
        {
            _personMapper = personMapper;
        }

        public PersonRole Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Operator @operator, Catalog catalog)
        {
            // A null operator gives null, and the ?? makes creation happen only when the lookup
            // finds nothing.
            return @operator == null ? null : FindExistingPersonRole(@operator, catalog) ?? CreateAndAddPersonRole(@operator, catalog);
        }

        private PersonRole CreateAndAddPersonRole(RallaRia.CommonDataFramework.ObjectModel.Setup.Operator @operator, Catalog catalog)
        {
            var personRole = new PersonRole
            {
                Role = new AgGateway.ADAPT.ApplicationDataModel.Representations.EnumeratedValue
                {
                    Representation = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList
                        .dtPersonRole.ToModelRepresentation(),
                    Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList
                        .dtiPersonRoleOperator.ToModelEnumMember()
                },
                PersonId = MapPerson(@operator, catalog)
            };
            // The new role is registered in the catalog, but a later lookup finds it only if a
            // person with the operator's id is in catalog.Persons and that person's reference id
            // equals this role's PersonId.
            catalog.AddToCollection(personRole);
            return personRole;
        }

        private int MapPerson(RallaRia.CommonDataFramework.ObjectModel.Setup.Operator @operator, Catalog catalog)
        {
            var person = _personMapper.Map(@operator, catalog);
            // When the person mapper returns null, the role gets PersonId 0.
            return person?.Id.ReferenceId ?? 0;
        }

        private PersonRole FindExistingPersonRole(RallaRia.CommonDataFramework.ObjectModel.Setup.Operator @operator, Catalog catalog)
        {
            // Both SingleOrDefault calls throw when more than one person shares the operator id or
            // more than one role points at the matched person.
            Person matchingPerson = catalog.Persons.SingleOrDefault(x => x.Id.FindRallaRiaId() == @operator.Id);
            return matchingPerson != null ? catalog.PersonRoles.SingleOrDefault(x => x.PersonId == matchingPerson.Id.ReferenceId) : null;
        }
    }
}

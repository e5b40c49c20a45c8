/*
 * Turns operators into catalog persons and reuses any person whose RallaRia id already matches the
 * operator's id. When no person matches, a new one is made from the operator's name and id and
 * added to the catalog. Repeated mapping of the same operator therefore yields the same person.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PersonMapper : IPersonMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public PersonMapper() : this(new UniqueIdMapper())
        {
        }

        public PersonMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// Looks up before creating, so an operator already in the catalog is not added twice. A
        /// null operator gives null.
        /// </summary>
        public Person Map(Operator @operator, Catalog catalog)
        {
            var existingPerson = FindExistingPerson(@operator, catalog);
            return existingPerson ?? CreateAndAddPerson(@operator, catalog);
        }

        public List<Person> Map(List<Operator> operators, Catalog catalog)
        {
            // A null list gives null. A null operator in the list gives a null entry at the same
            // position.
            return operators?.Select(x => Map(x, catalog)).ToList();
        }

        private Person CreateAndAddPerson(Operator @operator, Catalog catalog)
        {
            if (@operator == null)
            {
                return null;
            }

            var person = new Person
            {
                CombinedName = @operator.Name
            };

            // Stores the operator id as a unique id, which is what FindExistingPerson later
            // matches on.
            person.Id.UniqueIds.Add(_uniqueIdMapper.Map(@operator.Id));
            catalog.AddToCollection(person);

            return person;
        }

        private Person FindExistingPerson(Operator @operator, Catalog catalog)
        {
            if (@operator == null)
            {
                return null;
            }

            // SingleOrDefault throws if two catalog persons share the same RallaRia id.
            return catalog.Persons.SingleOrDefault(x => x.Id.FindRallaRiaId() == @operator.Id);
        }
    }
}

/*
 * Converts ADAPT Person records into Operator setup objects that carry the id found by
 * FindRallaRiaId and one display name. A null list becomes an empty list, and a null person maps
 * to null.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class OperatorMapper : IOperatorMapper
    {
        public List<Operator> Map(List<Person> persons)
        {
            return persons == null ? new List<Operator>() : persons.Select(Map).ToList();
        }

        public Operator Map(Person person)
        {
            if (person == null) return null;

            return new Operator
            {
                Id = person.Id.FindRallaRiaId(),
                Name = GetName(person)
            };
        }

        /// <summary>
        /// A non-empty CombinedName wins. Otherwise first, middle and last names are joined with
        /// spaces, so "Ann", null, "Lee" gives "Ann  Lee", which the replace step turns into "Ann
        /// Lee".
        /// </summary>
        private static string GetName(Person person)
        {
            return string.IsNullOrEmpty(person.CombinedName) ? string.Format("{0} {1} {2}", person.FirstName, person.MiddleName, person.LastName).Replace("  ", " ").Trim() : person.CombinedName;
        }
    }
}

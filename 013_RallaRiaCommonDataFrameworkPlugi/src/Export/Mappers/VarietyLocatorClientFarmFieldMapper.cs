/*
 * Extracts the client, farm and field names and ids that apply to a tagged entity, formatting each
 * id as a braced GUID string. The entity's runtime type picks the path. A field fills its own pair
 * plus those of its directly linked farm and client, a farm fills its own plus its client's, and a
 * client fills only its own. Anything else, including null, yields a struct with all six strings
 * null.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class VarietyLocatorClientFarmFieldMapper
    {
        public UniqueEntityNameIdPairs GetClientFarmFieldPairs(UniqueEntity taggedEntity)
        {
            var field = taggedEntity as Field;
            if (field != null)
                return PopulateFromField(field);

            var farm = taggedEntity as Farm;
            if (farm != null)
                return PopulateFromFarm(farm);

            var client = taggedEntity as Client;
            if (client != null)
                return PopulateFromClient(client);

            return new UniqueEntityNameIdPairs();
        }

        private UniqueEntityNameIdPairs PopulateFromClient(Client client)
        {
            return new UniqueEntityNameIdPairs
            {
                ClientId = ToStringGuid(client.Id),
                ClientName = client.Name,
            };
        }

        private UniqueEntityNameIdPairs PopulateFromFarm(Farm farm)
        {
            var result = new UniqueEntityNameIdPairs();

            result.FarmId = ToStringGuid(farm.Id);
            result.FarmName = farm.Name;

            if (farm.Client != null)
            {
                result.ClientId = ToStringGuid(farm.Client.Id);
                result.ClientName = farm.Client.Name;
            }
            return result;
        }

        private UniqueEntityNameIdPairs PopulateFromField(Field field)
        {
            var result = new UniqueEntityNameIdPairs();

            result.FieldId = ToStringGuid(field.Id);
            result.FieldName = field.Name;

            // The client comes from the field's own Client link, not from field.Farm.Client. So a
            // field with no client link leaves ClientName and ClientId null even if its farm has a
            // client.
            if (field.Farm != null)
            {
                result.FarmName = field.Farm.Name;
                result.FarmId = ToStringGuid(field.Farm.Id);
            }

            if (field.Client != null)
            {
                result.ClientName = field.Client.Name;
                result.ClientId = ToStringGuid(field.Client.Id);
            }
            return result;
        }

        /// <summary>
        /// Format "B" gives 32 lowercase hex digits in 8-4-4-4-12 hyphenated groups inside braces,
        /// for example {3f2504e0-4f89-11d3-9a0c-0305e82c3301}.
        /// </summary>
        private string ToStringGuid(Guid guid)
        {
            return guid.ToString("B");
        }
    }

    /// <summary>
    /// This is a struct, so a default instance has every property null and copies are passed by
    /// value.
    /// </summary>
    public struct UniqueEntityNameIdPairs
    {
        public string ClientName { get; set; }

        public string ClientId { get; set; }

        public string FarmName { get; set; }

        public string FarmId { get; set; }

        public string FieldName { get; set; }

        public string FieldId { get; set; }
    }
}

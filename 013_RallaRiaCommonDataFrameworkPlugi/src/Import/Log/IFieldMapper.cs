/*
 * Builds a setup-model field from a card-model Field plus its Farm and Client. Field, Farm and
 * Client are aliases, and an alias takes precedence over the imported namespace, so the setup type
 * must be named through the CDFField alias.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using CDFField = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;
using Client = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Client;
using Farm = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Farm;
using Field = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Field;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IFieldMapper
    {
        CDFField Map(Field field, Farm farm, Client client);
    }
}

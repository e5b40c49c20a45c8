// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the JSON form of units, numbers and defined values.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using RallaRia.EIC.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    /// <summary>
    /// Writes units by code, representations by domain tag, and numbers and defined values by their
    /// representation, unit and value.
    /// </summary>
    public class RepresentationJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(UnitOfMeasure).IsAssignableFrom(objectType) || typeof(global::RallaRia.Representation.RepresentationSystem.Representation).IsAssignableFrom(objectType)
                || objectType == typeof(VariableNumber) || typeof(BaseNumber).IsAssignableFrom(objectType) || objectType == typeof(DefinedTypeValue);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JToken token;
            if (value is UnitOfMeasure) token = ((UnitOfMeasure)value).DomainID;
            else if (value is global::RallaRia.Representation.RepresentationSystem.Representation) token = ((global::RallaRia.Representation.RepresentationSystem.Representation)value).DomainTag;
            else if (value is VariableNumber)
            {
                var number = (VariableNumber)value;
                token = new JObject { ["r"] = number.Representation?.DomainId, ["u"] = number.SourceUnitOfMeasure?.DomainID, ["v"] = number.SourceValue };
            }
            else if (value is BaseNumber)
            {
                var number = (BaseNumber)value;
                token = new JObject { ["u"] = number.SourceUnitOfMeasure?.DomainID, ["v"] = number.SourceValue };
            }
            else
            {
                var defined = (DefinedTypeValue)value;
                token = new JObject { ["r"] = defined.Representation?.DomainTag, ["m"] = defined.EnumerationMember?.DomainTag };
            }
            token.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Null) return null;
            if (typeof(UnitOfMeasure).IsAssignableFrom(objectType)) return UnitSystemManager.Instance.UnitOfMeasures[(string)token];
            if (typeof(global::RallaRia.Representation.RepresentationSystem.Representation).IsAssignableFrom(objectType)) return RepresentationManager.Instance.Representations[(int)token];
            if (objectType == typeof(DefinedTypeValue))
            {
                var representation = RepresentationManager.Instance.Representations[(int)token["r"]] as DefinedRepresentation;
                var member = representation == null || token["m"].Type == JTokenType.Null ? null : representation.EnumerationMembers[(int)token["m"]];
                return new DefinedTypeValue(representation, member);
            }
            var unitCode = (string)token["u"];
            var unit = unitCode == null ? null : UnitSystemManager.Instance.UnitOfMeasures[unitCode];
            var baseNumber = new BaseNumber((double)token["v"], unit);
            if (objectType != typeof(VariableNumber)) return baseNumber;
            var representationId = (string)token["r"];
            return new VariableNumber(representationId == null ? null : RepresentationManager.Instance.Representations[representationId] as VariableRepresentation, baseNumber);
        }
    }
}

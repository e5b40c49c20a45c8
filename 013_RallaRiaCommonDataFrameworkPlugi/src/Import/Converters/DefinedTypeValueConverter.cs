/*
 * Builds card-model defined type values from representation-system data. The input is either an
 * existing defined value representation, or a representation plus a raw numeric value that is
 * looked up among that representation's enumeration members.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters
{
    public static class DefinedTypeValueConverter
    {
        public static List<DefinedTypeValue> Convert(List<DefinedValueRepresentation> representations)
        {
            // Null elements become null entries, but the list argument itself must be non-null.
            return representations.Select(Convert).ToList();
        }

        public static DefinedTypeValue Convert(DefinedValueRepresentation representation)
        {
            if (representation == null)
            {
                return null;
            }

            return new DefinedTypeValue(representation.Representation, representation.Value);
        }

        public static DefinedTypeValue Convert(RallaRia.Representation.RepresentationSystem.Representation representation, double value)
        {
            // Any representation that is not a DefinedRepresentation gives null.
            var definedRepresentation = representation as DefinedRepresentation;
            if (definedRepresentation == null)
            {
                return null;
            }

            // The value is first truncated to a long and matched against member domain tags, and
            // SingleOrDefault throws if two members share that tag. If no tag matches, the value
            // is reused as a zero-based position. For example, 2.7 looks for tag 2 and, failing
            // that, takes the third member.
            var enumerationMemberTag = (long)value;
            var member = definedRepresentation.EnumerationMembers.SingleOrDefault(e => e.DomainTag == enumerationMemberTag);
            if (member == null)
            {
                member = TryGetEnumerationMember(definedRepresentation.EnumerationMembers, (int)value);
            }

            if (member != null)
            {
                return new DefinedTypeValue(definedRepresentation, member);
            }

            return null;
        }

        private static EnumerationMember TryGetEnumerationMember(RepresentationCollection<EnumerationMember> enumerationMembers, int value)
        {
            // Negative positions, or positions at or past Count, give null. For example, with 3
            // members only 0 to 2 succeed.
            if (value < 0 || enumerationMembers.Count <= value)
            {
                return null;
            }

            return enumerationMembers.ElementAt(value);
        }
    }
}

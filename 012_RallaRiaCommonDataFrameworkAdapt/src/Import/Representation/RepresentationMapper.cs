/*
 * Looks up framework representations in the RepresentationManager singleton by ADAPT
 * representation code. Enumerated codes are looked up unchanged. Numeric codes go through two
 * fixed renames, or otherwise a suffix rewrite, before the lookup. Null input returns null.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;
using DefinedRepresentation = RallaRia.Representation.RepresentationSystem.DefinedRepresentation;
using VariableRepresentation = RallaRia.Representation.RepresentationSystem.VariableRepresentation;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public class RepresentationMapper : IRepresentationMapper
    {
        public DefinedRepresentation Map(EnumeratedRepresentation representation)
        {
            if (representation == null) return null;
            // The explicit cast throws InvalidCastException if the entry found is some other,
            // non-null representation type.
            return (DefinedRepresentation)RepresentationManager.Instance.Representations[representation.Code];
        }

        public VariableRepresentation Map(NumericRepresentation representation)
        {
            if (representation == null) return null;
            return (VariableRepresentation)GetCdfRepresentation(representation);
        }

        private static RallaRia.Representation.RepresentationSystem.Representation GetCdfRepresentation(AgGateway.ADAPT.ApplicationDataModel.Representations.Representation representation)
        {
            // These two codes map straight to fixed names and skip the suffix rewriting below.
            if(representation.Code == "vrYieldWetMassFlow")
            {
                return RepresentationManager.Instance.Representations["vrHarvestWetMassFlow"];
            }
            else if (representation.Code == "vrSeedRateMassActual")
            {
                return RepresentationManager.Instance.Representations["vrSeedRateMassMetered"];
            }

            var adaptRepCode = representation.Code;

            // Replace rewrites every occurrence of the word, not only the suffix. For example,
            // vrAppRateVolumeSetPoint becomes vrAppRateVolumeControl, and vrSeedRateActual becomes
            // vrSeedRateMeasured.
            if (representation.Code.EndsWith("SetPoint"))
            {
                adaptRepCode = representation.Code.Replace("SetPoint", "Control");
            }
            else if (representation.Code.EndsWith("Actual"))
            {
                adaptRepCode = representation.Code.Replace("Actual", "Measured");
            }

            return RepresentationManager.Instance.Representations[adaptRepCode];
        }
    }
}

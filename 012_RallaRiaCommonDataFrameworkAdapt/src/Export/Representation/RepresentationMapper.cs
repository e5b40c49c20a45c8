/*
 * Turns representation-system variable and defined representations into ADAPT numeric and
 * enumerated representations for export. A variable representation's domain id is rewritten to its
 * ADAPT counterpart and then looked up in the ADAPT representation manager, which decides its code
 * source. Defined representations copy code and description unchanged.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;
using AdaptRepresentation = AgGateway.ADAPT.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Representation
{
	public class RepresentationMapper : IRepresentationMapper
	{
		public NumericRepresentation Map(VariableRepresentation representation)
		{
			if (representation == null)
			{
				return null;
			}

			// Harvest wet mass flow is mapped by name to ADAPT yield wet mass flow. It takes the
			// ADAPT description and leaves CodeSource at its default.
			if (representation.DomainId == RepresentationInstanceList.vrHarvestWetMassFlow.DomainId)
			{
				NumericRepresentation retVal = new NumericRepresentation()
				{
					Code = AdaptRepresentation.RepresentationInstanceList.vrYieldWetMassFlow.DomainId,
					Description = AdaptRepresentation.RepresentationInstanceList.vrYieldWetMassFlow.Description
				};

				return retVal;
			}

			string domainId = representation.DomainId;
			// Suffix rewrite: an id ending in Measured or Metered gets Actual in place of that
			// word, and one ending in Control gets SetPoint; other ids pass through unchanged.
			if (domainId.EndsWith("Measured", System.StringComparison.Ordinal))
			{
				domainId = representation.DomainId.Replace("Measured", "Actual");
			}
			else if (domainId.EndsWith("Metered", System.StringComparison.Ordinal))
			{
				domainId = representation.DomainId.Replace("Metered", "Actual");
			}
			else if (domainId.EndsWith("Control", System.StringComparison.Ordinal))
			{
				domainId = representation.DomainId.Replace("Control", "SetPoint");
			}

			AdaptRepresentation.Representation adaptRep =
				AdaptRepresentation.RepresentationManager.Instance.Representations[domainId];

			NumericRepresentation numRetVal = new NumericRepresentation()
			{
				Code = domainId,
				Description = representation.Description,
				CodeSource = adaptRep != null
					? RepresentationCodeSourceEnum.ADAPT
					: RepresentationCodeSourceEnum.ADAPTCatalog
			};

			return numRetVal;
		}

		public EnumeratedRepresentation Map(DefinedRepresentation representation)
		{
			if (representation == null)
			{
				return null;
			}

			EnumeratedRepresentation retVal = new EnumeratedRepresentation()
			{
				Code = representation.DomainId,
				Description = representation.Description
			};

			return retVal;
		}
	}
}

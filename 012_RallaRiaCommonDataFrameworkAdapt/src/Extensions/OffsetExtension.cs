/*
 * Picks the offset whose representation code matches a given representation.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class OffsetExtension
	{
		public static NumericRepresentationValue GetOffset(this List<NumericRepresentationValue> offsets, AgGateway.ADAPT.ApplicationDataModel.Representations.Representation representation)
		{
			// A null list or no match gives null; SingleOrDefault throws if two offsets share the
			// code.
			return offsets?.SingleOrDefault(x => x.Representation.Code == representation.Code);
		}
	}
}

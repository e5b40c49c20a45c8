/*
 * Resolves a Guid or long identifier from a CompoundIdentifier's unique ids. It prefers an id of
 * the right IdType whose Source is RallaRiaIdentifier, then takes the first of that type, and
 * otherwise falls back to a value derived from ReferenceId.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class CompoundIdentifierExtensions
	{
		public static readonly string RallaRiaIdentifier = "http://www.maker.example";
		private static readonly IdGenerator Generator = new IdGenerator();

		public static Guid FindRallaRiaId(this CompoundIdentifier compoundIdentifier)
		{
			var guidIds = compoundIdentifier.UniqueIds.Where(x => x.IdType == IdTypeEnum.UUID).ToList();
			// SingleOrDefault throws if more than one UUID carries the RallaRiaIdentifier source.
			var id = guidIds.SingleOrDefault(x => x.Source == RallaRiaIdentifier) ?? guidIds.FirstOrDefault();
			// With no UUID, the shared IdGenerator derives the Guid from ReferenceId; new Guid
			// throws FormatException on malformed text.
			return id == null ? Generator.Generate(compoundIdentifier.ReferenceId) : new Guid(id.Id);
		}

		public static long FindRallaRiaLongId(this CompoundIdentifier compoundIdentifier)
		{
			var longIds = compoundIdentifier.UniqueIds.Where(x => x.IdType == IdTypeEnum.LongInt).ToList();
			var id = longIds.SingleOrDefault(x => x.Source == RallaRiaIdentifier) ?? longIds.FirstOrDefault();
			// A blank long id also falls back to ReferenceId; long.Parse throws on non-numeric
			// text.
			return id == null || string.IsNullOrWhiteSpace(id.Id) ? compoundIdentifier.ReferenceId : long.Parse(id.Id);
		}

		public static bool IsMatchingId(this CompoundIdentifier compoundIdentifier, string id)
		{
			// Compares against every unique id, ignoring IdType and Source.
			return compoundIdentifier.UniqueIds.Select(x => x.Id).Contains(id);
		}
	}
}

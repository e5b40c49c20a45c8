using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A unit of measure of a domain (see UnitDomain). Conversion is the unit's size in the
	/// domain's base unit, whose Conversion is 1.
	/// </summary>
	public class UnitOfMeasure : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int ID { get; set; }
		public string Abbrev { get; set; }
		public string Description { get; set; }
		public int? DomainID { get; set; }
		public double Conversion { get; set; }

		public UnitOfMeasure ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<UnitOfMeasure> ("Select * from UnitOfMeasure where ID = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public static UnitOfMeasure GetByAbbrev (string abbrev)
		{
			var list = Database.Instance.Query<UnitOfMeasure> ("Select * from UnitOfMeasure where Abbrev = ?", abbrev);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// Abbreviation of the domain's base unit, or an empty string when the domain has none.
		/// </summary>
		public static string GetBaseUnitByDomainID (int domainId)
		{
			var list = Database.Instance.Query<UnitOfMeasure> ("Select * from UnitOfMeasure where DomainID = ? and Conversion = 1", domainId);
			return list.Count > 0 ? list [0].Abbrev : string.Empty;
		}

		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		public void Update ()
		{
			Database.Instance.Update (this);
		}

		public void Delete ()
		{
			Database.Instance.Delete (this);
		}
	}
}

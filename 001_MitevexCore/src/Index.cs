namespace Mitevex.Core
{
	/// <summary>
	/// Row and column of a cell in the sampling grid. Two indexes are equal when both numbers
	/// match, so a copy made with new Index(row, col) finds its cell.
	/// </summary>
	public class Index
	{
		public int RowNumber { get; set; }
		public int ColNumber { get; set; }

		public Index (int rowNumber, int colNumber)
		{
			this.RowNumber = rowNumber;
			this.ColNumber = colNumber;
		}

		public override bool Equals (object obj)
		{
			var other = obj as Index;
			return other != null && other.RowNumber == RowNumber && other.ColNumber == ColNumber;
		}

		public override int GetHashCode ()
		{
			return RowNumber * 397 ^ ColNumber;
		}

		public static bool operator == (Index a, Index b)
		{
			return ReferenceEquals (a, null) ? ReferenceEquals (b, null) : a.Equals (b);
		}

		public static bool operator != (Index a, Index b)
		{
			return !(a == b);
		}
	}
}

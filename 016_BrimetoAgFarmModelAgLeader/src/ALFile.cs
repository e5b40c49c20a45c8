/*
 * Abstract base for AgLeader files: each starts selected with an empty property bag, and
 * subclasses implement Read to load content from a file reader into the shared summary.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
	using System.Collections.Generic;

	using global::AgLeader.VersaComponent;

	public abstract class ALFile : IFile
	{
		public abstract void Read(AgLVFileReader alFileReader, Summary summary, ALReaderSettings readerSettings);

		#region Constructors

		public ALFile()
		{
			this.IsSelected = true;
			this.Properties = new Dictionary<string, object>();
		}

		#endregion

		#region Public properties

		public string FileName { get; set; }


		public bool IsSelected { get; set; }


		public string Name { get; set; }


		public IDictionary<string, object> Properties { get; set; }

		#endregion
	}
}

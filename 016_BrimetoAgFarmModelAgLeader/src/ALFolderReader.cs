/*
 * Reads the selected AgLeader files into one summary, opening each read-only through a file reader
 * and handing it lazily created reader settings. The summary is finalized after every file is
 * read, and resources are also read when the context allows it.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
	using System;
	using System.Linq;
	using System.IO;
	using System.Collections.Generic;

	using global::AgLeader.VersaComponent;

	public class ALFolderReader : IFolderReader
	{
		#region Constructors

		public ALFolderReader()
		{
			this.Context = "";
			this.Folder = "";

			this.Files = new List<IFile>();
		}

		#endregion

		#region IFolderReader

		public string Context { set; get; }


		public IList<IFile> Files { get; private set; }


		public string Folder { get; private set; }


		/// <summary>
		/// Created on first access; ReadFiles casts it back to ALReaderSettings.
		/// </summary>
		public Settings UserSettings
		{
			get
			{
				if (this._readerSettings == null)
				{
					this._readerSettings = new ALReaderSettings();
				}

				return this._readerSettings;
			}
		}


		/// <summary>
		/// Returns true when at least one file was read without error; a cancellation skips
		/// finalization but keeps the current status, while any other exception, including a
		/// non-ALFile entry failing the cast, is logged and gives false.
		/// </summary>
		public bool ReadFiles(Summary summary)
		{
			bool status = false;
			try
			{
				DebugLog.Log("Reading files.");
				foreach (ALFile alFile in Files.Where(f => f.IsSelected))
				{
					using (FileStream fileStream = new FileStream(alFile.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						using (AgLVFileReader alFileReader = new AgLVFileReader(fileStream))
						{
							if (alFileReader != null)
							{
								alFile.Read(alFileReader, summary, (ALReaderSettings)this.UserSettings);
								status = true;

								// Resources are read only when the context names JaldaVik,
								// compared without regard to case.
								if (Helper.Contains(this.Context, "JaldaVik", StringComparison.OrdinalIgnoreCase))
								{
									ALExtensionSummary.ReadResources(summary, alFileReader);
								}
							}
						}
					}
				}

				summary.FinalizeSummary();
			}
			catch (CanceledException)
			{
				// Processing cancelled by user.
			}
			catch (Exception ex)
			{
				DebugLog.Log("[Exception]: {0}", ex.ToString());
				status = false;
			}

			GC.Collect();

			return status;
		}

		#endregion

		#region Private members and methods

		private ALReaderSettings _readerSettings;

		#endregion
	}
}

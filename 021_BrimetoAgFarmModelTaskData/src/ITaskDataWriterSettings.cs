/*
 * Declares the read-only options a task data writer is given: ISO version, prescription format,
 * compliance, merge, external-file and export flags, and the grid setup.
 */
using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.TaskData
{
	internal interface ITaskDataWriterSettings
	{
		IsoVersionMajorType IsoVersion
		{
			get;
		}

		RxFormat RxFormat
		{
			get;
		}

		bool IsoCompliant
		{
			get;
		}

		bool Merge
		{
			get;
		}

		bool ExternalFiles
		{
			get;
		}

		bool ExportObstacles
		{
			get;
		}

		bool ExportMachines
		{
			get;
		}

		RasterizationSetup RasterizationSetup
		{
			get;
		}
	}
}

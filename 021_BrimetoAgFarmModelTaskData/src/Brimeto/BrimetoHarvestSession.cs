using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
	/// <summary>
	/// A session containing harvest data from a Brimeto task
	/// </summary>
	internal class BrimetoHarvestSession : TaskDataLogSession
	{
		public BrimetoIsoTimeLog Log { get; private set; }
		public BrimetoLoadStatistics LoadStatistics { get; private set; }
		public BrimetoYieldCalibration YieldCalibration { get; private set; }

		/// <summary>
		/// Throws ArgumentException unless the session has exactly one log and that log is a
		/// Brimeto log.
		/// </summary>
		public BrimetoHarvestSession(TaskDataLogSession session, string loadFileFolder)
			: base(session)
		{
			if (session.Logs.Count() != 1)
				throw new ArgumentException("Session must only contain one log.", "session");

			var log = session.Logs.First() as BrimetoIsoTimeLog;
			if (log == null)
				throw new ArgumentException("Session log must be a Brimeto log", "session");

			Log = log;
			// Calibration and load statistics are optional: any failure leaves them null instead
			// of failing the session.
			SetYieldCalibration(log);
			SetLoadStatistics(log, loadFileFolder);
		}

		private void SetYieldCalibration(BrimetoIsoTimeLog log)
		{
			try
			{
				var xml = log.GetYieldCalibrationXml();
				if (!string.IsNullOrEmpty(xml))
				{
					var doc = XDocument.Parse(xml);
					YieldCalibration = new BrimetoYieldCalibration(doc.Root);
				}
			}
			catch (Exception)
			{
				YieldCalibration = null;
			}
		}

		private void SetLoadStatistics(BrimetoIsoTimeLog log, string loadFileFolder)
		{
			try
			{
				// Try to find the load statistics XML
				// Example name from: ISO-XML\GrainCart\TASKDATA\TASKDATA.XML
				//    0000: 2222 2222 2222 2222 2222 2221 0001 0001 0118 0100: Load-10-07-17-1502.xml
				var filename = log.GetLoadFilename();
				if (!string.IsNullOrEmpty(filename))
				{
					var path = log.Element.DocumentPath();
					// Assumes the document path ends in "TASKDATA"; those 8 characters are
					// replaced with "AgGPS".
					path = path.Substring(0, path.Length - 8); // Cut off "TASKDATA"
					path += "AgGPS";
					path = Path.Combine(path, "data", loadFileFolder);
					filename = Path.Combine(path, filename);
					if (File.Exists(filename))
					{
						// SetBaseUri lets BrimetoLoadStatistics take the file name from the
						// element's BaseUri.
						var doc = XDocument.Load(filename, LoadOptions.SetBaseUri);
						LoadStatistics = new BrimetoLoadStatistics(doc.Root);
					}
				}
			}
			catch (Exception)
			{
				LoadStatistics = null;
			}
		}
	}
}

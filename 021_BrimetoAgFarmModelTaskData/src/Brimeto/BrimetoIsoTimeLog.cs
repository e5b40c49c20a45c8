/*
 * Exposes the extra data read by BrimetoIsoTimeMask: the Z attribute as a load file name and the
 * yield_calibration element as XML text. Both getters return null when the time mask is null or of
 * another type.
 */
namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
    internal class BrimetoIsoTimeLog : IsoTimeLog
    {
        public string GetLoadFilename()
        {
            if (TimeMask is BrimetoIsoTimeMask)
            {
                return ((BrimetoIsoTimeMask)TimeMask).LoadFile;
            }

            return null;
        }

        public string GetYieldCalibrationXml()
        {
            if (TimeMask is BrimetoIsoTimeMask)
            {
                return ((BrimetoIsoTimeMask)TimeMask).YieldCalibration;
            }

            return null;
        }
    }
}

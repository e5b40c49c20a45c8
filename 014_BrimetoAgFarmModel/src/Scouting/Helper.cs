/*
 * Converts any value to a double, returning 0 for null, empty or unparsable text.
 */
namespace Brimeto.Ag.FarmModel.Scouting
{
    public class Helper
    {
        public static double ToDouble(object obj)
        {
            double x;

            if (obj != null && obj.ToString().Length > 0)
            {
                // The single-argument TryParse uses the current culture's number format.
                if (double.TryParse(obj.ToString(), out x))
                    return x;
            }
            return 0;
        }
    }
}

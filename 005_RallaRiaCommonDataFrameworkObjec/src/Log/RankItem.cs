/*
 * One logged rank position, stamped at construction with the time since the session started; its
 * points and measures are filled in afterwards.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The position of a rank at one moment.
    /// </summary>
    public class RankItem
    {
        public RankItem(int sessionElapsedTime)
        {
            SessionElapsedTime = sessionElapsedTime;
        }

        /// <summary>
        /// The constructor takes an int, but the property is a long. Values set directly can exceed
        /// int range; constructed values cannot.
        /// </summary>
        public long SessionElapsedTime { get; set; }

        public Point Center { get; set; }

        public Point Left { get; set; }

        public Point Right { get; set; }

        public VariableNumber Distance { get; set; }

        public VariableNumber Elevation { get; set; }

        public VariableNumber ImplementHeading { get; set; }
    }
}

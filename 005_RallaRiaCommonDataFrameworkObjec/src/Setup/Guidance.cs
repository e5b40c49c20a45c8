/*
 * Groups the four kinds of guidance track in separate lists; there is no constructor, so each list
 * stays null until it is assigned.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The guidance tracks of a setup.
    /// </summary>
    public class Guidance
    {
        public List<ABCurve> AbCurves { get; set; }

        public List<ABLine> ABLines { get; set; }

        public List<CircleTrack> CircleTracks { get; set; }

        public List<CurvedTrackedLine> CurvedTrackedLines { get; set; }
    }
}

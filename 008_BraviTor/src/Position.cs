/*
 * Reads a PTN element's attributes A, B and D into latitude, longitude and a status code. A null
 * element leaves zeros and sets HasPosition to false, which makes BaleRecord.IsValid reject the
 * record; HasPosition depends only on whether the element exists.
 */
namespace BraviTor
{
    using System.Xml.Linq;

    class Position
    {
        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        public int PositionStatus { get; private set; }
        public bool HasPosition { get; private set; }

        public Position(XElement pos)
        {
            if (pos != null)
            {
                Latitude = pos.GetDoubleAttribute("A");
                Longitude = pos.GetDoubleAttribute("B");
                PositionStatus = pos.GetIntAttribute("D");
            }

            HasPosition = pos != null;
        }
    }
}

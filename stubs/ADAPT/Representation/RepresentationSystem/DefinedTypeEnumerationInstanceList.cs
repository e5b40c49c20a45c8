// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    /// <summary>
    /// The enumeration members of the enumerated representations.
    /// </summary>
    public static class DefinedTypeEnumerationInstanceList
    {
        public static readonly EnumeratedMember dtiPersonRoleOperator = new EnumeratedMember("dtiPersonRoleOperator", 1, "Operator");

        public static readonly EnumeratedMember dtiRecordingStatusOn = new EnumeratedMember("dtiRecordingStatusOn", 2, "On");

        public static readonly EnumeratedMember dtiRecordingStatusOff = new EnumeratedMember("dtiRecordingStatusOff", 3, "Off");
    }
}

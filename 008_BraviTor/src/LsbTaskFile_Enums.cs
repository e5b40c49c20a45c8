/*
 * Kinds of log elements and bale records; LoadData switches on RecordType to attach bale drops to
 * bales.
 */
namespace BraviTor
{
    enum ElementType
    {
        ElementType_Device = 1,
        ElementType_BalerType,
        ElementType_Job,
        ElementType_CropType,
        ElementType_Bale,
    }

    enum RecordType
    {
        RecordType_Unknown = 0,
        RecordType_Stuffer,
        RecordType_Knotter,
        RecordType_BaleDrop,
        RecordType_MemoryDump,
    }
}

/*
 * Enumerates six file kinds, numbered from FIELD as 0 up to TASK as 5.
 */
namespace Brimeto.Ag.FarmModel.TMX
{

    public enum TMXFileType
    {
        FIELD = 0,
        IMPLEMENT,
        MATERIAL,
        VEHICLE,
        USER,
        TASK
    }

}

/*
 * Declares the protobuf enums used by the card's serialized messages. Each member's ProtoEnum
 * Value is the number written on the wire, and the C# constant carries the same number, so
 * changing or reusing a value would make stored data read back as a different member. Several
 * enums skip numbers or start above zero. C# lets any integer be cast into an enum type, so code
 * that switches over these values needs a branch for numbers no member names. The Name strings are
 * the schema identifiers and stay in step with the C# member names.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;


#region Designer generated code
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    /// <summary>
    /// Event kinds. ET_UNKNOWN is 0 and so also what default(EEventType) gives; the numbering skips
    /// 3, jumping from ET_BALE_DROP at 2 to ET_PLUNGER_EXTEND at 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEventType")]
    public enum EEventType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ET_UNKNOWN", Value = 0)]
        ET_UNKNOWN = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_FLAKE_FED", Value = 1)]
        ET_FLAKE_FED = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_BALE_DROP", Value = 2)]
        ET_BALE_DROP = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"ET_PLUNGER_EXTEND", Value = 4)]
        ET_PLUNGER_EXTEND = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"ET_BALE_MOISTURE_READING", Value = 5)]
        ET_BALE_MOISTURE_READING = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_BALE_TIE", Value = 6)]
        ET_BALE_TIE = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_WORK_OBSERVATION", Value = 7)]
        ET_WORK_OBSERVATION = 7,
    }

    /// <summary>
    /// Two device roles, frame at 0 and working function at 1. The DT_ prefix is shared with
    /// EDifferentialType, so the raw value 1 means DT_WORKING_FUNCTION here but DT_NO_DIFFERENTIAL
    /// there; only the enum type tells them apart.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDeviceType")]
    public enum EDeviceType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"DT_FRAME", Value = 0)]
        DT_FRAME = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"DT_WORKING_FUNCTION", Value = 1)]
        DT_WORKING_FUNCTION = 1,
    }

    /// <summary>
    /// Which axle an item sits on, with AL_UNDEFINED at 0 as the default value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EAxleLocation")]
    public enum EAxleLocation
    {
        [global::ProtoBuf.ProtoEnum(Name = @"AL_UNDEFINED", Value = 0)]
        AL_UNDEFINED = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"AL_FRONT_AXLE", Value = 1)]
        AL_FRONT_AXLE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"AL_REAR_AXLE", Value = 2)]
        AL_REAR_AXLE = 2,
    }

    /// <summary>
    /// Front or rear connection point; CP_UNDEFINED at 0 is what default(EConnectionPosition)
    /// gives.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EConnectionPosition")]
    public enum EConnectionPosition
    {
        [global::ProtoBuf.ProtoEnum(Name = @"CP_UNDEFINED", Value = 0)]
        CP_UNDEFINED = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"CP_FRONT", Value = 1)]
        CP_FRONT = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"CP_REAR", Value = 2)]
        CP_REAR = 2,
    }

    /// <summary>
    /// Hitch and coupling kinds, contiguous from 0 to 9. The front-mounted three-point hitch sits
    /// last at 9 rather than beside the other three-point kinds at 2 and 3, so a range test over 2
    /// to 3 does not catch it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EConnectionType")]
    public enum EConnectionType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"CT_UNDEFINED", Value = 0)]
        CT_UNDEFINED = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_TRACTOR_DRAWBAR", Value = 1)]
        CT_TRACTOR_DRAWBAR = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_THREE_POINT_HITCH_SEMI_MOUNTED", Value = 2)]
        CT_THREE_POINT_HITCH_SEMI_MOUNTED = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_THREE_POINT_HITCH_MOUNTED", Value = 3)]
        CT_THREE_POINT_HITCH_MOUNTED = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_HITCH_HOOK", Value = 4)]
        CT_HITCH_HOOK = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_CLEVIS_COUPLING", Value = 5)]
        CT_CLEVIS_COUPLING = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_PITON_TYPE_COUPLING", Value = 6)]
        CT_PITON_TYPE_COUPLING = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_CUNA_HITCH", Value = 7)]
        CT_CUNA_HITCH = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_BALL_HITCH", Value = 8)]
        CT_BALL_HITCH = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_THREE_POINT_HITCH_MOUNTED_FRONT", Value = 9)]
        CT_THREE_POINT_HITCH_MOUNTED_FRONT = 9,
    }

    /// <summary>
    /// Machine kinds numbered 0 to 17. Unlike most enums here, 0 is a real kind,
    /// ET_ROW_CROP_TRACTOR, so default(EEquipmentType) reads as a row-crop tractor, while the
    /// undefined kinds sit at 4 and 5. The ET_ prefix overlaps EEventType: raw value 7 is
    /// ET_COMBINE here but ET_WORK_OBSERVATION there.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEquipmentType")]
    public enum EEquipmentType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ET_ROW_CROP_TRACTOR", Value = 0)]
        ET_ROW_CROP_TRACTOR = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_TRACK_TRACTOR", Value = 1)]
        ET_TRACK_TRACTOR = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_ARTICULATED_TRACTOR", Value = 2)]
        ET_ARTICULATED_TRACTOR = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_TRACK_TRACTOR_4WD", Value = 3)]
        ET_TRACK_TRACTOR_4WD = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_UNDEFINED_VEHICLE_TYPE", Value = 4)]
        ET_UNDEFINED_VEHICLE_TYPE = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_UNDEFINED_EQUIPMENT", Value = 5)]
        ET_UNDEFINED_EQUIPMENT = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_TRACTOR", Value = 6)]
        ET_TRACTOR = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_COMBINE", Value = 7)]
        ET_COMBINE = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_SPRAYER", Value = 8)]
        ET_SPRAYER = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_SPREADER", Value = 9)]
        ET_SPREADER = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_SEEDER", Value = 10)]
        ET_SEEDER = 10,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_OTHER", Value = 11)]
        ET_OTHER = 11,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_PLANTER", Value = 12)]
        ET_PLANTER = 12,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_SLURRY_TANKER", Value = 13)]
        ET_SLURRY_TANKER = 13,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_TILLAGE", Value = 14)]
        ET_TILLAGE = 14,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_FORAGE_HARVESTER", Value = 15)]
        ET_FORAGE_HARVESTER = 15,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_BALER", Value = 16)]
        ET_BALER = 16,
        [global::ProtoBuf.ProtoEnum(Name = @"ET_COTTON_HARVESTER", Value = 17)]
        ET_COTTON_HARVESTER = 17,
    }

    /// <summary>
    /// Splits frames into machine at 1 and implement at 2, with FT_UNDEFINED at 0;
    /// EquipmentAssociation.equipment_type takes its values from this enum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EFrameType")]
    public enum EFrameType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"FT_UNDEFINED", Value = 0)]
        FT_UNDEFINED = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"FT_MACHINE", Value = 1)]
        FT_MACHINE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"FT_IMPLEMENT", Value = 2)]
        FT_IMPLEMENT = 2,
    }

    /// <summary>
    /// Crop input kinds start at 1 and no member is 0, so default(ECropInputType), which is 0,
    /// matches none of them, and Enum.IsDefined returns false for it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ECropInputType")]
    public enum ECropInputType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"CIT_Variety", Value = 1)]
        CIT_Variety = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"CIT_Fertilizer", Value = 2)]
        CIT_Fertilizer = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CIT_Chemical", Value = 3)]
        CIT_Chemical = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"CIT_ProductMix", Value = 4)]
        CIT_ProductMix = 4,
    }

    /// <summary>
    /// Marks a blob as compressed at 1 or uncompressed at 2; as in ECropInputType there is no 0
    /// member, so a default value names neither.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BlobType_E")]
    public enum BlobType_E
    {
        [global::ProtoBuf.ProtoEnum(Name = @"COMPRESSED", Value = 1)]
        COMPRESSED = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"UN_COMPRESSED", Value = 2)]
        UN_COMPRESSED = 2,
    }

    /// <summary>
    /// Correction kinds in one run from 0 to 9. DT_SF3 sits at 9, after DT_RTK at 8, instead of
    /// beside DT_SF1 at 5 and DT_SF2 at 6, so a range test from DT_SF1 to DT_SF2 misses DT_SF3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDifferentialType")]
    public enum EDifferentialType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"DT_UNDEFINED", Value = 0)]
        DT_UNDEFINED = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_NO_DIFFERENTIAL", Value = 1)]
        DT_NO_DIFFERENTIAL = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_NONJD_DIFFERENTIAL", Value = 2)]
        DT_NONJD_DIFFERENTIAL = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_JD_DIFFERENTIAL", Value = 3)]
        DT_JD_DIFFERENTIAL = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_WAAS_EGNOS", Value = 4)]
        DT_WAAS_EGNOS = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_SF1", Value = 5)]
        DT_SF1 = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_SF2", Value = 6)]
        DT_SF2 = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_RTK_X", Value = 7)]
        DT_RTK_X = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_RTK", Value = 8)]
        DT_RTK = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"DT_SF3", Value = 9)]
        DT_SF3 = 9,
    }

    /// <summary>
    /// Kinds of identifier attached to an event, contiguous from EIT_UNKNOWN at 0 to
    /// EIT_LOCATION_NAME at 8.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEventIdentifierType")]
    public enum EEventIdentifierType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_UNKNOWN", Value = 0)]
        EIT_UNKNOWN = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_DISPLAY_SERIAL_NUMBER", Value = 1)]
        EIT_DISPLAY_SERIAL_NUMBER = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_DOC_WORKID", Value = 2)]
        EIT_DOC_WORKID = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_DOC_SESSIONID", Value = 3)]
        EIT_DOC_SESSIONID = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_BALE_NUMBER", Value = 4)]
        EIT_BALE_NUMBER = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_FLAKE_INDEX", Value = 5)]
        EIT_FLAKE_INDEX = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_RFID_TAG", Value = 6)]
        EIT_RFID_TAG = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"EIT_LOADID", Value = 7)]
        EIT_LOADID = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"EIT_LOCATION_NAME", Value = 8)]
        EIT_LOCATION_NAME = 8,
    }

    /// <summary>
    /// Two members at 1 and 2 and none at 0, so default(EEnumeration) is an unnamed value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEnumeration")]
    public enum EEnumeration
    {
        [global::ProtoBuf.ProtoEnum(Name = @"FIRST_VALUE", Value = 1)]
        FIRST_VALUE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"SECOND_VALUE", Value = 2)]
        SECOND_VALUE = 2,
    }

    /// <summary>
    /// Reason a data epoch was recorded: a new location at 0, or a point interpolated for a
    /// work-state change at 1; being 0, DER_NEW_LOCATION is also the default value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDataEpochReason")]
    public enum EDataEpochReason
    {

        [global::ProtoBuf.ProtoEnum(Name = @"DER_NEW_LOCATION", Value = 0)]
        DER_NEW_LOCATION = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"DER_INTERPOLATED_FOR_WORKSTATE_CHANGE", Value = 1)]
        DER_INTERPOLATED_FOR_WORKSTATE_CHANGE = 1,
    }

    /// <summary>
    /// Wire form of material classification, numbered differently from the MaterialClassification
    /// model enum: MC_DRY is 1 here but Dry is 2 there, and MC_LIQUID is 3 but Liquid is 1. Casting
    /// the integer from one to the other would therefore turn MC_DRY into Liquid, so convert member
    /// by member; only MC_NONE and None share 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EMaterialClassification")]
    public enum EMaterialClassification
    {
        [global::ProtoBuf.ProtoEnum(Name = @"MC_NONE", Value = 0)]
        MC_NONE = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"MC_DRY", Value = 1)]
        MC_DRY = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"MC_GAS", Value = 2)]
        MC_GAS = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"MC_LIQUID", Value = 3)]
        MC_LIQUID = 3,
    }

    /// <summary>
    /// A single member at 0, so every default value reads as AS_MY_JD.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EAckSource")]
    public enum EAckSource
    {
        [global::ProtoBuf.ProtoEnum(Name = @"AS_MY_JD", Value = 0)]
        AS_MY_JD = 0,
    }

    /// <summary>
    /// Kinds of record within a file, numbered 1 to 7 with no 0 member, so a default value names no
    /// record kind.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EFileRecordType")]
    public enum EFileRecordType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"FRT_SESSION_CONTEXT", Value = 1)]
        FRT_SESSION_CONTEXT = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"FRT_CHUNK", Value = 2)]
        FRT_CHUNK = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"FRT_FILE_HEADER", Value = 3)]
        FRT_FILE_HEADER = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"FRT_FILE_FOOTER", Value = 4)]
        FRT_FILE_FOOTER = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"FRT_STREAM_CHUNKS", Value = 5)]
        FRT_STREAM_CHUNKS = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"FRT_ENTITY", Value = 6)]
        FRT_ENTITY = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"FRT_WORK_RESOURCE", Value = 7)]
        FRT_WORK_RESOURCE = 7,
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
#endregion

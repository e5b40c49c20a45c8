#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ica
{

    /// <summary>
    /// Holds one optional status code; while status is null, nothing is written for tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CombineStatus")]
    public class CombineStatus : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Status? status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// The wire values are 1, 2 and then 4 through 13, so no member carries 3 and none carries
        /// 0. A status that has not been set is therefore represented by the nullable property
        /// being null, not by a zero member. The Value in each ProtoEnum attribute is what goes on
        /// the wire, so members can be renamed but not renumbered.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Status")]
        public enum Status
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ENABLED_AND_WAITING_FOR_ISSUES", Value = 1)]
            ENABLED_AND_WAITING_FOR_ISSUES = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_CALCULATING_RECOMMENDATIONS", Value = 2)]
            ENGAGED_AND_CALCULATING_RECOMMENDATIONS = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_WAITING_FOR_SELECTED_RECOMMENDATION", Value = 4)]
            ENGAGED_AND_WAITING_FOR_SELECTED_RECOMMENDATION = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_PERFORMING_AUTO_ADJUST", Value = 5)]
            ENGAGED_AND_PERFORMING_AUTO_ADJUST = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_ANALYZING_CROP", Value = 6)]
            ENGAGED_AND_ANALYZING_CROP = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_WAITING_FOR_FEEDBACK", Value = 7)]
            ENGAGED_AND_WAITING_FOR_FEEDBACK = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_WAITING_FOR_NEW_ISSUES_FEEDBACK", Value = 8)]
            ENGAGED_AND_WAITING_FOR_NEW_ISSUES_FEEDBACK = 8,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_UNDOING_ALL", Value = 9)]
            ENGAGED_AND_UNDOING_ALL = 9,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_UNDOING_PREVIOUS", Value = 10)]
            ENGAGED_AND_UNDOING_PREVIOUS = 10,
            [global::ProtoBuf.ProtoEnum(Name = @"ENGAGED_AND_COMPLETED_OPTIMIZATION", Value = 11)]
            ENGAGED_AND_COMPLETED_OPTIMIZATION = 11,
            [global::ProtoBuf.ProtoEnum(Name = @"ABORTING", Value = 12)]
            ABORTING = 12,
            [global::ProtoBuf.ProtoEnum(Name = @"SESSION_PENDING", Value = 13)]
            SESSION_PENDING = 13
        }

        private Status? _status;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so it serializes to an empty message plus whatever extension data it
    /// holds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PrioritiesRequest")]
    public class PrioritiesRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Four optional unsigned weights at tags 1 to 4. Each one is omitted while null, so a reader
    /// can tell a weight that was never sent from one sent as 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Priorities")]
    public class Priorities : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"grain_loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? grain_loss
        {
            get { return _grain_loss; }
            set { _grain_loss = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"grain_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? grain_damage
        {
            get { return _grain_damage; }
            set { _grain_damage = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"grain_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? grain_quality
        {
            get { return _grain_quality; }
            set { _grain_quality = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"straw_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? straw_quality
        {
            get { return _straw_quality; }
            set { _straw_quality = value; }
        }

        private uint? _grain_loss;
        private uint? _grain_damage;
        private uint? _grain_quality;
        private uint? _straw_quality;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, like PrioritiesRequest, so its encoded body is empty unless it holds
    /// extension data.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"IssuesListRequest")]
    public class IssuesListRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Issues")]
    public class Issues : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated tag 1 without packing, so each element is written as its own tag and varint
        /// pair, and an empty list writes nothing. There is no setter, so protobuf-net fills this
        /// same list in place when reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"issue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<Issue> issue
        {
            get { return _issue; }
        }
        /// <summary>
        /// Created once per instance and never replaced, so callers add or remove items rather than
        /// assign a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Issue> _issue = new global::System.Collections.Generic.List<Issue>();
        /// <summary>
        /// Wire values run from 1 to 9 with no zero member. CurrentIssueFeedback.issue also uses
        /// this type, so changing a number here changes the meaning of both messages.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Issue")]
        public enum Issue
        {
            [global::ProtoBuf.ProtoEnum(Name = @"SEPERATOR_LOSS", Value = 1)]
            SEPERATOR_LOSS = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"SHOE_LOSS", Value = 2)]
            SHOE_LOSS = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"THRESHING_LOSS", Value = 3)]
            THRESHING_LOSS = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"STRAW_QUALITY", Value = 4)]
            STRAW_QUALITY = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"BROKEN_GRAIN", Value = 5)]
            BROKEN_GRAIN = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"CHAFF_OR_HUSKS", Value = 6)]
            CHAFF_OR_HUSKS = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"STRAW_PIECES_OR_COBS", Value = 7)]
            STRAW_PIECES_OR_COBS = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"UNTHRESHED_GRAIN", Value = 8)]
            UNTHRESHED_GRAIN = 8,
            [global::ProtoBuf.ProtoEnum(Name = @"TAILINGS", Value = 9)]
            TAILINGS = 9
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so it encodes to an empty body unless extension data is present.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CurrentRecommendationRequest")]
    public class CurrentRecommendationRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one optional unsigned index at tag 1, left out while null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RecommendationIndex")]
    public class RecommendationIndex : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? index
        {
            get { return _index; }
            set { _index = value; }
        }

        private uint? _index;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs an optional nested RecommendationDescription with an action and an unsigned value at
    /// tags 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Recommendation")]
    public class Recommendation : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"recommendation_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RecommendationDescription recommendation_description
        {
            get { return _recommendation_description; }
            set { _recommendation_description = value; }
        }
        /// <summary>
        /// This field starts at NONE (0), so a new Recommendation writes action 0 unless the caller
        /// assigns null. A message without tag 2 reads back as NONE, not null, because protobuf-net
        /// constructs the object first.
        /// </summary>
        private RecommendationAction? _action = global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ica.Recommendation.RecommendationAction.NONE;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RecommendationAction? action
        {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// An optional unsigned varint at tag 3; it stays null and unwritten until the caller
        /// assigns it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Nested message written length-delimited at tag 1 of Recommendation. It has its own
        /// extension holder, so unknown fields inside it survive separately from those of the outer
        /// message.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RecommendationDescription")]
        public class RecommendationDescription : global::ProtoBuf.IExtensible
        {
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"recommendation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public RecommendationType? recommendation_type
            {
                get { return _recommendation_type; }
                set { _recommendation_type = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public Direction? direction
            {
                get { return _direction; }
                set { _direction = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? index
            {
                get { return _index; }
                set { _index = value; }
            }

            /// <summary>
            /// MANUAL is 0, and it is written whenever direction is set to it, because the property
            /// is nullable. Each UNDO member sits three above the member it names: MANUAL 0 maps to
            /// UNDO_MANUAL 3, DECREASE 1 to UNDO_DECREASE 4, and INCREASE 2 to UNDO_INCREASE 5.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name = @"Direction")]
            public enum Direction
            {
                [global::ProtoBuf.ProtoEnum(Name = @"MANUAL", Value = 0)]
                MANUAL = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"DECREASE", Value = 1)]
                DECREASE = 1,
                [global::ProtoBuf.ProtoEnum(Name = @"INCREASE", Value = 2)]
                INCREASE = 2,
                [global::ProtoBuf.ProtoEnum(Name = @"UNDO_MANUAL", Value = 3)]
                UNDO_MANUAL = 3,
                [global::ProtoBuf.ProtoEnum(Name = @"UNDO_DECREASE", Value = 4)]
                UNDO_DECREASE = 4,
                [global::ProtoBuf.ProtoEnum(Name = @"UNDO_INCREASE", Value = 5)]
                UNDO_INCREASE = 5,
                [global::ProtoBuf.ProtoEnum(Name = @"MAX_ADJUSTMENT_DIRECTION", Value = 6)]
                MAX_ADJUSTMENT_DIRECTION = 6
            }

            /// <summary>
            /// Wire values run from 0 to 19 with no gaps, and NO_ADJUSTMENT takes 0.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name = @"RecommendationType")]
            public enum RecommendationType
            {
                [global::ProtoBuf.ProtoEnum(Name = @"NO_ADJUSTMENT", Value = 0)]
                NO_ADJUSTMENT = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"FORWARD_SPEED", Value = 1)]
                FORWARD_SPEED = 1,
                [global::ProtoBuf.ProtoEnum(Name = @"ROTOR_SPEED", Value = 2)]
                ROTOR_SPEED = 2,
                [global::ProtoBuf.ProtoEnum(Name = @"THRESHING_CLEARANCE", Value = 3)]
                THRESHING_CLEARANCE = 3,
                [global::ProtoBuf.ProtoEnum(Name = @"SEPERATOR_VANE", Value = 4)]
                SEPERATOR_VANE = 4,
                [global::ProtoBuf.ProtoEnum(Name = @"CHAFFER_OPENING", Value = 5)]
                CHAFFER_OPENING = 5,
                [global::ProtoBuf.ProtoEnum(Name = @"SIEVE_OPENING", Value = 6)]
                SIEVE_OPENING = 6,
                [global::ProtoBuf.ProtoEnum(Name = @"FAN_SPEED", Value = 7)]
                FAN_SPEED = 7,
                [global::ProtoBuf.ProtoEnum(Name = @"PRECLEANER", Value = 8)]
                PRECLEANER = 8,
                [global::ProtoBuf.ProtoEnum(Name = @"TAILINGS_RETURN_TUBE", Value = 9)]
                TAILINGS_RETURN_TUBE = 9,
                [global::ProtoBuf.ProtoEnum(Name = @"CONCAVE_INSERTS", Value = 10)]
                CONCAVE_INSERTS = 10,
                [global::ProtoBuf.ProtoEnum(Name = @"GRATE_INSERTS", Value = 11)]
                GRATE_INSERTS = 11,
                [global::ProtoBuf.ProtoEnum(Name = @"CONCAVE_COVERS", Value = 12)]
                CONCAVE_COVERS = 12,
                [global::ProtoBuf.ProtoEnum(Name = @"FEED_ACCELERATOR_SPEED", Value = 13)]
                FEED_ACCELERATOR_SPEED = 13,
                [global::ProtoBuf.ProtoEnum(Name = @"SEPARATOR_GRATE_SPACERS", Value = 14)]
                SEPARATOR_GRATE_SPACERS = 14,
                [global::ProtoBuf.ProtoEnum(Name = @"DEAWNING_PLATES", Value = 15)]
                DEAWNING_PLATES = 15,
                [global::ProtoBuf.ProtoEnum(Name = @"BOOSTER_BAR", Value = 16)]
                BOOSTER_BAR = 16,
                [global::ProtoBuf.ProtoEnum(Name = @"SEPARATOR_GRATE", Value = 17)]
                SEPARATOR_GRATE = 17,
                [global::ProtoBuf.ProtoEnum(Name = @"SEPARATOR_SPEED_RANGE", Value = 18)]
                SEPARATOR_SPEED_RANGE = 18,
                [global::ProtoBuf.ProtoEnum(Name = @"BEATER_GRATE", Value = 19)]
                BEATER_GRATE = 19
            }

            private RecommendationType? _recommendation_type;
            private Direction? _direction;
            private uint? _index;
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Wire values run from 0 to 10, and NONE (0) is the default that the _action initializer
        /// assigns.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RecommendationAction")]
        public enum RecommendationAction
        {
            [global::ProtoBuf.ProtoEnum(Name = @"NONE", Value = 0)]
            NONE = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"INSTALL", Value = 1)]
            INSTALL = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"REMOVE", Value = 2)]
            REMOVE = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"SWITCH", Value = 3)]
            SWITCH = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"SET_FOR_EVEN_SHOE_DISTRIBUTION", Value = 4)]
            SET_FOR_EVEN_SHOE_DISTRIBUTION = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"OPEN", Value = 5)]
            OPEN = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"CLOSE", Value = 6)]
            CLOSE = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"SLOW", Value = 7)]
            SLOW = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"SWING_OUT_TWO_ROWS", Value = 8)]
            SWING_OUT_TWO_ROWS = 8,
            [global::ProtoBuf.ProtoEnum(Name = @"STANDARD", Value = 9)]
            STANDARD = 9,
            [global::ProtoBuf.ProtoEnum(Name = @"ADVANCED", Value = 10)]
            ADVANCED = 10
        }

        private RecommendationDescription _recommendation_description;
        private uint? _value;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Links one Issues.Issue code to a Feedback rating. Both fields are optional, so a reader must
    /// handle either one being null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CurrentIssueFeedback")]
    public class CurrentIssueFeedback : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"issue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Issues.Issue? issue
        {
            get { return _issue; }
            set { _issue = value; }
        }
        /// <summary>
        /// This Feedback is the enum nested in this class. It is a separate type from
        /// NewIssuesFeedback.Feedback even though the two share a name, so references to either
        /// must be qualified by the enclosing class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"feedback", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Feedback? feedback
        {
            get { return _feedback; }
            set { _feedback = value; }
        }

        /// <summary>
        /// FIXED takes 0, and the values rise to WORSE at 3. Because the property is nullable,
        /// FIXED is still written explicitly when it is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Feedback")]
        public enum Feedback
        {
            [global::ProtoBuf.ProtoEnum(Name = @"FIXED", Value = 0)]
            FIXED = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"IMPROVED", Value = 1)]
            IMPROVED = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"UNCHANGED", Value = 2)]
            UNCHANGED = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"WORSE", Value = 3)]
            WORSE = 3
        }

        private Issues.Issue? _issue;
        private Feedback? _feedback;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups the feedback for each current issue in one message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CurrentIssuesFeedback")]
    public class CurrentIssuesFeedback : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each element is written as its own length-delimited entry at tag 1. The list has no
        /// setter, so reading fills the existing list in place, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"current_issue_feedback", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CurrentIssueFeedback> current_issue_feedback
        {
            get { return _current_issue_feedback; }
        }
        private readonly global::System.Collections.Generic.List<CurrentIssueFeedback> _current_issue_feedback = new global::System.Collections.Generic.List<CurrentIssueFeedback>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a single optional choice about new issues, left out while null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"NewIssuesFeedback")]
    public class NewIssuesFeedback : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"feedback", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Feedback? feedback
        {
            get { return _feedback; }
            set { _feedback = value; }
        }

        /// <summary>
        /// NO_NEW_ISSUES takes 0, and the other three choices follow at 1 to 3. It is a separate
        /// type from CurrentIssueFeedback.Feedback.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Feedback")]
        public enum Feedback
        {
            [global::ProtoBuf.ProtoEnum(Name = @"NO_NEW_ISSUES", Value = 0)]
            NO_NEW_ISSUES = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"KEEP_SETTINGS_AND_REPORT_NEW_ISSUE", Value = 1)]
            KEEP_SETTINGS_AND_REPORT_NEW_ISSUE = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"UNDO_ADJUSTMENT_AND_GET_NEW_SOLUTION", Value = 2)]
            UNDO_ADJUSTMENT_AND_GET_NEW_SOLUTION = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"UNDO_ALL_CHANGES_AND_START_OVER", Value = 3)]
            UNDO_ALL_CHANGES_AND_START_OVER = 3
        }

        private Feedback? _feedback;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006

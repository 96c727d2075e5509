// PredistributionJoin, MessageLevel, ValidateLog: the join as the room validators and distributors see it (missing in
// the first commit), written from their callers: the rule's fields read from the real join, and the messages recorded on it.
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using SignIn.Framework.Extensions;

namespace SignIn.Components.Predistribution
{
    /// <summary>
    /// HasError looks only for Error entries, so a join with only Warn messages still counts as
    /// valid.
    /// </summary>
    public enum MessageLevel
    {
        Warn,
        Error
    }

    /// <summary>
    /// 验证时记在参会人员上的一条消息（propertyName 为出错的字段名，relationJoin 为有关的另一人）
    /// </summary>
    public class ValidateLog
    {
        public string Message { get; set; }
        public string PropertyName { get; set; }
        public MessageLevel Level { get; set; }
        public PredistributionJoin RelationJoin { get; set; }
    }

    public class PredistributionJoin
    {
        /// <summary>
        /// Logs hands out this same list rather than a copy, so HasError counts entries added
        /// through Logs and through RecordLog alike.
        /// </summary>
        private readonly List<ValidateLog> _logs = new List<ValidateLog>();

        /// <summary>
        /// Both arguments are checked here, which lets every property below read RealJoin and Rule
        /// without a null test.
        /// </summary>
        public PredistributionJoin(CLEventUserJoin join, DistributionRule rule)
        {
            if (join == null) throw new ArgumentNullException("join");
            if (rule == null) throw new ArgumentNullException("rule");
            RealJoin = join;
            Rule = rule;
        }

        public CLEventUserJoin RealJoin { get; private set; }

        public DistributionRule Rule { get; private set; }

        public string Id { get { return RealJoin.uuid; } }

        /// <summary>
        /// Each field property looks up its field name in the rule's FieldConfig and reads it
        /// through Value, so an unset field name or a missing value gives an empty string, never
        /// null.
        /// </summary>
        public string Hotel { get { return Value(Rule.FieldConfig.HotelFieldName); } }

        public string PartnerName { get { return Value(Rule.FieldConfig.PartnerFieldName); } }

        public string Gender { get { return Value(Rule.FieldConfig.GenderFieldName); } }

        public string MoveInTime { get { return Value(Rule.FieldConfig.MoveInTimeFieldName); } }

        public string MoveOutTime { get { return Value(Rule.FieldConfig.MoveOutTimeFieldName); } }

        /// <summary>
        /// 房间可住人数（规则的【指定房型入住人数】字段），未填或不是数字时为 0
        /// </summary>
        public int RoomMaxPresonCount
        {
            get
            {
                int count;
                // Value trims first. "2" gives 2 and a MaxPartnerCount of 1, while an empty or
                // non-numeric value gives 0 and so 0 partners.
                return int.TryParse(Value(Rule.FieldConfig.RoomMaxPresonCountFieldName), out count) ? count : 0;
            }
        }

        /// <summary>
        /// 可指定的合住人数：房间可住人数减去自己
        /// </summary>
        public int MaxPartnerCount { get { return Math.Max(RoomMaxPresonCount - 1, 0); } }

        public string PredistributeHotel
        {
            get { return RealJoin.PredistributeHotel; }
            // Writes straight through to the real join; nothing is kept on this wrapper.
            set { RealJoin.PredistributeHotel = value; }
        }

        /// <summary>
        /// 不参与分房（没有酒店，也找不到有酒店的合住人）
        /// </summary>
        public bool IsNotDistribute { get; set; }

        public IList<ValidateLog> Logs { get { return _logs; } }

        public bool HasError { get { return _logs.Any(t => t.Level == MessageLevel.Error); } }

        public void RecordLog(string message, string propertyName, MessageLevel level, PredistributionJoin relationJoin = null)
        {
            // Entries are only appended, so the same message recorded twice appears twice.
            _logs.Add(new ValidateLog { Message = message, PropertyName = propertyName, Level = level, RelationJoin = relationJoin });
        }

        private string Value(string fieldName)
        {
            // An empty field name skips the lookup altogether; a null value becomes "", and
            // anything else becomes its trimmed ToString.
            var value = string.IsNullOrEmpty(fieldName) ? null : RealJoin.GetEventJoinFieldValue(fieldName);
            return value == null ? "" : value.ToString().Trim();
        }
    }
}

/*
 * Describes one event's rule for pre-assigning rooms. It holds an ordered list of rule items, each
 * naming a matching criterion and the attendee field it compares, plus a
 * PredistributionFieldConfig that records which field serves each built-in criterion. Items and
 * FieldConfig are persisted as JSON strings through SqliteItems and SqliteFieldConfig.
 * RefreshFieldConfig must run after items are edited, because it copies each enabled item's
 * FieldName into the matching config slot, chosen by the item's Name. The Has...Field properties
 * then read that config and check that some item still points at the field. CreateNewDefaultRule
 * builds a fresh rule from the static default item list.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Entity.Predistribution
{
    /// <summary>
    /// 活动的【预分房需求规则分组】规则表
    /// </summary>
    public class DistributionRule: EntityObjectBase
    {
        //
        //构造器
        //
        public DistributionRule()
        {
            // Both collections start non-null, so a new rule can be edited and serialized at once;
            // their getters also recreate them if null is assigned later.
            FieldConfig = new PredistributionFieldConfig();

            Items = new List<DistributionRuleItem>();
        }

        /// <summary>
        /// 规则ID
        /// </summary>
        public long RuleId { get; set; }

        /// <summary>
        /// 活动Id
        /// </summary>
        [BussinessPrimaryKeyProperty]
        public long EventId { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string RuleName { get; set; }

        private List<DistributionRuleItem> _items;

        [Ignore]
        public List<DistributionRuleItem> Items
        {
            get
            {
                // A null list, whether assigned or left by a load, is replaced by an empty one on
                // read, so Items never returns null.
                if (_items == null)
                {
                    _items = new List<DistributionRuleItem>();
                }

                return _items;
            }
            set
            {
                // Stores the list as given; no copy is made.
                _items = value;
            }
        }

        /// <summary>
        /// Sqlite存储用，请用Items属性
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用Items属性")]
        public string SqliteItems
        {
            get
            {
                // Goes through the Items getter, so a rule with no items is stored as "[]".
                return JsonConvert.SerializeObject(Items);
            }
            set
            {
                try
                {
                    // Empty text loads as an empty list; malformed JSON is swallowed and Items
                    // keeps its previous value.
                    if (string.IsNullOrEmpty(value))
                    {
                        Items = new List<DistributionRuleItem>();
                    }
                    else
                    {
                        // Deserialization replaces the list object, so references to the old Items
                        // list held elsewhere no longer reflect this rule.
                        Items = JsonConvert.DeserializeObject<List<DistributionRuleItem>>(value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Set by the constructor; it becomes null only through assignment, which the getter undoes
        /// on the next read.
        /// </summary>
        private PredistributionFieldConfig _fieldConfig;

        /// <summary>
        /// 字段映射配置
        /// </summary>
        [Ignore]
        public PredistributionFieldConfig FieldConfig
        {
            get
            {
                // As with Items, reading never yields null, so the Has...Field checks can read
                // FieldConfig members without a null test.
                if (_fieldConfig == null)
                {
                    _fieldConfig = new PredistributionFieldConfig();
                }

                return _fieldConfig;
            }
            set
            {
                _fieldConfig = value;
            }
        }

        /// <summary>
        /// Sqlite存储用，请用FieldConfig属性
        /// </summary>
        [BsonIgnore]
        [Obsolete("Sqlite存储用，请用FieldConfig属性")]
        public string SqliteFieldConfig
        {
            get
            {
                // Serializes the whole config, including RoomNoFieldName, as one JSON object.
                return JsonConvert.SerializeObject(FieldConfig);
            }
            set
            {
                try
                {
                    // Empty text gives a config with every field name unset; malformed JSON is
                    // ignored and the previous config stays.
                    if (string.IsNullOrEmpty(value))
                    {
                        FieldConfig = new PredistributionFieldConfig();
                    }
                    else
                    {
                        // Replaces the config object, so a FieldConfig reference taken earlier no
                        // longer belongs to this rule.
                        FieldConfig = JsonConvert.DeserializeObject<PredistributionFieldConfig>(value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// True only when the config names a partner field and at least one item's FieldName equals
        /// it. The item's Used flag is not checked here, but RefreshFieldConfig blanks the name for
        /// disabled items, so after a refresh a disabled partner item makes this false. Example: a
        /// PartnerFieldName of "Partner" and an item with FieldName "Partner" give true; an empty
        /// config name gives false without scanning Items.
        /// </summary>
        public bool HasPartnerField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.PartnerFieldName))
                {
                    return false;
                }

                return Items.Count(t => t.FieldName == FieldConfig.PartnerFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test as HasPartnerField, made against GenderFieldName: true when a gender field
        /// name is set and any item's FieldName equals it.
        /// </summary>
        public bool HasGenderField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.GenderFieldName))
                {
                    return false;
                }

                return Items.Count(t => t.FieldName == FieldConfig.GenderFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against CityFieldName: an empty name gives false, otherwise any item with
        /// that FieldName gives true.
        /// </summary>
        public bool HasCityField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.CityFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.CityFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against AddressFieldName: an empty name gives false, otherwise any item
        /// with that FieldName gives true.
        /// </summary>
        public bool HasAddressField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.AddressFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.AddressFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against CompanyFieldName: an empty name gives false, otherwise any item
        /// with that FieldName gives true.
        /// </summary>
        public bool HasCompanyField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.CompanyFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.CompanyFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against HotelFieldName: true when a hotel field name is set and any
        /// item's FieldName equals it.
        /// </summary>
        public bool HasHotelField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.HotelFieldName))
                {
                    return false;
                }

                return Items.Count(t => t.FieldName == FieldConfig.HotelFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against MoveInTimeFieldName: an empty name gives false, otherwise any
        /// item with that FieldName gives true.
        /// </summary>
        public bool HasMoveInTimeField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.MoveInTimeFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.MoveInTimeFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against MoveOutTimeFieldName: an empty name gives false, otherwise any
        /// item with that FieldName gives true.
        /// </summary>
        public bool HasMoveOutTimeField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.MoveOutTimeFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.MoveOutTimeFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against RoomTypeFieldName: an empty name gives false, otherwise any item
        /// with that FieldName gives true.
        /// </summary>
        public bool HasRoomTypeField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.RoomTypeFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.RoomTypeFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against RoomMaxPresonCountFieldName. As in every Has...Field check, the
        /// name comparison is exact and case-sensitive.
        /// </summary>
        public bool HasRoomMaxPresonCountField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.RoomMaxPresonCountFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.RoomMaxPresonCountFieldName) > 0;
            }
        }

        /// <summary>
        /// Same test made against BedTypeFieldName: an empty name gives false, otherwise any item
        /// with that FieldName gives true.
        /// </summary>
        public bool HasBedTypeField
        {
            get
            {
                if (Items == null || string.IsNullOrEmpty(FieldConfig.BedTypeFieldName))
                {
                    return false;
                }
                return Items.Count(t => t.FieldName == FieldConfig.BedTypeFieldName) > 0;
            }
        }

        /// <summary>
        /// Rebuilds FieldConfig from Items so that the Has...Field checks reflect the current rule.
        /// Only the built-in slots whose display name appears as an item Name are written. A slot
        /// with no matching item keeps its earlier value, and the loop does not touch
        /// RoomNoFieldName.
        /// </summary>
        public void RefreshFieldConfig()
        {
            if (FieldConfig == null)
            {
                FieldConfig = new PredistributionFieldConfig { RoomNoFieldName = PredistributionFieldConfig.DefaultVirtualRoomNoFieldName };
            }

            if (Items == null)
            {
                Items = new List<DistributionRuleItem>();
                return;
            }

            foreach (var item in Items)
            {
                // A disabled item still clears its slot by writing an empty name, which turns the
                // matching Has...Field false. Example: Name "性别相同", FieldName "Sex" and Used false
                // set GenderFieldName to an empty string.
                var fieldName = item.Used ? item.FieldName : string.Empty;

                // Matching is done on the item's Name against the display-name constants, so an
                // item whose Name has been changed maps to no slot. If two items share a Name, the
                // later one wins.
                switch (item.Name)
                {
                    case PredistributionFieldConfig.PartnerFieldDisplayName:
                        // Each assignment overwrites what the config held, so calling this twice
                        // with the same items gives the same result as calling it once.
                        FieldConfig.PartnerFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.GenderFieldDisplayName:
                        FieldConfig.GenderFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.CityFieldDisplayName:
                        FieldConfig.CityFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.AddressFieldDisplayName:
                        FieldConfig.AddressFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.CompanyFieldDisplayName:
                        FieldConfig.CompanyFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.HotelFieldDisplayName:
                        FieldConfig.HotelFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.MoveInTimeFieldDisplayName:
                        FieldConfig.MoveInTimeFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.MoveOutTimeFieldDisplayName:
                        FieldConfig.MoveOutTimeFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.RoomTypeFieldDisplayName:
                        FieldConfig.RoomTypeFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.RoomMaxPresonCountFieldDisplayName:
                        FieldConfig.RoomMaxPresonCountFieldName = fieldName;
                        break;
                    case PredistributionFieldConfig.BedTypeFieldDisplayName:
                        FieldConfig.BedTypeFieldName = fieldName;
                        break;
                    default:
                        // Names outside the built-in set, such as the custom-field entry, are
                        // skipped and change nothing.
                        continue;
                }
            }
        }

        /// <summary>
        /// 健全预分房 的默认规则明细项。
        /// </summary>
        private static readonly DistributionRuleItem[] DefaultRuleItems = new DistributionRuleItem[]
        {
            //健全预分房需求 的规则明细
            new DistributionRuleItem
            {
                // Each Name below equals a display-name constant in PredistributionFieldConfig,
                // which is what lets RefreshFieldConfig map these items. The last entry's Name is
                // the custom-field text with 1 appended, and it matches no case there.
                Name = "按合住人优先",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "酒店相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "性别相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "公司相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "城市相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "地址相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "入住时间相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "离店时间相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "房型相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "指定房型入住人数",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "床型相同",
                Used = true
            },
            new DistributionRuleItem
            {
                Name = "自定义字段相同" + 1,
                Used = false
            },
        };

        /// <summary>
        /// 默认规则的明细项数。
        /// </summary>
        public static readonly int DefaultSystemItemCount = DefaultRuleItems.Length - 1;

        /// <summary>
        /// 生成一个默认规则
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public static DistributionRule CreateNewDefaultRule(long eventId)
        {
            // Each item is copied from the static DefaultRuleItems, so changes made to items
            // through the returned rule stay in that rule. No FieldName is set, so every
            // Has...Field is false until fields are assigned.
            var rule = new DistributionRule
            {
                EventId = eventId,
                CreateTime = DateTime.Now,
                Items = DefaultRuleItems.Select(t => new DistributionRuleItem
                {
                    Name = t.Name,
                    FieldName = t.FieldName,
                    Used = t.Used,
                    GroupName = t.GroupName,
                    Priority = t.Priority,
                    Weight = t.Weight
                }).ToList(),
            };

            // Every copied item is switched on here, including the custom-field entry whose
            // template sets Used to false.
            foreach (var item in rule.Items)
            {
                item.Used = true;
            }
            return rule;
        }
    }

    /// <summary>
    /// 规则项（规则明细）
    /// 编辑规则时标题支持改名，通过FieldName标识指向具体的系统字段
    /// </summary>
    public class DistributionRuleItem
    {
        /// <summary>
        /// 规则显示名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 规则匹配字段
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 规则是否启用
        /// </summary>
        public bool Used { get; set; }

        /// <summary>
        /// 分组名
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 优先级（从上到下依次增加）
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// 匹配权重
        /// </summary>
        public int Weight { get; set; }
    }

    /// <summary>
    /// 预分房的字段配置项（记录分房必要（某些分房规则依赖的）字段名称，由于动编辑态态规则明细项中的字段名可能随时变动)，类似于一个配置文件）
    /// </summary>
    public class PredistributionFieldConfig
    {
        #region 系统字段名

        /// <summary>
        /// 同住人字段
        /// </summary>
        public const string PartnerFieldDisplayName = "按合住人优先";

        /// <summary>
        /// 性别字段
        /// </summary>
        public const string GenderFieldDisplayName = "性别相同";

        /// <summary>
        /// 城市字段
        /// </summary>
        public const string CityFieldDisplayName = "城市相同";

        /// <summary>
        /// 地址字段
        /// </summary>
        public const string AddressFieldDisplayName = "地址相同";

        /// <summary>
        /// 公司字段
        /// </summary>
        public const string CompanyFieldDisplayName = "公司相同";

        /// <summary>
        /// 酒店字段
        /// </summary>
        public const string HotelFieldDisplayName = "酒店相同";

        /// <summary>
        /// 入住时间字段
        /// </summary>
        public const string MoveInTimeFieldDisplayName = "入住时间相同";

        /// <summary>
        /// 离店时间字段
        /// </summary>
        public const string MoveOutTimeFieldDisplayName = "离店时间相同";

        /// <summary>
        /// 房型字段
        /// </summary>
        public const string RoomTypeFieldDisplayName = "房型相同";

        /// <summary>
        /// 指定超过数量的房型
        /// </summary>
        public const string RoomMaxPresonCountFieldDisplayName = "指定房型入住人数";

        /// <summary>
        /// 床型字段
        /// </summary>
        public const string BedTypeFieldDisplayName = "床型相同";

        /// <summary>
        /// 自定义字段
        /// </summary>
        public const string UserDefinitionFieldDisplayName = "自定义字段相同";

        /// <summary>
        /// 真实房间号字段名（从房间排期相关表CL_EventRoomNo读取）
        /// </summary>
        public const string DefaultRealRoomNoFieldName = "RealRoomNo";

        /// <summary>
        /// 真实房间号列的默认显示名。
        /// </summary>
        public const string DefaultRealRoomNoDisplayName = "入住房号";

        /// <summary>
        /// 虚拟房间号字段名（从预分配房号规则记录表CL_PredistributeRoomNoRule读取）
        /// </summary>
        public const string DefaultVirtualRoomNoFieldName = "VirtualRoomNo";

        /// <summary>
        /// 分房酒店字段名
        /// </summary>
        public const string DefaultPredistributeHotelFieldName = "PredistributeHotel";

        /// <summary>
        /// 分房同住人字段名
        /// </summary>
        public const string DefaultPredistributePartnerNamesFieldName = "PredistributePartnerNames";

        /// <summary>
        /// 虚拟房间号列的默认显示名。
        /// </summary>
        public const string DefaultVirtualRoomNoDisplayName = "虚拟房号";

        /// <summary>
        /// Sqlite版备注列的默认字段名
        /// （从CL_JoinListExtendField读取，或从JoinList_ExtendFieldCache_2列转换读取）
        /// </summary>
        public const string DefaultRemarkFieldName = "Memo";

        /// <summary>
        /// Sqlite版备注列的默认显示名。
        /// </summary>
        public const string DefaultRemarkDisplayName = "备注";

        /// <summary>
        /// 签到图片相对路径的字段名（从CL_JoinListExtendField读取，存的是相对路径：如PackageHandler/UploadSignImage/Photo_21052_1703055452722.png）
        /// </summary>
        public const string SignImagePathFieldName = "Field1287280441";

        #endregion

        /// <summary>
        /// 同住人字段名
        /// </summary>
        public string PartnerFieldName { get; set; }

        /// <summary>
        /// 性别字段名
        /// </summary>
        public string GenderFieldName { get; set; }

        /// <summary>
        /// 城市字段名
        /// </summary>
        public string CityFieldName { get; set; }
        
        /// <summary>
        /// 地址字段名
        /// </summary>
        public string AddressFieldName { get; set; }
        
        /// <summary>
        /// 公司字段名
        /// </summary>
        public string CompanyFieldName { get; set; }
        
        /// <summary>
        /// 酒店字段名
        /// </summary>
        public string HotelFieldName { get; set; }

        /// <summary>
        /// 入住时间字段名
        /// </summary>
        public string MoveInTimeFieldName { get; set; }
        
        /// <summary>
        /// 离店时间字段名
        /// </summary>
        public string MoveOutTimeFieldName { get; set; }

        /// <summary>
        /// 房型字段名
        /// </summary>
        public string RoomTypeFieldName { get; set; }
        
        /// <summary>
        /// 指定房型入住人数字段名
        /// </summary>
        public string RoomMaxPresonCountFieldName { get; set; }

        /// <summary>
        /// 床型字段名
        /// </summary>
        public string BedTypeFieldName { get; set; }

        /// <summary>
        /// 真实房间号/虚拟房间号字段名（分房后的房间号字段以此为准）
        /// </summary>
        public string RoomNoFieldName { get; set; }
    }
}

/*
 * Reads, formats, converts and writes field values of an attendee record, where a field is either
 * a public property of CLEventUserJoin or a key in its ExtraFields dictionary. Reads go through
 * the name-based GetEventJoinFieldValue, which resolves ticket title, join category, channel name
 * and code, and room numbers before falling back to reflection and then ExtraFields;
 * FormatOutputJoinValue turns that raw value into display text. Writes go through
 * SetEventJoinFieldValue, which coerces a value with one of the GetRealValue overloads before
 * storing it, and MergeJoin chains a read with a write for each field. Other helpers decide
 * whether attendee images must be uploaded or downloaded and resolve their local paths. Many
 * methods read shared static state in ApplicationFramework, such as the current event, user,
 * parameter and active spot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Framework.Constants;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using static SignIn.Common.Enums.HYEnum;

namespace SignIn.Framework.Extensions
{
    /// <summary>
    /// 参会用户扩展
    /// </summary>
    public static class EventJoinExt
    {

        /// <summary>
        /// 获取参会用户按模板排版显示的字段值格式，比如PayTime如果为未支付显示者去掉时间值，仅显示为已支付或未支付文本
        /// </summary>
        /// <param name="join"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static object FormatOutputJoinValue(this CLEventUserJoin join, string fieldName)
        {
            // The rename happens before any lookup, so every later check, including the search of
            // CurrentEvent.Fields, uses "AddTime" rather than "CreateTime".
            if (fieldName == @"CreateTime")
                fieldName = @"AddTime";//CreateTime显示改为会议报名时间

            // The raw value may be a property value, an ExtraFields string, or null when the field
            // is unknown.
            object value = join.GetEventJoinFieldValue(fieldName);
            // The IsPaid and IsSignIn branches cast straight to bool, so they rely on those names
            // resolving to bool properties of the entity. GetPickUp goes through string.Concat,
            // which turns null into "", so a missing value gives the not-picked-up text; that text
            // is not passed through SR.GetResource.
            if (fieldName == @"IsPaid")
                value = (bool)value ? SR.GetResource(@"已支付") : SR.GetResource(@"未支付");//只有已支付、未支付，无其他。
            else if (fieldName == @"IsSignIn")
                value = (bool)value ? SR.GetResource(@"已签到") : SR.GetResource(@"未签到");//只有已签到、未签到，无其他。
            else if (fieldName == @"GetPickUp")
                value = string.Concat(value).ToUpper() == @"TRUE" ? @"已接机" : @"未接机";//是否接机
            else if (fieldName == @"SignInTime")
            //签到时间，比如参会者1小时前签到了，这个时候导出参会者报名表，那么签到时间应该有值，如果参会者没签到，那么该值为空不要导出为datetime初始化的值DateTime.MinValue
            {
                // The stored time is dropped when the attendee's IsSignIn flag is false, even if a
                // time is present. It is also dropped when the value is empty, cannot be parsed,
                // or is one that IsNull reports. Otherwise it is rewritten in the default
                // date-time format.
                if ((!join.IsSignIn) || value == null || string.IsNullOrEmpty(value.ToString()) || !DateTime.TryParse(value.ToString(), out var t) || t.IsNull())
                    value = "";
                else
                    value = t.ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            else if (fieldName == @"PayTime")
            //支付时间，比如参会者1小时前支付了，这个时候导出参会者报名表，那么支付时间应该有值，如果参会者没支付，那么该值为空不要导出为datetime初始化的值DateTime.MinValue
            {
                // Same rule as SignInTime, keyed on IsPaid: a payment time is shown only for a
                // paid attendee and only if it parses to a date that IsNull does not reject.
                if (!join.IsPaid || value == null || string.IsNullOrEmpty(value.ToString()) || !DateTime.TryParse(value.ToString(), out var dtpaytime) || dtpaytime.IsNull())
                    value = "";
                else
                    value = dtpaytime.ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
            }

            // This second stage runs on the output of the special cases above and only for fields
            // defined on the current event. When there is no current event or no matching
            // definition, the value is returned without date reformatting or mobile masking.
            if (ApplicationFramework.CurrentEvent != null &&
                ApplicationFramework.CurrentEvent.Fields != null &&
                ApplicationFramework.CurrentEvent.Fields.Any(t => t.FieldName == fieldName))
            {
                // If several definitions share a name, the first one decides the type.
                CLEventUserJoinField field = ApplicationFramework.CurrentEvent.Fields.First(t => t.FieldName == fieldName);
                if (field.FieldType == EventCustomFieldType.Date ||
                    field.FieldType == EventCustomFieldType.DDate ||
                    field.FieldType == EventCustomFieldType.Time)
                {
                    // A Date field uses the date format and a Time field the time format; a DDate
                    // field falls through to the full date-time format. An unparsable or empty
                    // value becomes "".
                    if (value == null ||
                        string.IsNullOrEmpty(value.ToString()) ||
                        !DateTime.TryParse(value.ToString(), out var dfname) ||
                        dfname.IsNull())
                        value = "";
                    else
                        value = dfname.ToString(field.FieldType == EventCustomFieldType.Date ?
                                                    Builtin.DefaultValueConstants.DefaultDateStringFormater :
                                                    field.FieldType == EventCustomFieldType.Time ?
                                                        Builtin.DefaultValueConstants.DefaultTimeStringFormater :
                                                        Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
                }

                // && binds tighter than ||, so masking applies when the partial client's active
                // spot hides the middle digits, or when the current user may not see full numbers.
                // Only Mobile and Mobile2 are affected, and only when they are defined fields of
                // the current event.
                if (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4 ||
                    ApplicationFramework.CurrentUser.InvisibleFullMobile)
                {
                    if (fieldName == @"Mobile" || fieldName == @"Mobile2")
                        value = Security.SpecHandleMobile(string.Concat(value));
                }
            }
            return value;
        }

        /// <summary>
        /// 获取参会用户某个自定义字段值,有些字段极特殊,只能取到字符串,所以默认按字符串接收.之后看是否需要进行类型转换
        /// </summary>
        /// <param name="join">EventUserJoin实体</param>
        /// <param name="field">参会用户字段定义实体</param>
        /// <param name="ifEmptyReturnDefault"></param>
        /// <returns>字段值,开关类型字段返回bool</returns>
        public static object GetEventJoinFieldValue(this CLEventUserJoin join, CLEventUserJoinField field, bool ifEmptyReturnDefault = true)
        {
            // The field definition only adds type handling; the lookup itself is the name-based
            // overload.
            object obj = join.GetEventJoinFieldValue(field.FieldName);
            // Switch fields always yield a bool. "1", the localized yes and any casing of "true"
            // give true. "0", the localized no, null, or any text bool.TryParse rejects give
            // false. For example "1" becomes "true" and then true, and "maybe" becomes false.
            if (field.FieldType == EventCustomFieldType.Switch)
            {
                string svalue = obj != null ? obj.ToString() : @"";
                if (svalue.Equals(@"1"))
                    svalue = @"true";

                if (svalue.Equals(@"0"))
                    svalue = @"false";

                if (svalue.Equals(SR.GetResource(@"是")))
                    svalue = @"true";

                if (svalue.Equals(SR.GetResource(@"否")))
                    svalue = @"false";

                if (bool.TryParse(svalue.ToLower(), out var b))
                    obj = b;
                else
                    obj = false;
            }
            else if (obj == null && ifEmptyReturnDefault)
                obj = field.DefaultValue;
            // Only a null value falls back to field.DefaultValue; an empty string read from
            // ExtraFields is returned as it is. Switch fields never take the default, because null
            // has already become false.
            return obj;
        }

        /// <summary>
        /// 获取参会用户某个字段值,系统字段取实体属性值,自定义字段取ExtraFields中的值
        /// </summary>
        /// <param name="join">EventUserJoin实体</param>
        /// <param name="fieldName">参会用户字段名称</param>
        /// <returns>字段值</returns>
        public static object GetEventJoinFieldValue(this CLEventUserJoin join, string fieldName)
        {
            // A null join or an empty name returns null.
            object fieldValue = null;

            if (join != null && !string.IsNullOrEmpty(fieldName))
            {
                // Ticket title and join category are resolved only when the attendee belongs to
                // the current event. In any other case, including a missing category or ticket,
                // control falls through to the generic property and ExtraFields lookup below.
                if (fieldName == CLEventUserJoinField.TicketTitleField.FieldName || fieldName == CLEventUserJoinField.JoinCateNameField.FieldName)
                {
                    if (ApplicationFramework.CurrentEvent != null && join.EventId == ApplicationFramework.CurrentEvent.EventId)
                    {
                        // Matches the attendee's JoinCateId against the current event's
                        // categories; JoinCates and Tickets are used without a null check.
                        var joinCate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == join.JoinCateId);
                        if (joinCate != null)
                        {
                            if (fieldName == CLEventUserJoinField.TicketTitleField.FieldName)
                            {
                                var ticket = joinCate.Tickets.FirstOrDefault(t => t.TicketId == join.TicketId);
                                if (ticket != null)
                                    return ticket.Title;
                            }
                            else if (fieldName == CLEventUserJoinField.JoinCateNameField.FieldName)
                            {
                                return joinCate.Name;
                            }
                        }
                    }
                }

                // Channel name and channel code always return here and never fall through. They
                // give "" when ChannelID is empty or not positive, when there is no current event
                // or channel list, or when no channel has that id. Unlike the ticket branch, they
                // do not check that the attendee belongs to the current event.
                if (fieldName == CLEventUserJoinField.ChannelNameField.FieldName)
                {
                    string channelName = "";

                    if (join.ChannelID.HasValue)
                    {
                        if (join.ChannelID.Value > 0 && ApplicationFramework.CurrentEvent != null &&
                            ApplicationFramework.CurrentEvent.MarketChannels != null)
                        {
                            var channel = ApplicationFramework.CurrentEvent.MarketChannels.FirstOrDefault(t => t.MarketChannelId == join.ChannelID.Value);
                            if (channel != null)
                            {
                                channelName = channel.ChannelName;
                            }
                        }
                    }

                    return channelName;
                }

                if (fieldName == CLEventUserJoinField.ChannelCodeField.FieldName)
                {
                    string channelCode = "";

                    if (join.ChannelID.HasValue)
                    {
                        if (join.ChannelID.Value > 0 && ApplicationFramework.CurrentEvent != null &&
                            ApplicationFramework.CurrentEvent.MarketChannels != null)
                        {
                            var channel = ApplicationFramework.CurrentEvent.MarketChannels.FirstOrDefault(t => t.MarketChannelId == join.ChannelID.Value);
                            if (channel != null)
                            {
                                channelCode = channel.ChannelCode;
                            }
                        }
                    }

                    return channelCode;
                }

                // Room numbers are delegated to GetVirtualRoomNo and GetRealRoomNo rather than
                // read from a property or ExtraFields.
                if (fieldName == @"VirtualRoomNo")
                    return join.GetVirtualRoomNo();

                if (fieldName == @"RealRoomNo")
                    return join.GetRealRoomNo();

                //CLEventUserJoin实体类中属性
                PropertyInfo piEntity = typeof(CLEventUserJoin).GetProperty(fieldName);
                // A name that matches a public property of the entity is read from the property
                // alone, so ExtraFields is never consulted for it. GetProperty matches names
                // case-sensitively.
                if (piEntity != null)
                {
                    fieldValue = piEntity.GetValue(join, null);
                }
                else
                {
                    // A custom name missing from ExtraFields leaves the result null.
                    if (join.ExtraFields.ContainsKey(fieldName))
                        fieldValue = join.ExtraFields[fieldName];
                }
            }
            return fieldValue;
        }

        /// <summary>
        /// Conversion failures are hidden: any problem returns default(TValue). This path does not
        /// resolve the special names handled by the object-returning overload.
        /// </summary>
        public static TValue GetEventJoinFieldValue<TValue>(this CLEventUserJoin join, string fieldName)
        {
            if (TryGetEventJoinFieldValue(join, fieldName, out TValue value))
                return value;

            return default;
        }

        /// <summary>
        /// A missing, unconvertible, zero or negative value gives 2. For example "5" gives 5, while
        /// "0", "abc" or no value all give 2.
        /// </summary>
        public static decimal GetEventJoinMaxPersonCount(this CLEventUserJoin join, string fieldName)
        {
            TryGetEventJoinFieldValue(join, fieldName, out int p);
            if (p <= 0)
                p = 2;//毕竟剔除了负数、0，至少为1位联系人，所以默认设为2人
            return p;
        }

        /// <summary>
        /// The lookup order is the reverse of the object-returning overload: ExtraFields comes
        /// first, then a property of the runtime type. A custom key with the same name as a
        /// property therefore wins here.
        /// </summary>
        public static bool TryGetEventJoinFieldValue<TValue>(this CLEventUserJoin join, string fieldName, out TValue value)
        {
            object obj = null;
            if (join != null && !string.IsNullOrEmpty(fieldName))
            {
                if (join.ExtraFields.ContainsKey(fieldName))
                    obj = join.ExtraFields[fieldName];
                else
                {
                    PropertyInfo pi = join.GetType().GetProperty(fieldName);
                    if (pi != null)
                        obj = pi.GetValue(join, null);
                }
            }

            try
            {
                // A missing field or null value counts as success, returning true with
                // default(TValue).
                if (obj == null)
                    value = default;
                else
                {
                    // Convert.ChangeType uses the current culture and needs an IConvertible
                    // source. For example "12" to int gives 12, while "abc" throws
                    // FormatException, which is caught below and reported as false with value 0.
                    object converted = Convert.ChangeType(obj, typeof(TValue));
                    value = (TValue)converted;
                }
                return true;
            }
            catch (Exception)
            {
                value = default;
                return false;
            }
        }

        /// <summary>
        /// 设置参会用户某个字段的值
        /// </summary>
        /// <param name="join">EventUserJoin实体</param>
        /// <param name="field">字段定义的CLEventUserJoinField实体</param>
        /// <param name="value">字段新值</param>
        public static void SetEventJoinFieldValue(this CLEventUserJoin join, CLEventUserJoinField field, object value)
        {
            // A null join or field is ignored without error.
            if (join != null && field != null)
            {
                // These names are handled before the generic path and return at once. Room
                // numbers, tracking code and email store "" for null; tracking code is upper-cased
                // and email lower-cased.
                if (field.FieldName == @"VirtualRoomNo")
                {
                    join.SetVirtualRoomNo(value == null ? "" : value.ToString());
                    return;
                }
                else if (field.FieldName == @"RealRoomNo")
                {
                    join.SetRealRoomNo(value == null ? "" : value.ToString());
                    return;
                }
                else if (field.FieldName == @"TrackingCode")
                {
                    join.TrackingCode = value == null ? "" : value.ToString().ToUpper();
                    return;
                }
                else if (field.FieldName == @"Email")
                {
                    join.Email = value == null ? "" : value.ToString().ToLower();
                    return;
                }
                else if (field.FieldName == @"Mobile")
                {
                    // Mobile is trimmed, then stripped of the listed Unicode marks and any
                    // char.IsControl characters (the default flag). Mobile2 is not handled here
                    // and takes the generic path.
                    string mobile = value == null ? "" : value.ToString().Trim();
                    join.Mobile = ControlCharsValidator.RemoveControlChar(mobile);
                    return;
                }

                //CLEventUserJoin实体类中属性
                PropertyInfo pi = typeof(CLEventUserJoin).GetProperty(field.FieldName);
                // Property path: the value is coerced to the property's type, and a non-empty
                // string is also trimmed.
                if (pi != null)
                {
                    try
                    {
                        object realValue = GetRealValue(pi.PropertyType, value);
                        if (realValue is string && !string.IsNullOrEmpty(realValue.ToString()))
                            realValue = realValue.ToString().Trim();

                        pi.SetValue(join, realValue, null);
                    }
                    catch (Exception ex)
                    {
                        // A failed conversion or SetValue is logged and not rethrown, so the
                        // property keeps its previous value.
                        SignIn.Common.Logger.Error<CLEventUserJoin>(ex);
                    }
                }
                else
                {
                    //其它类型
                    if (value == null && (field.FieldType == EventCustomFieldType.Multi ||
                                          field.FieldType == EventCustomFieldType.Normal ||
                                          field.FieldType == EventCustomFieldType.DateTimeRange))
                    {
                        //参会报名页面，有些选项是允许不填写的。如赋默认值，再编辑这个人的报名信息时，会变成有值，比如证件类型，如果用户不主动去改变选项值，结果保存后就变成了默认值了。
                        if (join.ExtraFields.ContainsKey(field.FieldName))
                            join.ExtraFields[field.FieldName] = @"";
                        // Returning here leaves a missing key missing: a null clears an existing
                        // entry but does not create one.
                        return;
                    }

                    // Normal and Multi values become decimals, so "3" is stored as "3" and "abc"
                    // as "0.00". Switch values become bool and are stored as "True" or "False",
                    // which the Switch read path parses back case-insensitively. For other types a
                    // null value comes back as null and is stored as "".
                    object obj = GetRealValue(field, value);
                    if (obj is string && !string.IsNullOrEmpty(obj.ToString()))
                        obj = obj.ToString().Trim();

                    // GetRealValue returns a DateTime only for DDate fields. Date and Time values
                    // come back as strings and are stored by the else branch as they are.
                    if (IsDateTimeField(field) && obj is DateTime)
                    {
                        join.ExtraFields[field.FieldName] = GetFormatedDateTimeExtraFieldValue((DateTime)obj, field);
                    }
                    else
                    {
                        join.ExtraFields[field.FieldName] = obj == null ? "" : obj.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// A null field is not a date field. DateTimeRange is not counted, so its values are never
        /// reformatted here.
        /// </summary>
        public static bool IsDateTimeField(this CLEventUserJoinField field)
        {
            return field != null && (field.FieldType == EventCustomFieldType.DDate ||
                                     field.FieldType == EventCustomFieldType.Time ||
                                     field.FieldType == EventCustomFieldType.Date);
        }

        /// <summary>
        /// Same format mapping as FormatOutputJoinValue: Date and Time use their own formats, and
        /// any other type, DDate included, gets the full date-time format.
        /// </summary>
        public static string GetFormatedDateTimeExtraFieldValue(this DateTime dt, CLEventUserJoinField field)
        {
            if (field.FieldType == EventCustomFieldType.Date)
                return dt.ToString(Builtin.DefaultValueConstants.DefaultDateStringFormater);
            else if (field.FieldType == EventCustomFieldType.Time)
                return dt.ToString(Builtin.DefaultValueConstants.DefaultTimeStringFormater);
            return dt.ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
        }

        /// <summary>
        /// 获取类型的默认值
        /// </summary>
        /// <param name="t">字段类型,如:int,bool,decimal等</param>
        /// <returns></returns>
        public static object GetDefaultValue(Type t)
        {
            // Value types get a zeroed instance, for example int gives 0 and bool gives false.
            // Nullable types count as value types, but Activator returns null for them.
            if (t.IsValueType)
                return Activator.CreateInstance(t);
            else
                return null;
        }

        /// <summary>
        /// 根据EventUserJoin实体类的类型来转换值：CRM暂时只考虑几种常见类型——字符串、整型、可空整型、decimal、布尔，真假等的转换
        /// </summary>
        /// <param name="t"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object GetRealValue(Type t, object obj)
        {
            // A null input gives the type's default. For each supported type a failed parse gives
            // null when the type is nullable, and zero, false or DefaultMinDateTime when it is
            // not.
            object result = GetDefaultValue(t);
            if (obj == null)
                return result;

            try
            {
                if (t == typeof(string))
                {
                    result = obj.ToString();
                }
                else if (t == typeof(bool) || t == typeof(bool?))
                {
                    // Only the localized yes/no words are mapped before parsing; unlike the Switch
                    // path, "1" and "0" are not, so "1" fails to parse.
                    string svalue = obj.ToString();
                    if (svalue.Equals(SR.GetResource(@"是")))
                        svalue = @"true";

                    if (svalue.Equals(SR.GetResource(@"否")))
                        svalue = @"false";

                    if (bool.TryParse(svalue.ToLower(), out var b))
                        result = b;
                    else
                        result = t == typeof(bool?) ? (bool?)null : false;
                }
                else if (t == typeof(int) || t == typeof(int?))
                {
                    if (int.TryParse(obj.ToString(), out var i))
                        result = i;
                    else
                        result = t == typeof(int?) ? (int?)null : 0;
                }
                else if (t == typeof(double) || t == typeof(double?))
                {
                    if (double.TryParse(obj.ToString(), out var i))
                        result = i;
                    else
                        result = t == typeof(double?) ? (double?)null : 0;
                }
                else if (t == typeof(long) || t == typeof(long?))
                {
                    if (long.TryParse(obj.ToString(), out var i))
                        result = i;
                    else
                        result = t == typeof(long?) ? (long?)null : 0;
                }
                else if (t == typeof(decimal) || t == typeof(decimal?))
                {
                    if (decimal.TryParse(obj.ToString(), out var i))
                        result = i;
                    else
                        result = t == typeof(decimal?) ? (decimal?)null : 0M;
                }
                else if (t == typeof(DateTime) || t == typeof(DateTime?))
                {
                    // Text is parsed as a date first. A plain number is then read as an OLE
                    // Automation date, the serial form used by spreadsheet cells.
                    if (DateTime.TryParse(obj.ToString(), out var dt))
                        result = dt;
                    else if (double.TryParse(obj.ToString(), out var i))
                        result = DateTime.FromOADate(i);
                    else
                        result = t == typeof(DateTime?) ? (DateTime?)null : Builtin.DefaultValueConstants.DefaultMinDateTime;
                }
                else if (t.IsEnum)
                {
                    // The value is first matched as an enum name (case-sensitive), then as a
                    // defined numeric value such as "2". An undefined value leaves the zeroed
                    // default from GetDefaultValue.
                    if (Enum.IsDefined(t, obj.ToString()))
                        result = Enum.Parse(t, obj.ToString());
                    else if (int.TryParse(obj.ToString(), out var i) && Enum.IsDefined(t, i))
                        result = Enum.Parse(t, obj.ToString());
                }
                else if (t.IsValueType)
                {
                    //自定义的结构体之类的，暂时都转换为字符串
                    result = obj.ToString();
                }
                else
                {
                    // Other reference types pass through unchanged. Any exception in the
                    // conversions is swallowed, so the caller gets whatever result held at that
                    // point, usually the default.
                    result = obj;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 根据自定义字段类型来转换值
        /// </summary>
        /// <param name="field">字段实体.自定义字段值也需要按照类型转换.否则对数据库进行操作时会出错的</param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object GetRealValue(CLEventUserJoinField field, object obj)
        {
            // A null value or field is returned as it came, so a null input stays null.
            object result = null;
            if (obj == null || field == null)
                return obj;

            try
            {
                if (field.FieldType == EventCustomFieldType.Switch)
                {
                    // A bool is returned as is; text follows the same mapping as the Switch read
                    // path, so "1", the localized yes or "TRUE" give true and anything else false.
                    if (obj is bool)
                        return (bool)obj;

                    string svalue = obj.ToString();
                    if (svalue.Equals(@"1"))
                        svalue = @"true";

                    if (svalue.Equals(@"0"))
                        svalue = @"false";

                    if (svalue.Equals(SR.GetResource(@"是")))
                        svalue = @"true";

                    if (svalue.Equals(SR.GetResource(@"否")))
                        svalue = @"false";

                    if (bool.TryParse(svalue.ToLower(), out var b))
                        result = b;
                    else
                        result = false;
                }
                else if (field.FieldType == EventCustomFieldType.Normal || field.FieldType == EventCustomFieldType.Multi)
                {
                    // Normal and Multi fields are stored as numbers: "12.5" gives 12.5M, and any
                    // unparsable text gives 0.00M.
                    if (decimal.TryParse(obj.ToString(), out var i))
                        result = i;
                    else
                        result = 0.00M;
                }
                else if (field.FieldType == EventCustomFieldType.DDate)
                {
                    // For DDate, a non-empty unparsable value becomes DefaultMinDateTime. An empty
                    // string stays "", so a cleared date is not turned into a placeholder date.
                    if (obj is DateTime)
                        result = obj;
                    else if (obj is DateTime?)
                        result = ((DateTime?)obj).Value;
                    else if (DateTime.TryParse(obj.ToString(), out var dt))
                        result = dt;
                    else if (double.TryParse(obj.ToString(), out var i))
                        result = DateTime.FromOADate(i);
                    else if (string.IsNullOrEmpty(obj.ToString()))
                        result = @"";
                    else
                        result = Builtin.DefaultValueConstants.DefaultMinDateTime;
                }
                else
                {
                    // All remaining field types are kept as their ToString text.
                    result = obj.ToString();
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 是否需要上传头像到服务器
        /// </summary>
        public static bool NeedUploadJoinImage(this CLEventUserJoin join)
        {
            // True only for a local file still to be sent. It must have a path that does not start
            // with RemoteImageFileHeader (compared case-insensitively) and that EventExt.IsWebFile
            // does not flag.
            return join != null
                    && !string.IsNullOrEmpty(join.EventUserJoinImage)
                    && !join.EventUserJoinImage.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                    && !EventExt.IsWebFile(join.EventUserJoinImage);
        }

        /// <summary>
        /// 是否需要上传成人证件影像联网核查用
        /// </summary>
        public static bool NeedUploadJoinCardImage(this CLEventUserJoin join)
        {
            // Same rule as the photo check, applied to the card image path.
            return join != null
                        && !string.IsNullOrEmpty(join.CardImagePath)
                        && !join.CardImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                        && !EventExt.IsWebFile(join.CardImagePath);
        }

        /// <summary>
        /// 是否需要上传儿童带领确认书到服务器
        /// </summary>
        public static bool NeedUploadJoinSignImage(this CLEventUserJoin join)
        {
            // Same rule as the photo check, applied to the sign image path.
            return join != null
                        && !string.IsNullOrEmpty(join.SignImagePath)
                        && !join.SignImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                        && !EventExt.IsWebFile(join.SignImagePath);
        }


        /// <summary>
        /// 获取参会用户照片的完整路径
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static string GetPhotoFullPath(this CLEventUserJoin join)
        {
            // Returns null when there is no image or no valid event id. Otherwise the event's
            // image visitor resolves the stored name as a JoinImage.
            if (join == null || string.IsNullOrEmpty(join.EventUserJoinImage) || join.EventId <= 0)
                return null;

            return EventImageVisitorFactory.GetEventImageVisitor(join.EventId).GetFullPath(EventImageType.JoinImage, join.EventUserJoinImage);
        }

        /// <summary>
        /// 儿童带领确认书文件的完整路径
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static string GetSignImageFullPath(this CLEventUserJoin join)
        {
            if (join == null || string.IsNullOrEmpty(join.SignImagePath) || join.EventId <= 0)
                return null;

            // The sign image is resolved with the JoinImage type, so it is looked up in the same
            // place as attendee photos.
            return EventImageVisitorFactory.GetEventImageVisitor(join.EventId).GetFullPath(EventImageType.JoinImage, join.SignImagePath);
        }

        /// <summary>
        /// 获取参会用户异常头像照片的完整路径
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static string GetFaceCutImageFullPath(this CLEventUserJoin join)
        {
            // Unlike the other path getters, this one does not need a positive EventId:
            // GetPhotoBaseCatalog falls back to the current event. Slashes are trimmed from both
            // parts before joining with '/', and a web URL is mapped to its cached local name.
            if (join == null || string.IsNullOrEmpty(join.FaceCutImagePath))
                return null;

            return join.GetPhotoBaseCatalog().Trim(new[] { '/', '\\' }) + '/' + GetPhotoRealPath(join.FaceCutImagePath.Trim(new[] { '/', '\\' }));
        }

        //参会信息表单中的图片
        //无图片
        //图片文件 不存在
        //都视为 空
        public static bool PhotoEmptyOrInvalid(this CLEventUserJoin join)
        {
            // GetPhotoFullPath returns null when EventId is not positive, and File.Exists(null) is
            // false, so such attendees count as having no photo.
            if (join == null)
                return true;
            if (string.IsNullOrEmpty(join.EventUserJoinImage))
                return true;
            if (!File.Exists(join.GetPhotoFullPath()))
                return true;
            return false;
        }

        /// <summary>
        /// 获取宾客图片的实际路径。宾客照片可能为相对于Image文件夹的相对路径，TerminalData下的绝对路径，网络图片地址等情况
        /// </summary>
        /// <param name="path">参会用户上传的照片路径</param>
        /// <returns></returns>
        public static string GetPhotoRealPath(this string path)
        {
            // A web URL maps to a cache name built from its MD5 plus its extension inside
            // WebFileDirectoryName, so "x/a.jpg" becomes "<dir>/<hash>.jpg". Any other path is
            // returned unchanged.
            if (EventExt.IsWebFile(path))
                return Path.Combine(DefaultConstant.WebFileDirectoryName, Security.GetMd5(path) + Path.GetExtension(path));

            return path;
        }

        /// <summary>
        /// 获取参会用户证件影像的完整路径
        /// </summary>
        /// <param name="join">参会用户实体</param>
        /// <returns></returns>
        public static string GetCardImageFullPath(this CLEventUserJoin join)
        {
            // Same rules as GetPhotoFullPath, applied to the card image.
            if (join == null || string.IsNullOrEmpty(join.CardImagePath) || join.EventId <= 0)
                return null;

            return EventImageVisitorFactory.GetEventImageVisitor(join.EventId).GetFullPath(EventImageType.JoinImage, join.CardImagePath);
        }

        public static string GetPhotoBaseCatalog(this CLEventUserJoin join)
        {
            // A null join or a non-positive EventId falls back to the current event, which must
            // then be set.
            return EventExt.GetEventImageBaseDirectory(join == null || join.EventId <= 0 ? ApplicationFramework.CurrentEvent.EventId : join.EventId);
        }

        public static bool TryLoadEventJoinPhoto(this CLEventUserJoin join, out Image photo)
        {
            // The join is used without a null check; the outcome is whatever the event's image
            // visitor reports.
            return EventImageVisitorFactory.GetEventImageVisitor(join.EventId).TryGetImage(EventImageType.JoinImage, join.EventUserJoinImage, out photo);
        }

        public static bool TryLoadEventJoinSignImage(this CLEventUserJoin join, out Image photo)
        {
            return EventImageVisitorFactory.GetEventImageVisitor(join.EventId).TryGetImage(EventImageType.JoinImage, join.SignImagePath, out photo);
        }

        /// <summary>
        /// Built once, when the class is first used, and keyed by property name; it is the source
        /// for the system-field and searchable-property checks below.
        /// </summary>
        static readonly IDictionary<string, PropertyInfo> CanSearchPropertys = typeof(CLEventUserJoin).GetPublicCanReadWritePropertys();

        /// <summary>
        /// A system field is a name present in CanSearchPropertys. A null or empty name throws,
        /// unlike the value getters, which return null.
        /// </summary>
        public static bool IsSystemField(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
                throw new ArgumentNullException(@"fieldName");

            return CanSearchPropertys.ContainsKey(fieldName);
        }

        public static bool IsSystemField(this CLEventUserJoinField field)
        {
            if (field == null || string.IsNullOrEmpty(field.FieldName))
                throw new ArgumentNullException(@"field");

            return IsSystemField(field.FieldName);
        }

        /// <summary>
        /// Every non-empty name that is not a system field counts as extra, whether or not it
        /// exists in any ExtraFields.
        /// </summary>
        public static bool IsExtraField(this string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
                throw new ArgumentNullException(@"fieldName");

            return !IsSystemField(fieldName);
        }

        public static bool IsExtraField(this CLEventUserJoinField field)
        {
            if (field == null || string.IsNullOrEmpty(field.FieldName))
                throw new ArgumentNullException("field");

            return IsExtraField(field.FieldName);
        }

        /// <summary>
        /// The inverse of the upload check. Only a remote or web image can need a download, and
        /// only when no file exists at the resolved local path.
        /// </summary>
        public static bool NeedDownloadPhoto(this CLEventUserJoin join)
        {
            if (join == null || string.IsNullOrEmpty(join.EventUserJoinImage) ||
               (!join.EventUserJoinImage.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase)
                       && !EventExt.IsWebFile(join.EventUserJoinImage)))
                return false;

            return !File.Exists(join.GetPhotoFullPath());
        }

        public static bool NeedDownloadCard(this CLEventUserJoin join)
        {
            if (join == null || string.IsNullOrEmpty(join.CardImagePath) ||
               (!join.CardImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase)
                       && !EventExt.IsWebFile(join.CardImagePath)))
                return false;

            return !File.Exists(join.GetCardImageFullPath());
        }

        /// <summary>
        /// 是否需要下载儿童带领确认书
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static bool NeedDownloadSignImage(this CLEventUserJoin join)
        {
            if (join == null || string.IsNullOrEmpty(join.SignImagePath) ||
               (!join.SignImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase)
                       && !EventExt.IsWebFile(join.SignImagePath)))
                return false;

            return !File.Exists(join.GetSignImageFullPath());
        }

        /// <summary>
        /// 获取参会用户某个可查询字段的PropertyInfo定义，如果为ExtraFields或可查询字段清单中没有该字段定义则返回null
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static PropertyInfo GetCanSearchPropertyInfo(this string fieldName)
        {
            // ExtraFields is excluded explicitly so the dictionary property itself is never
            // offered as a searchable column.
            if (fieldName == @"ExtraFields")
                return null;

            if (CanSearchPropertys.ContainsKey(fieldName))
                return CanSearchPropertys[fieldName];

            return null;
        }

        /// <summary>
        /// 获取两个参会用户各个属性值，以及自定义字段值的合并集合，合并到新的一个参会用户结果，该方法参会用户批量导入时，提供参考数据
        /// </summary>
        /// <param name="join">导入的参会用户</param>
        /// <param name="oldJoin">已存在的参会用户</param>
        /// <param name="fields">参会用户字段定义，包括系统字段与自定义字段，所有的都包含进来</param>
        /// <returns></returns>
        public static CLEventUserJoin MergeJoin(this CLEventUserJoin join, CLEventUserJoin oldJoin, List<CLEventUserJoinField> fields)
        {
            CLEventUserJoin newJoin = new CLEventUserJoin(oldJoin);
            foreach (CLEventUserJoinField field in fields)
            {
                object obj = join.GetEventJoinFieldValue(field);
                newJoin.SetEventJoinFieldValue(field, obj);
            }

            return newJoin;
        }

        /// <summary>
        /// 第三方传递http://开头的头像url，需先下载图片到本地，再上传图片到face++
        /// 如果已上传过face++，只是修改了个人信息，则无需重复上传
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static bool NeedUploadPhotoToFaceApi(this CLEventUserJoin join)
        {
            // True for a remote image that has not been processed yet (FaceStatus.None), or for
            // any image whose path differs from the backup kept in ExtraFields.
            if (join.CanUploadPhotoToFaceApi() && join.FaceStatus == FaceStatus.None) return true;

            return join.IsChangeEventUserJoinImage();
        }

        /// <summary>
        /// 基于http开头，图片是否需上传到face++
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static bool CanUploadPhotoToFaceApi(this CLEventUserJoin join)
        {
            // A null join or empty image path is never uploadable.
            if (join != null && !string.IsNullOrEmpty(join.EventUserJoinImage))
            {
                if (join.EventUserJoinImage.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase) ||
                    EventExt.IsWebFile(join.EventUserJoinImage)) return true;
            }

            return false;
        }

        /// <summary>
        /// 基于http开头，图片地址是否发生变化
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static bool IsChangeEventUserJoinImage(this CLEventUserJoin join)
        {
            // An empty image path never counts as changed. A missing "BakEventUserJoinImage" entry
            // counts as changed, so an attendee with an image but no backup is always reported.
            if (!string.IsNullOrEmpty(join.EventUserJoinImage))
            {
                if (!join.ExtraFields.ContainsKey(@"BakEventUserJoinImage") ||
                    join.ExtraFields[@"BakEventUserJoinImage"] != join.EventUserJoinImage) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the Description attribute text when present, otherwise the enum name. A value
        /// with no matching field, such as a combination of flags, also falls back to its ToString
        /// text.
        /// </summary>
        public static string GetEnumDescription(this Enum enumSubitem)
        {
            string strValue = enumSubitem.ToString();
            FieldInfo fieldinfo = enumSubitem.GetType().GetField(strValue);
            if (fieldinfo == null)
                return strValue;
            object[] objs = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs == null || objs.Length == 0)
                return strValue;
            DescriptionAttribute da = (DescriptionAttribute)objs[0];
            return da.Description;
        }
    }
}

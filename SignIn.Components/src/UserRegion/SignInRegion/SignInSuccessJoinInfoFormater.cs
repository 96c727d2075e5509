/*
 * Builds a spot's sign-in texts by filling a registrant's field values into templates. The
 * display, unpaid-message and user-defined templates all go through
 * GetReplaceRealValueDisplayText. It walks the category's current fields and then the remaining
 * event fields. A {Name} placeholder becomes read-only text. A [Name] placeholder becomes
 * read-only text when IsNotAllowEdit says so; otherwise it becomes a numbered marker line,
 * returned in editItems so a caller can put an editor there. GetDisplayValue resolves each value,
 * hiding unshowable fields and masking mobile numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using EventCustomFieldType = SignIn.Common.Enums.HYEnum.EventCustomFieldType;


namespace SignIn.Components.UserRegion.SignInRegion
{
    public class SignInSuccessJoinInfoFormater
    {
        private readonly CLEventUserJoin _join;
        private readonly CLSpot _spot;

        /// <summary>
        /// Rejects null arguments so the other members can use _spot and _join without checks.
        /// </summary>
        public SignInSuccessJoinInfoFormater(CLSpot spot, CLEventUserJoin join)
        {
            if (spot == null)
            {
                throw new ArgumentNullException("spot");
            }
            if (join == null)
            {
                throw new ArgumentNullException("join");
            }
            _spot = spot;
            _join = join;
        }

        /// <summary>
        /// editItems maps each trimmed marker string left in the returned text to the field that
        /// should be edited at that position.
        /// </summary>
        public string GetFormattedDisplayInfo(out Dictionary<string, CLEventUserJoinField> editItems)
        {
            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == _join.JoinCateId);
            var fields = GetDisplayFields();

            // When only SignInDisplay is set, the spot derives its field-name template from the
            // field list. The result is written onto the spot object itself, so it outlives this
            // call.
            if (string.IsNullOrEmpty(_spot.SignInDisplayFieldName) && !string.IsNullOrEmpty(_spot.SignInDisplay))
            {
                _spot.GetSignInDisplayFieldNameFromSignInDisplay(fields);
            }

            if (string.IsNullOrEmpty(_spot.SignInDisplayFieldName))
            {
                _spot.SignInDisplayFieldName = EventConstant.SpotDefaultSignInDisplayFieldName;
            }

            // Passing true prefixes each value with the field's display name and a full-width
            // colon.
            return GetReplaceRealValueDisplayText(_spot.SignInDisplayFieldName, cate, fields, true, out editItems);
        }

        /// <summary>
        /// An empty template returns an empty string without reading any event data.
        /// </summary>
        public string GetFormattedNotPayMessageInfo()
        {
            if (string.IsNullOrEmpty(_spot.NotPayMessageTemplate))
            {
                return "";
            }

            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == _join.JoinCateId);
            var fields = GetDisplayFields();
            Dictionary<string, CLEventUserJoinField> notEdit;
            // Values are inserted without labels, and the edit markers collected for bracketed
            // placeholders are discarded.
            return GetReplaceRealValueDisplayText(_spot.NotPayMessageTemplate, cate, fields, false, out notEdit);
        }
        public string GetFormattedUseDefineMessageInfo()
        {
            if (string.IsNullOrEmpty(_spot.UserDefineMessageTemplate))
            {
                return "";
            }

            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == _join.JoinCateId);
            var fields = GetDisplayFields();
            Dictionary<string, CLEventUserJoinField> notEdit;
            // Like the unpaid message, an empty template yields empty text above.
            return GetReplaceRealValueDisplayText(_spot.UserDefineMessageTemplate, cate, fields, false, out notEdit);
        }

        /// <summary>
        /// The category's current fields come first, and event fields are appended only when their
        /// FieldName is not already present. For example, category fields A and B plus event fields
        /// A and C give A (category version), B, C.
        /// </summary>
        private IList<CLEventUserJoinField> GetDisplayFields()
        {
            var fields = ApplicationFramework.CurrentEvent.GetCurrentFields(_join.JoinCateId, true).ToList();
            var fieldNames = fields.Select(t => t.FieldName).ToList();
            var otherFields = ApplicationFramework.CurrentEvent.Fields.Where(t => !fieldNames.Contains(t.FieldName)).ToList();
            fields.AddRange(otherFields);
            return fields;
        }

        /// <summary>
        /// Any one of these checks makes the field read-only. They are: partial client without spot
        /// edit permission, no JoinEdit action, a field-level edit ban, and an image field on a
        /// join that has order ids. Subclasses may override this.
        /// </summary>
        protected virtual bool IsNotAllowEdit(CLEventUserJoinField field)
        {
            if (ApplicationFramework.CurrentParameter.IsPartialClient && !_spot.IsAllowSpotUserEditJoin)
            {
                return true;
            }
            if (ApplicationFramework.UserEventAuthorzier != null && !ApplicationFramework.UserEventAuthorzier.CanDoAction("JoinEdit"))
            {
                return true;
            }

            if (!ApplicationFramework.EventFieldAuthorizer.FieldCanEdit(field))
            {
                return true;
            }

            if (field.FieldType == EventCustomFieldType.Image)
            {
                return _join.OrderIdList != null && _join.OrderIdList.Any();
            }

            return false;
        }

        /// <summary>
        /// Replacement runs on the growing result string in field order, so a substituted value is
        /// itself scanned by later fields.
        /// </summary>
        private string GetReplaceRealValueDisplayText(string sourceText, HYJoinCate cate, IList<CLEventUserJoinField> fields, bool showFieldDisplayName, out Dictionary<string, CLEventUserJoinField> editItems)
        {
            var rst = sourceText;
            var index = 0;
            editItems = new Dictionary<string, CLEventUserJoinField>();

            foreach (var field in fields)
            {
                var keyText1 = "{" + field.FieldName + "}";
                var keyText2 = "[" + field.FieldName + "]";

                // Image fields have both placeholder forms removed outright, so the checks below
                // find nothing to replace for them.
                if (field.FieldName == "EventUserJoinImage")
                {
                    rst = rst.Replace(keyText1, "").Replace(keyText2, "");
                }
                else if (field.FieldName == "SignImagePath")
                {
                    rst = rst.Replace(keyText1, "").Replace(keyText2, "");
                }

                // Replace substitutes every occurrence of the braced placeholder with the same
                // value in one step.
                if (rst.Contains(keyText1))
                {
                    var value = GetDisplayValue(field, cate);
                    if (showFieldDisplayName)
                    {
                        rst = rst.Replace(keyText1, string.Format("{0}：{1}", field.DisplayName, value));
                    }
                    else
                    {
                        rst = rst.Replace(keyText1, string.Format("{0}", value));
                    }
                }

                if (rst.Contains(keyText2))
                {
                    if (IsNotAllowEdit(field))
                    {
                        var value = GetDisplayValue(field, cate);
                        if (showFieldDisplayName)
                        {
                            rst = rst.Replace(keyText2, string.Format("{0}：{1}", field.DisplayName, value));
                        }
                        else
                        {
                            rst = rst.Replace(keyText2, string.Format("{0}", value));
                        }
                    }
                    else
                    {
                        // Each bracketed occurrence is cut out and replaced with its own marker,
                        // and the search then restarts from the start of the updated string. This
                        // search ignores case.
                        var start = rst.IndexOf(keyText2, StringComparison.OrdinalIgnoreCase);
                        while (start > -1)
                        {
                            // The guards avoid Substring calls when the placeholder sits at the
                            // very start or end of the text.
                            var first = start > 0 ? rst.Substring(0, start) : "";
                            var second = start + keyText2.Length < rst.Length ? rst.Substring(start + keyText2.Length, rst.Length - start - keyText2.Length) : "";
                            // index is shared across all fields in one call, so "[Mobile] and
                            // [Mobile]" produces markers numbered 1 and 2, both mapped to the
                            // Mobile field.
                            index++;
                            var index2 = KeyChars.EnterNewLine + "__~!@_$%^__%&_" + index + KeyChars.EnterNewLine;
                            // Dictionary.Add throws on a repeated key. The ever-increasing index
                            // keeps each key distinct within one call.
                            editItems.Add(index2.Trim(), field);
                            rst = first + index2 + second;
                            start = rst.IndexOf(keyText2, StringComparison.OrdinalIgnoreCase);
                        }
                    }
                }
            }
            return rst;
        }

        /// <summary>
        /// Starts from the join's stored value and overrides it for special fields. The result is
        /// an object because values may be strings, prices or raw stored data.
        /// </summary>
        private object GetDisplayValue(CLEventUserJoinField field, HYJoinCate cate)
        {
            // A field the user may not see returns a resource placeholder at once, so the mobile
            // masking below is skipped.
            if (!ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field))
            {
                return SR.GetResource(Builtin.HideInfoContent);
            }
            var value = _join.GetEventJoinFieldValue(field, true);
            // The category's current name is used instead of the stored value whenever a category
            // was found.
            if (field.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName && cate != null)
            {
                value = cate.Name;
            }
            else
            {
                if (cate != null && (field.FieldName == CLEventUserJoinField.TicketTitleField.FieldName || field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName))
                {
                    // The ticket is matched by the join's TicketId. If no ticket in the category
                    // matches, the stored value is kept.
                    var t = cate.Tickets.FirstOrDefault(t1 => t1.TicketId == _join.TicketId);
                    if (t != null)
                    {
                        if (field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName)
                        {
                            value = t.Price;
                        }
                        else if (field.FieldName == CLEventUserJoinField.TicketTitleField.FieldName)
                        {
                            value = t.Title;
                        }
                    }
                }
                else if (field.FieldName == "IsPaid")
                {
                    // The paid and signed-in states are shown as localized resource strings rather
                    // than raw booleans.
                    value = _join.IsPaid ? SR.GetResource("已支付") : SR.GetResource("未支付");
                }
                else if (field.FieldName == "IsSignIn")
                {
                    value = _join.IsSignIn ? SR.GetResource("已签到") : SR.GetResource("未签到");
                }
                else
                {
                    if (field.FieldType == EventCustomFieldType.UserControl)
                    {
                        // The value is unboxed as bool here, so this branch expects UserControl
                        // fields to hold a boolean.
                        value = (bool)value ? SR.GetResource("是") : SR.GetResource("否");
                    }
                    else if (field.FieldType == EventCustomFieldType.Date || field.FieldType == EventCustomFieldType.DateTime)
                    {
                        // The date is re-read as a typed DateTime. MinValue or earlier counts as
                        // unset and displays as empty text.
                        var date = _join.GetEventJoinFieldValue<DateTime>(field.FieldName);
                        if (date <= DateTime.MinValue)
                        {
                            value = "";
                        }
                        else
                        {
                            // Date fields drop the time part and use the date format, while
                            // DateTime fields use the time format.
                            if (field.FieldType == EventCustomFieldType.Date)
                            {
                                value = date.Date.ToString(Builtin.DefaultValueConstants.DefaultDateStringFormater);
                            }
                            else
                            {
                                value = date.ToString(Builtin.DefaultValueConstants.DefaultTimeStringFormater);
                            }
                        }
                    }
                }
            }

            // Masking applies when the current user may not see full mobile numbers, or on a
            // partial client whose spot hides the middle digits.
            if (ApplicationFramework.CurrentUser.InvisibleFullMobile || (_spot.SpotUserLoginHideMobileMiddle4 && ApplicationFramework.CurrentParameter.IsPartialClient))
            {
                if (field.FieldName == "Mobile" || field.FieldName == "Mobile2")
                {
                    // Concatenating with "" turns a null value into an empty string before it is
                    // passed to SpecHandleMobile.
                    value = Security.SpecHandleMobile(value + "");
                }
            }
            return value;
        }
    }
}

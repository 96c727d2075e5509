/*
 * Extension methods that decide whether an attendee may scan at a sign-in spot, build the text
 * shown after sign-in, print chest cards and group spots by date or address. Scan checks run
 * CanScanInSpot, then CheckIsMatched over a nested filter tree, which turns each join field and
 * condition value into upper-cased strings for IsMatched. Display templates go both ways between
 * "{DisplayName}"/"[DisplayName]" and "{FieldName}"/"[FieldName]" placeholders, and the field-name
 * form is cached on the spot in SignInDisplayFieldName. Card printing parses a JSON style from the
 * spot, draws the background first and then each field in list order onto a Graphics. Several
 * methods read the shared ApplicationFramework state: current event, user, parameters, active spot
 * and field authorizer.
 */
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework.Constants;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DefaultValueConstants = SignIn.Framework.Builtin.DefaultValueConstants;
using ScanSpotType = SignIn.Common.Enums.HYEnum.ScanSpotType;
using SpotUsersType = SignIn.Common.Enums.HYEnum.SpotUsersType;
namespace SignIn.Framework.Extensions
{
    /// <summary>
    /// Stateless helper class; all state lives on the CLSpot, join and ApplicationFramework objects
    /// passed in or read, and some methods write back to the spot.
    /// </summary>
    public static class SpotExt
    {
        #region Spot

        /// <summary>
        /// Only SignOut, Authority and ComeIn spots restrict who may scan; every other spot type
        /// returns true. Single means only joins whose JoinId is in UsersList may scan, Except
        /// means those joins are blocked, and Conditions evaluates the filter tree. Passing
        /// checkCondition = false skips the filter tree, so a Conditions spot then allows everyone.
        /// </summary>
        public static bool CanScanInSpot(this CLSpot spot, CLEventUserJoin join, bool checkCondition = true)
        {
            // Starts permissive: any case that reaches no rejecting branch, including a null
            // UsersList, allows the scan.
            bool result = true;

            if (spot.SpotType == ScanSpotType.SignOut ||
                spot.SpotType == ScanSpotType.Authority ||
                spot.SpotType == ScanSpotType.ComeIn)
            {
                if (spot.UsersType == SpotUsersType.Single && spot.UsersList != null)
                {
                    if (spot.UsersList != null && !spot.UsersList.Contains(join.JoinId)) { result = false; }
                }
                else if (spot.UsersType == SpotUsersType.Except)
                {
                    if (spot.UsersList != null && spot.UsersList.Contains(join.JoinId)) { result = false; }
                }
                else if (spot.UsersType == SpotUsersType.Conditions && checkCondition)
                {
                    if (spot.Condition != null && !spot.Condition.IsEmpty)
                    {
                        // A null or empty Condition leaves result true, so a Conditions spot with
                        // no rules admits everyone.
                        result = CheckCanScanBySpotConditionInMemory(spot, join);
                    }
                }
            }

            return result;
        }

        private static bool CheckCanScanBySpotConditionInMemory(CLSpot spot, CLEventUserJoin join)
        {
            if (spot.Condition == null || spot.Condition.IsEmpty) return true;
            return CheckIsMatched(spot.Condition, join);
        }

        /// <summary>
        /// 检查是否满足条件，条件可以嵌套
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static bool CheckIsMatched(FilterCondition condition, CLEventUserJoin join)
        {
            // Evaluates one node: its own KeyName comparison must pass, then its children are
            // combined left to right by each child's LogicType. There is no AND-before-OR
            // precedence. For children A, B(AND), C(OR) the result is (A && B) || C. The first
            // child's LogicType is never read.
            if (condition == null || condition.IsEmpty) return true;

            // A node with no KeyName is a pure group; only its children decide the outcome.
            if (!string.IsNullOrEmpty(condition.KeyName))
            {
                // Both sides are reduced to strings with the same date format, so a DateTime field
                // and a DateTime condition value compare as equal text.
                string objValue = GetEventJoinFieldStringValue(join, condition.KeyName);

                string conditionValue = GetRealStringValue(condition.Value);

                if (!IsMatched(condition.CompareType, objValue, conditionValue)) { return false; }
            }

            if (condition.SubFilterConditions != null && condition.SubFilterConditions.Any())
            {
                // Seeds the running result with the first child; the loop then folds in the rest.
                bool result = CheckIsMatched(condition.SubFilterConditions[0], join);
                for (int i = 1; i < condition.SubFilterConditions.Count; i++)
                {
                    bool tempResult = CheckIsMatched(condition.SubFilterConditions[i], join);
                    if (condition.SubFilterConditions[i].LogicType == FilterLogicType.OR)
                    {
                        result = result || tempResult;
                    }
                    else
                    {
                        result = result && tempResult;
                    }

                    //增加短路模式
                    if (!result && !condition.SubFilterConditions.Skip(i + 1).Any(t => t.LogicType == FilterLogicType.OR)) { return false; }
                }

                if (!result) { return false; }
            }

            return true;
        }

        private static string GetRealStringValue(object value)
        {
            // Null maps to an empty string, which IsMatched treats like any other empty value.
            if (value == null) { return ""; }
            // DateTime values use the shared default format so they line up with
            // GetEventJoinFieldStringValue; everything else uses ToString.
            Type type = value.GetType();
            if (type == typeof(DateTime))
            {
                return ((DateTime)value).ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            else if (type == typeof(DateTime?))
            {
                return ((DateTime?)value).Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            else if (type.IsEnum)
            {
                return value.ToString();
            }
            return value.ToString();
        }

        private static string GetEventJoinFieldStringValue(CLEventUserJoin join, string fieldName)
        {
            // Unknown or null field values yield an empty string instead of null, so IsMatched
            // always gets text.
            string result = "";
            // The four time fields are read directly and formatted with the same default format as
            // condition values. PayTime and SignInTime are nullable and become "" when unset.
            if (fieldName == "CreateTime")
            {
                result = join.CreateTime.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            else if (fieldName == "PayTime")
            {
                result = join.PayTime == null ? "" : join.PayTime.Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            else if (fieldName == "AddTime")
            {
                result = join.AddTime.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            else if (fieldName == "SignInTime")
            {
                result = join.SignInTime == null ? "" : join.SignInTime.Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            else
            {
                // Any other field goes through GetEventJoinFieldValue, and a DateTime result still
                // gets the shared format.
                object fieldValue = join.GetEventJoinFieldValue(fieldName);
                if (fieldValue != null)
                {
                    if (fieldValue.GetType() == typeof(DateTime))
                    {
                        result = ((DateTime)fieldValue).ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
                    }
                    else
                    {
                        result = fieldValue.ToString();
                    }
                }
            }
            return result;
        }

        private static bool IsMatched(FilterCompareType compareType, string objValue, string conditionValue)
        {
            // Both sides are upper-cased, so every comparison ignores letter case; null and empty
            // both become "".
            string obj = string.IsNullOrEmpty(objValue) ? "" : objValue.ToUpper();
            string cond = string.IsNullOrEmpty(conditionValue) ? "" : conditionValue.ToUpper();

            if (compareType == FilterCompareType.Equal)
            {
                return obj == cond;
            }
            else if (compareType == FilterCompareType.NotEqual)
            {
                return obj != cond;
            }
            else if (compareType == FilterCompareType.GreaterThan)
            {
                // Ordering comparisons are textual using string.Compare with the current culture,
                // not numeric: "10" sorts before "9".
                return string.Compare(obj, cond) > 0;
            }
            else if (compareType == FilterCompareType.GreatthanOrEqual)
            {
                return string.Compare(obj, cond) >= 0;
            }
            else if (compareType == FilterCompareType.LessThan)
            {
                return string.Compare(obj, cond) < 0;
            }
            else if (compareType == FilterCompareType.LessthanOrEqual)
            {
                return string.Compare(obj, cond) <= 0;
            }
            else if (compareType == FilterCompareType.StartsWith)
            {
                // StartsWith and EndsWith also use culture-sensitive comparison. An empty
                // condition value matches any field here and in Contains.
                return obj.StartsWith(cond);
            }
            else if (compareType == FilterCompareType.EndsWith)
            {
                return obj.EndsWith(cond);
            }
            else if (compareType == FilterCompareType.NotContains)
            {
                return !obj.Contains(cond);
            }
            else
            {
                // Contains is the fallback for any compare type not listed above.
                return obj.Contains(cond);
            }
        }

        /// <summary>
        /// 获取签到点签到成功后附加操作描述文字
        /// </summary>
        /// <param name="spot"></param>
        /// <returns></returns>
        public static string GetSpotActionDescription(this CLSpot spot)
        {
            // A null spot or a non-positive SpotAction both map to the no-action resource text
            // before the switch is reached.
            if (spot == null || spot.SpotAction <= 0) { return SR.GetResource("无签到后操作"); }
            return GetSpotActionDescription(spot.SpotAction);
        }

        public static string GetSpotActionDescription(int actionType)
        {
            // Maps each SpotActionType constant to a localized resource string; any unlisted value
            // falls to the no-action text.
            switch (actionType)
            {
                case SpotActionType.ProvideRegisteredQrCard: return SR.GetResource("发放记名二维码胸卡");//发放记名二维码胸卡
                case SpotActionType.ProvideNoRegisteredQrCardOrRfidCard: return SR.GetResource("发放不记名二维码或RFID胸卡");//发放不记名二维码胸卡
                case SpotActionType.PrintCard: return SR.GetResource("现场打印胸卡");//现场打印胸卡
                case SpotActionType.AfterConfirmPrintCard: return SR.GetResource("现场打印胸卡前确认");//现场打印胸卡
                case SpotActionType.PrintCardAndPhotograph: return SR.GetResource("现场打印胸卡并采集头像");//现场打印胸卡并采集头像
                case SpotActionType.PrintCardAndProvideRfidCard: return SR.GetResource("现场打印胸卡并发RFID卡");//现场打印胸卡并发RFID卡

                default: return SR.GetResource("无签到后操作");
            }
        }

        #endregion SpotExt

        #region ChestCardStyle And Sign In Display

        /// <summary>
        /// 判断签到成功是否需要显示头像内容
        /// </summary>
        /// <param name="spot"></param>
        /// <returns></returns>
        public static bool SignInSuccessedNeedDisplayPhoto(this CLSpot spot)
        {
            // A photo is shown either when the spot captures one while printing, or when the
            // display template contains the substring "EventUserJoinImage". This relies on
            // SignInDisplayFieldName having already been filled.
            if (spot == null) { return false; }
            return spot.SpotAction == SpotActionType.PrintCardAndPhotograph || (!string.IsNullOrEmpty(spot.SignInDisplayFieldName) && spot.SignInDisplayFieldName.Contains("EventUserJoinImage"));
        }

        public static bool SignInSuccessedNeedDisplayUploadPhoto(this CLSpot spot)
        {
            if (spot == null) { return false; }
            // Narrower than SignInSuccessedNeedDisplayPhoto: only the print-and-photograph action
            // counts, not the display template.
            return spot.SpotAction == SpotActionType.PrintCardAndPhotograph;
        }

        public static bool SignInSuccessedNeedDisplaySignImage(this CLSpot spot)
        {
            // Checks the cached field-name template for "SignImagePath"; an unset cache gives
            // false.
            return spot != null && (!string.IsNullOrEmpty(spot.SignInDisplayFieldName) && spot.SignInDisplayFieldName.Contains("SignImagePath"));
        }

        /// <summary>
        /// Converts the user-facing SignInDisplay template into field-name placeholders and writes
        /// the result into spot.SignInDisplayFieldName. If fields is null or empty, the cache is
        /// left untouched.
        /// </summary>
        public static void GetSignInDisplayFieldNameFromSignInDisplay(this CLSpot spot, IList<CLEventUserJoinField> fields)
        {
            if (spot == null || fields == null || !fields.Any()) { return; }

            string signInDisplayStyle = spot.SignInDisplay;

            if (!string.IsNullOrEmpty(signInDisplayStyle))
            {
                // Both placeholder styles are rewritten for every field, in list order. With a
                // field whose DisplayName is "Name" and FieldName is "RealName", "{Name}" becomes
                // "{RealName}".
                foreach (CLEventUserJoinField field in fields)
                {
                    signInDisplayStyle = signInDisplayStyle.Replace("{" + field.DisplayName + "}", "{" + field.FieldName + "}");
                    signInDisplayStyle = signInDisplayStyle.Replace("[" + field.DisplayName + "]", "[" + field.FieldName + "]");
                }
            }
            else
            {
                // An empty template falls back to the spot default, which is stored as-is with no
                // placeholder rewriting.
                signInDisplayStyle = EventConstant.SpotDefaultSignInDisplayFieldName;
            }

            spot.SignInDisplayFieldName = signInDisplayStyle;
        }

        public static string GetSpotSignInDisplayText(this CLSpot spot, IList<CLEventUserJoinField> fields)
        {
            if (spot == null || fields == null) { return ""; }
            // Fills the cached field-name template on first use, then converts it back to display
            // names for showing. Repeated calls reuse the cache until it is cleared.
            if (string.IsNullOrEmpty(spot.SignInDisplayFieldName))
            {
                GetSignInDisplayFieldNameFromSignInDisplay(spot, fields);
            }

            return ReplaceFieldNameToDisplayText(spot.SignInDisplayFieldName, fields);
        }

        public static string ReplaceFieldNameToDisplayText(string text, IList<CLEventUserJoinField> fields)
        {
            //替换换行符
            string result = text.Replace(KeyChars.EnterNewLine, KeyChars.NewLine);

            // Inverse of GetSignInDisplayFieldNameFromSignInDisplay: "{RealName}" becomes "{Name}"
            // for a field displayed as "Name". Both brace and square-bracket styles are handled
            // independently.
            foreach (CLEventUserJoinField field in fields)
            {
                //替换大括号方式
                string replaceString = "{" + field.FieldName + "}";

                // The Contains check only avoids building a new string when the placeholder is
                // absent; Replace alone would give the same text.
                if (result.Contains(replaceString))
                {
                    string replacedString = "{" + field.DisplayName + "}";

                    result = result.Replace(replaceString, replacedString);
                }

                //替换方括号方式
                replaceString = "[" + field.FieldName + "]";
                if (result.Contains(replaceString))
                {
                    string replacedString = "[" + field.DisplayName + "]";

                    result = result.Replace(replaceString, replacedString);
                }
            }

            return result;
        }

        public static string ReplaceDisplayTextToFieldName(string text, IList<CLEventUserJoinField> fields)
        {
            //替换换行符
            string result = text.Replace(KeyChars.EnterNewLine, KeyChars.NewLine);

            foreach (CLEventUserJoinField field in fields)
            {
                //替换大括号方式
                string replaceString = "{" + field.DisplayName + "}";

                if (result.Contains(replaceString))
                {
                    string replacedString = "{" + field.FieldName + "}";

                    result = result.Replace(replaceString, replacedString);
                }

                //替换方括号方式
                replaceString = "[" + field.DisplayName + "]";
                if (result.Contains(replaceString))
                {
                    string replacedString = "[" + field.FieldName + "]";

                    result = result.Replace(replaceString, replacedString);
                }
            }

            return result;
        }

        public static string GetSpotNotPayMessageTemplateByDisplayText(this CLSpot spot, IList<CLEventUserJoinField> fields)
        {
            if (spot == null || fields == null) { return ""; }
            // A missing template is replaced with the localized default and written back onto the
            // spot, so later reads see it. The default uses the RealName field-name placeholder,
            // which is then shown with display names.
            if (string.IsNullOrEmpty(spot.NotPayMessageTemplate))
            {
                spot.NotPayMessageTemplate = SR.GetResource("参会来宾 [ {RealName} ] 未付款！");
            }

            return ReplaceFieldNameToDisplayText(spot.NotPayMessageTemplate, fields);
        }

        public static string GetSpotUserDefineMessageTemplateByDisplayText(this CLSpot spot, IList<CLEventUserJoinField> fields)
        {
            // No default here: an empty user-defined template yields "".
            if (spot == null || fields == null || string.IsNullOrEmpty(spot.UserDefineMessageTemplate)) { return ""; }

            return ReplaceFieldNameToDisplayText(spot.UserDefineMessageTemplate, fields);
        }

        /// <summary>
        /// Builds a flat command string of "^key~value" segments for the external screen. One
        /// segment is added per distinct "{DisplayName}", then fixed segments follow for state,
        /// event title, spot title, print and photograph flags, spot id and join id. Every value is
        /// read from result.UserList[0], so the list must hold at least one user.
        /// </summary>
        public static string GetSendToExtScreenCmdDetails(this CLSpot spot, SignInWithCodeResult result, IList<CLEventUserJoinField> fields, bool isShowPrintButton)
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<string, string> dict = new Dictionary<string, string>();

            foreach (var field in fields)
            {
                string key = "{" + field.DisplayName + "}";

                // Fields sharing a display name keep only the first value added.
                if (!dict.ContainsKey(key))
                {
                    // The photo path is sent only when the file exists on disk, so a missing photo
                    // omits the key entirely. The same path is also added once under the fixed
                    // resource key used for the photo.
                    if (field.FieldName == "EventUserJoinImage")
                    {
                        string fileName = result.UserList[0].GetPhotoFullPath();
                        if (File.Exists(fileName))
                        {
                            dict.Add(key, fileName);

                            if (!dict.ContainsKey("{头像}"))
                            {
                                dict.Add("{头像}", fileName);
                            }
                        }
                    }
                    else if (field.FieldName == "TicketId" || field.FieldName == CLEventUserJoinField.TicketTitleField.FieldName
                        || field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName || field.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName)
                    {
                        // Category and ticket fields are resolved against the current event's
                        // JoinCates by the join's JoinCateId and TicketId.
                        long cateId = result.UserList[0].JoinCateId;
                        long ticketId = result.UserList[0].TicketId;
                        HYJoinCate cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == cateId);
                        if (cate != null)
                        {
                            // The category-name field gets the category name. The price field gets
                            // ticket.Price. TicketId and ticket-title fields both get ticket.Title
                            // when the ticket is found.
                            if (field.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName)
                            {
                                dict.Add(key, cate.Name);
                            }
                            else
                            {
                                HYTicket ticket = cate.Tickets.FirstOrDefault(t => t.TicketId == ticketId);
                                if (ticket != null)
                                {
                                    dict.Add(key, field.FieldName == CLEventUserJoinField.TicketPriceField.FieldName ? ticket.Price.ToString() : ticket.Title);
                                }
                                else
                                {
                                    // When the category or ticket cannot be found, the raw ticket
                                    // id is sent for every field in this group, including the
                                    // category name.
                                    dict.Add(key, ticketId.ToString());
                                }
                            }
                        }
                        else
                        {
                            dict.Add(key, ticketId.ToString());
                        }
                    }
                    else
                    {
                        // All remaining fields use FormatOutputJoinValue; a null value is sent as
                        // "".
                        object fieldValue = GetSignInDisplayRealValue(result.UserList[0], field);
                        dict.Add(key, fieldValue == null ? "" : fieldValue.ToString());
                    }
                }
            }

            // These prefixes already contain "^" and "~" and pass through SR.GetResource, so their
            // key text is localizable. The state value depends on whether the sign-in was a
            // repeat.
            string strSignInState = SR.GetResource("^{签到状态}~") + (result.IsRepeat ? ExtScreenCmds.SignInRepeat : ExtScreenCmds.SignInSuccess);
            string strEventTitle = SR.GetResource("^{会议名称}~") + ApplicationFramework.CurrentEvent.Title;
            string strSpotTitle = SR.GetResource("^{签到点名称}~") + spot.Title;
            // Print flag is "1" only for touch sign-ins on spots whose action is numerically above
            // PrintCard, and only when the caller shows the print button. Otherwise it is "0".
            string strIfPrint = "^{IfPrint}~" + (((result.IsFromTouch && spot.SpotAction > SpotActionType.PrintCard) && isShowPrintButton) ? "1" : "0");
            string strIfPhotograph = "^{ifPhotograph}~" + ((result.IsFromTouch && spot.SpotAction == SpotActionType.PrintCardAndPhotograph) ? "1" : "0");
            string strSpotId = "^{spotId}~" + spot.SpotId;
            string strJoinId = "^{joinId}~" + result.UserList[0].JoinId;
            // Field segments come first, in the dictionary's enumeration order, followed by the
            // fixed segments. Example: "^{Name}~X^" followed by the localized state key and its
            // value.
            foreach (var item in dict)
            {
                sb.Append("^");
                sb.Append(item.Key);
                sb.Append("~");
                sb.Append(dict[item.Key]);
            }

            return sb.Append(strSignInState).Append(strEventTitle).Append(strSpotTitle).Append(strIfPrint)
                .Append(strIfPhotograph).Append(strSpotId).Append(strJoinId).ToString();
        }

        public static string GetSendToExtScreenCmdDetailsV2(this SignInWithCodeResult result)
        {
            // The newer screen protocol sends the whole result serialized as JSON instead of the
            // ^key~value string.
            return JSONHelper.Serialize(result);
        }

        public static object GetSignInDisplayRealValue(this CLEventUserJoin join, CLEventUserJoinField field)
        {
            return join.FormatOutputJoinValue(field.FieldName);
        }

        #endregion ChestCardStyle And Sign In Display

        #region Card Style

        public static ChestCardStyle ParseStyle(this CLSpot spot)
        {
            // A null spot or empty PrintSetting still yields a style, because ParseStyle(string)
            // falls back to the default front style.
            ChestCardStyle result = ParseStyle(spot == null ? "" : spot.PrintSetting);

            if (spot != null)
            {
                // The QR extension URL is applied only when the feature is enabled and a URL is
                // set; otherwise it is reset to "". Copying it to Side keeps both card faces
                // consistent.
                string qrCodeExtendUrl = (spot.EnableQrCodeExtend && !string.IsNullOrEmpty(spot.QrCodeExtendUrl)) ? spot.QrCodeExtendUrl : "";
                result.QrCodeExtendUrl = qrCodeExtendUrl;
                if (result.HasSide) { result.Side.QrCodeExtendUrl = qrCodeExtendUrl; }
            }

            return result;
        }

        /// <summary>
        /// Parses the full style on every call just to read the front paper's LocalBG; "" means no
        /// background.
        /// </summary>
        public static string GetCardStyleBackgroundImage(this CLSpot spot)
        {
            ChestCardStyle style = ParseStyle(spot);
            if (style != null && style.Paper != null) { return style.Paper.LocalBG; }
            return "";
        }

        public static string GetCardStyleSideBackgroundImage(this CLSpot spot)
        {
            ChestCardStyle style = ParseStyle(spot);
            if (style != null && style.Side != null && style.Side.Paper != null) { return style.Side.Paper.LocalBG; }
            return "";
        }

        public static ChestCardStyle ParseStyle(string style)
        {
            // Empty input, JSON that fails to parse, and JSON that deserializes to null all end
            // with the default front style. Parse errors are logged, not thrown.
            ChestCardStyle result = null;

            if (!string.IsNullOrEmpty(style))
            {
                try
                {
                    result = JsonConvert.DeserializeObject<ChestCardStyle>(style);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }

            if (result == null) { result = ChestCardStyle.DefaultFrontCardStyle; }

            return result;
        }

        /// <summary>
        /// Draws a card style onto any Graphics, either a printer page or a preview. With join
        /// null, fields draw sample or default content for design preview.
        /// </summary>
        public static void ParseStyleToPrinter(this ChestCardStyle style, Graphics graphics, CLEventUserJoin join = null, bool printReviewRect = false)
        {
            if (style == null || graphics == null) { return; }

            // RWidth and RHeight appear to be ready pixel sizes and are used when positive.
            // Otherwise the millimetre Width and Height, truncated to int, are converted at the
            // default print DPI.
            decimal printWidth = style.Paper.RWidth;
            if (printWidth <= 0) { printWidth = (decimal)UIHelper.MillimetersToPixel((int)style.Paper.Width, DefaultValueConstants.DefaultPrintDpi); }
            decimal printHeight = style.Paper.RHeight;
            if (printHeight <= 0) { printHeight = (decimal)UIHelper.MillimetersToPixel((int)style.Paper.Height, DefaultValueConstants.DefaultPrintDpi); }
            //print background image

            Image img; if (!string.IsNullOrEmpty(style.Paper.LocalBG) && ApplicationFramework.CurrentEvent.TryLoadEventImage(style.Paper.LocalBG, out img))
            {
                // The background is stretched over the whole paper and drawn before any field, so
                // fields appear on top of it.
                graphics.DrawImage(img, new Rectangle(0, 0, (int)printWidth, (int)printHeight));
            }

            // Fields draw in list order; a later field overlaps an earlier one where they share
            // space.
            foreach (CardStyleField field in style.Fields)
            {
                field.PrintToGraphics(graphics, join, printReviewRect, style.QrCodeExtendUrl);
            }
        }

        private static void PrintToGraphics(this CardStyleField field, Graphics graphics, CLEventUserJoin join = null, bool printReviewRect = false, string qrCodeExtendUrl = "")
        {
            // Dispatches on the field name. QR code and barcode need either a preview (join null)
            // or an authorizer that allows "SignInCode". When neither holds, the chosen branch
            // draws nothing.
            if (field.Name == CLEventUserJoinField.CodeImageField.FieldName)
            {
                if (join == null || (ApplicationFramework.EventFieldAuthorizer != null && ApplicationFramework.EventFieldAuthorizer.FieldCanShow("SignInCode")))
                {
                    PrintCodeImage(field, graphics, join, qrCodeExtendUrl);
                    return;
                }
            }
            else if (field.Name == CLEventUserJoinField.CardImageField.FieldName)
            {
                // The card image is drawn without any authorizer check.
                PrintCardImage(field, graphics, join);
                return;
            }
            else if (field.Name == CLEventUserJoinField.BarCodeImageField.FieldName)
            {
                if (join == null || (ApplicationFramework.EventFieldAuthorizer != null && ApplicationFramework.EventFieldAuthorizer.FieldCanShow("SignInCode")))
                {
                    PrintBarCode(field, graphics, join);
                    return;
                }
            }
            else if (field.Name == "EventUserJoinImage")
            {
                // The attendee photo is gated on the authorizer allowing this field's own name.
                if (join == null || (ApplicationFramework.EventFieldAuthorizer != null && ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field.Name)))
                {
                    PrintJoinImage(field, graphics, join);
                    return;
                }
            }
            else
            {
                // Every other name is treated as text.
                PrintJoinInfo(field, graphics, join, printReviewRect);
            }
        }

        private static void PrintCodeImage(CardStyleField field, Graphics graphics, CLEventUserJoin join = null, string qrCodeExtendUrl = "")
        {
            // Preview uses the default sign-in code. With an extension URL, the code is embedded
            // into that URL before encoding.
            string code = join != null ? join.SignInCode : DefaultValueConstants.DefaultSignInCode;
            if (!string.IsNullOrEmpty(qrCodeExtendUrl))
            {
                code = SignInInputHelper.FormatQrCodeExtendUrl(qrCodeExtendUrl, code);
            }
            // QR codes are square, with side equal to the smaller field dimension. A 120×80 field
            // draws an 80×80 code anchored at Left and Top.
            int width = field.Width > field.Height ? field.Height : field.Width;
            Bitmap img = BarcodeHelper.CreateQRCode(code, width, true);
            graphics.DrawImage(img, new Rectangle(field.Left, field.Top, width, width));
        }

        private static void PrintCardImage(CardStyleField field, Graphics graphics, CLEventUserJoin join = null)
        {
            int width = field.Width > field.Height ? field.Height : field.Width;
            // Uses the same square sizing as the QR code; preview renders from the example join.
            Bitmap img = BarcodeHelper.CreateCardCode(join ?? DefaultValueConstants.EventJoinExample, width, width, false);
            graphics.DrawImage(img, new Rectangle(field.Left, field.Top, width, width));
        }

        private static void PrintBarCode(CardStyleField field, Graphics graphics, CLEventUserJoin join = null)
        {
            // Unlike the square codes, the barcode is created at and stretched to the full field
            // rectangle.
            Bitmap img = BarcodeHelper.Create39Code(join != null ? join.SignInCode : DefaultValueConstants.DefaultSignInCode, field.Width, field.Height);

            graphics.DrawImage(img, new Rectangle(field.Left, field.Top, field.Width, field.Height));
        }

        private static void PrintJoinImage(CardStyleField field, Graphics graphics, CLEventUserJoin join = null)
        {
            Image img = null;
            // Nothing is drawn in preview or when the photo cannot be loaded, leaving that area
            // showing the background.
            if (join != null && join.TryLoadEventJoinPhoto(out img))
            {
                graphics.DrawImage(img, new Rectangle(field.Left, field.Top, field.Width, field.Height));
            }
        }

        private static void PrintJoinInfo(CardStyleField field, Graphics graphics, CLEventUserJoin join = null, bool printReviewRect = false)
        {
            string text = "";
            // Text source: event title, the field's own custom text, or the join's value for the
            // field name.
            if (field.Name == CLEventUserJoinField.EventTitleField.FieldName)
            {
                text = ApplicationFramework.CurrentEvent.Title;
            }
            else if (field.Name == CLEventUserJoinField.CustomTextField.FieldName)
            {
                text = field.Text;
            }
            else
            {
                if (join != null)
                {
                    object fieldValue = join.GetEventJoinFieldValue(field.Name);
                    text = fieldValue != null ? fieldValue.ToString() : "";

                    // Mobile numbers are masked when the current user may not see full numbers.
                    // They are also masked on a partial client whose active spot hides the middle
                    // four digits.
                    if (!string.IsNullOrEmpty(text) && (field.Name == "Mobile" || field.Name == "Mobile2"))
                    {
                        if (ApplicationFramework.CurrentUser.InvisibleFullMobile || (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4))
                        {
                            text = Security.SpecHandleMobile(text);
                        }
                    }
                }
                // In preview, an empty value falls back to the field's designed text so the layout
                // still shows something.
                if (string.IsNullOrEmpty(text) && join == null) { text = field.Text; }
            }

            // Authorizer denial runs after masking and replaces the whole text with the
            // hidden-content resource. It applies only to real join fields, never to event title
            // or custom text.
            if (field.Name != CLEventUserJoinField.EventTitleField.FieldName && field.Name != CLEventUserJoinField.CustomTextField.FieldName &&
                join != null && ApplicationFramework.EventFieldAuthorizer != null && !ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field.Name))
            {
                text = SR.GetResource(Builtin.HideInfoContent);
            }

            FontConverter fcon = new FontConverter();
            // Font comes from the invariant string stored in the style, falling back to the
            // current skin's default font when conversion returns null.
            var font = (Font)fcon.ConvertFromInvariantString(field.Font) ?? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
            var color = Color.FromArgb(field.ForeColorArgb);
            StringFormat format = new StringFormat();
            // Center 1 centres the text, 0 left-aligns it and any other value right-aligns it.
            // Vertical alignment is always centred in the field box.
            format.Alignment = field.Center == 1 ? StringAlignment.Center : (field.Center == 0 ? StringAlignment.Near : StringAlignment.Far);
            format.LineAlignment = StringAlignment.Center;
            if (field.Rotate != 0)
            {
                RotateCenterPointType center;
                // RotateCenter -1 rotates around the top-left corner, 1 around the top-right, and
                // any other value around the middle.
                if (field.RotateCenter == -1) { center = RotateCenterPointType.TopLeft; } else if (field.RotateCenter == 1) { center = RotateCenterPointType.TopRight; } else { center = RotateCenterPointType.Middle; }
                UIHelper.DrawRotateString(graphics, text, field.Rotate, field.Left, field.Top, field.Width, field.Height, font, color, format, center, printReviewRect);
            }
            else
            {
                graphics.DrawString(text, font, new SolidBrush(color), new RectangleF(field.Left, field.Top, field.Width, field.Height), format);
            }
        }

        public static bool IsEmpty(this ChestCardStyle style)
        {
            // Empty means null, or no own fields and an empty Side. The recursion ends at a null
            // Side, which counts as empty.
            if (style == null || ((style.Fields == null || style.Fields.Count <= 0) && IsEmpty(style.Side)))
            {
                return true;
            }

            return false;
        }

        #endregion Card Style

        #region Spot Group

        public static List<CLSpot> GetCanSignInSpots(List<CLSpot> spots)
        {
            // Offline, cashier spots are dropped. Online, or for a null or empty list, the same
            // list instance is returned unchanged.
            if (spots != null && spots.Any() && !ApplicationFramework.CurrentParameter.IsOnline)
            {
                return spots.Where(t => t.SpotType != ScanSpotType.SpotCashier).ToList();
            }
            return spots;
        }

        /// <summary>
        /// 按日期给签到点分组
        /// </summary>
        /// <param name="spots"></param>
        /// <param name="spotType"></param>
        /// <returns></returns>
        public static List<CLSpotGroup> BuildSpotDateGroups(this List<CLSpot> spots, ScanSpotType? spotType = null)
        {
            // Groups spots by each calendar day their sign-in window covers, so a spot spanning
            // several days appears in several groups. Spots with no start or end date end up in no
            // group.
            if (spots == null)
            {
                throw new ArgumentNullException("spots");
            }

            List<CLSpotGroup> result = new List<CLSpotGroup>();

            if (spotType != null)
            {
                // Filtering reassigns the local list only; the caller's list is not changed.
                spots = spots.Where(t => t.SpotType == spotType.Value).ToList();
            }

            if (spots.Any())
            {
                Dictionary<DateTime, IList<CLSpot>> dictDonationTypes = new Dictionary<DateTime, IList<CLSpot>>();
                foreach (var type in spots)
                {
                    // One entry per day in the spot's window; each day key collects every spot
                    // covering it.
                    List<DateTime> dates = GetSpotSignInDateRange(type);

                    if (dates.Any())
                    {
                        foreach (var date in dates)
                        {
                            if (!dictDonationTypes.ContainsKey(date))
                            {
                                dictDonationTypes.Add(date, new List<CLSpot>());
                            }
                            dictDonationTypes[date].Add(type);
                        }
                    }
                }

                foreach (var kvp in dictDonationTypes)
                {
                    var spotGroup = new CLSpotGroup
                    {
                        GroupType = SpotGroupType.SignInDate,
                        Name = GetSpotDateGroupName(kvp.Key),
                        EventId = ApplicationFramework.CurrentEvent.EventId,
                        SpotIdList = kvp.Value.Select(t => t.SpotId).ToList(),
                    };
                    // SpotType is stamped on groups only when a type filter was given.
                    if (spotType != null) { spotGroup.SpotType = spotType.Value; }
                    result.Add(spotGroup);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the distinct dates touched by a spot: start, then end, then the days between. A
        /// window from the 3rd 09:00 to the 6th 18:00 gives the 3rd, 6th, 4th and 5th in that
        /// order. A same-day window gives one date.
        /// </summary>
        public static List<DateTime> GetSpotSignInDateRange(CLSpot spot)
        {
            var dates = new List<DateTime>();
            if (spot != null)
            {
                if (!spot.SignInStartTime.IsNull()) { dates.Add(spot.SignInStartTime.Date); }
                // The Contains check stops a same-day start and end from adding that date twice.
                if (!spot.SignInEndTime.IsNull() && !dates.Contains(spot.SignInEndTime.Date)) { dates.Add(spot.SignInEndTime.Date); }

                // The in-between loop runs only when start and end are at least two days apart;
                // for the 3rd and 4th there is no day between.
                if (!spot.SignInStartTime.IsNull() && !spot.SignInEndTime.IsNull() &&
                    spot.SignInStartTime.Date < spot.SignInEndTime.Date.AddDays(-1))
                {
                    DateTime day = spot.SignInStartTime.Date.AddDays(1);
                    while (day < spot.SignInEndTime.Date)
                    {
                        if (!dates.Contains(day))
                        {
                            dates.Add(day);
                        }
                        day = day.AddDays(1);
                    }
                }
            }

            return dates;
        }

        public static string GetSpotDateGroupName(DateTime date)
        {
            // The date format itself is a localizable resource string.
            return date.ToString(SR.GetResource("MM月dd日"));
        }

        /// <summary>
        /// 按地址给签到点分组
        /// </summary>
        /// <param name="spots"></param>
        /// <param name="spotType"></param>
        /// <param name="showEmptyAddressGroup"></param>
        /// <returns></returns>
        public static List<CLSpotGroup> BuildSpotAddressGroups(this List<CLSpot> spots, ScanSpotType? spotType = null, bool showEmptyAddressGroup = true)
        {
            // Groups spots by trimmed Address, so addresses differing only in surrounding spaces
            // share a group. Null or empty addresses go to a single ungrouped bucket appended
            // last.
            if (spots == null)
            {
                throw new ArgumentNullException("spots");
            }

            List<CLSpotGroup> result = new List<CLSpotGroup>();

            if (spotType != null)
            {
                spots = spots.Where(t => t.SpotType == spotType.Value).ToList();
            }

            if (spots.Any())
            {
                Dictionary<string, IList<CLSpot>> dictSpotAddresses = new Dictionary<string, IList<CLSpot>>();

                List<CLSpot> noAddressSpots = new List<CLSpot>();
                foreach (var spot in spots)
                {
                    if (string.IsNullOrEmpty(spot.Address))
                    {
                        noAddressSpots.Add(spot);
                        continue;
                    }
                    else
                    {
                        // Trim is applied for both the key check and the insert, so the two
                        // lookups always agree.
                        if (!dictSpotAddresses.ContainsKey(spot.Address.Trim())) { dictSpotAddresses.Add(spot.Address.Trim(), new List<CLSpot>()); }
                        dictSpotAddresses[spot.Address.Trim()].Add(spot);
                    }
                }

                foreach (var kvp in dictSpotAddresses)
                {
                    var spotGroup = new CLSpotGroup
                    {
                        GroupType = SpotGroupType.Address,
                        Name = kvp.Key,
                        EventId = ApplicationFramework.CurrentEvent.EventId,
                        SpotIdList = kvp.Value.Select(t => t.SpotId).ToList(),
                    };
                    if (spotType != null) { spotGroup.SpotType = spotType.Value; }
                    result.Add(spotGroup);
                }

                // When showEmptyAddressGroup is false, spots without an address are left out of
                // the result entirely.
                if (showEmptyAddressGroup && noAddressSpots.Any())
                {
                    var spotGroup = new CLSpotGroup
                    {
                        GroupType = SpotGroupType.Address,
                        Name = SR.GetResource("未分组"),
                        EventId = ApplicationFramework.CurrentEvent.EventId,
                        SpotIdList = noAddressSpots.Select(t => t.SpotId).ToList(),
                    };
                    if (spotType != null) { spotGroup.SpotType = spotType.Value; }
                    result.Add(spotGroup);
                }
            }

            return result;
        }

        #endregion Spot Group
    }
}

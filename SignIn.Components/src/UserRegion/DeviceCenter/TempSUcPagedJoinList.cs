/*
 * A paged list control for event join records that subclasses build on. It composes the filter
 * that hides deleted joins, adding any user-authorized data filter. It turns raw join field values
 * into display text and reads the current field list from the current event. It tracks the
 * selected joins by uuid; subclasses add or remove them and raise SelectCompleted when a selection
 * is done. Most view-interface members are virtual with empty bodies here, for subclasses to
 * override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using SignIn.Components.BaseControls;
using SignIn.ViewInterfaces;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Common.Enums;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Common.Extensions;
using static SignIn.Framework.Builtin;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    [DesignTimeVisible(false)]
    public class TempSUcPagedJoinList : UcSupportPagingBase<CLEventUserJoin>, IJoinListView, ISimpleJoinListView
    {
        public TempSUcPagedJoinList()
        {
            
        }

        public virtual bool ApplyJoinDesignsVisiable { get; set;}

        /// <summary>
        /// Template condition matching Status equal to the Delete status name; it is copied rather
        /// than returned, so it is never changed.
        /// </summary>
        private readonly FilterCondition _hideCondition = FilterCondition.CreateFilterCondition("Status", HYEnum.JoinStatus.Delete.ToString());

        protected FilterCondition GetHideFilterCondition()
        {
            // A fresh copy each call keeps the authorized sub-filter from piling up on the shared
            // template over repeated calls.
            var result = FilterCondition.CreateFilterCondition(_hideCondition.KeyName, _hideCondition.Value);
            var autorziedFilter = ApplicationFramework.UserEventDataAuthorzier?.GetUserEventAuthorziedDataFilter();
            // When no authorizer is set, or it returns an empty filter, the result holds only the
            // status condition.
            if (autorziedFilter != null && !autorziedFilter.IsEmpty) result.SubFilterConditions.Add(autorziedFilter);
            return result;
        }

        protected object GetFormatedFieldValue(CLEventUserJoin join, CLEventUserJoinField field)
        {
            var result = join.GetEventJoinFieldValue(field, true);
            // Paid and sign-in flags are shown as fixed Chinese labels for paid/unpaid and
            // signed-in/not-signed-in, whatever raw value was read.
            if (field.FieldName == "IsPaid")
            {
                result = join.IsPaid ? "已支付" : "未支付";
            }
            else if (field.FieldName == "IsSignIn")
            {
                result = join.IsSignIn ? "已签到" : "未签到";
            }
            else if (field.FieldName == "SignInTime")
            {
                // A sign-in time shows only if the join is signed in and the raw value parses to a
                // non-null date. For example, a stored time on a join with IsSignIn false yields
                // "".
                result = join.IsSignIn && result != null && !string.IsNullOrEmpty(result.ToString()) && DateTime.TryParse(result.ToString(), out DateTime time) && !time.IsNull() ? time.ToString(DefaultValueConstants.DefaultDateTimeStringFormater) : "";
            }
            else if (field.FieldName == "PayTime")
            {
                result = join.IsPaid && result != null && !string.IsNullOrEmpty(result.ToString()) && DateTime.TryParse(result.ToString(), out DateTime time) && !time.IsNull() ? time.ToString(DefaultValueConstants.DefaultDateTimeStringFormater) : "";
            }
            else if(field.FieldType == HYEnum.EventCustomFieldType.Date
                || field.FieldType == HYEnum.EventCustomFieldType.Yyyymmdd
                || field.FieldType == HYEnum.EventCustomFieldType.Hhmmss)
            {
                // The format follows the field type: Yyyymmdd uses the date format, Hhmmss the
                // time format, and Date the full date-time format; empty or unparsable values
                // become "".
                result = result != null && !string.IsNullOrEmpty(result.ToString()) && DateTime.TryParse(result.ToString(), out DateTime time) && !time.IsNull() ? time.ToString(field.FieldType == HYEnum.EventCustomFieldType.Yyyymmdd ? DefaultValueConstants.DefaultDateStringFormater : (field.FieldType == HYEnum.EventCustomFieldType.Hhmmss ? DefaultValueConstants.DefaultTimeStringFormater : DefaultValueConstants.DefaultDateTimeStringFormater)) : "";
            }
            // Callers always get a non-null value, so null raw values display as empty text.
            result = result ?? "";
            return result;
        }

        public virtual void Export(string filePath)
        {

        }

        public virtual void ExportSuccessed()
        {
            
        }

        public virtual IList<CLEventUserJoinField> GetCurrentFields()
        {
            // Uses category id 0 with category fields hidden.
            return GetCurrentFields(0, false);
        }

        protected IList<CLEventUserJoinField> GetCurrentFields(long cateId, bool showCateFields)
        {
            return ApplicationFramework.CurrentEvent.GetCurrentFields(cateId, showCateFields);
        }

        public virtual void RefreshData()
        {
            
        }

        /// <summary>
        /// Keyed by uuid, so selecting the same record twice keeps a single entry.
        /// </summary>
        private readonly IDictionary<string, CLEventUserJoin> _selectedJoinDic = new Dictionary<string, CLEventUserJoin>();

        public event EventHandler SelectCompleted;

        protected void SelectJoin(CLEventUserJoin join)
        {
            // Joins without a uuid are ignored and can never count as selected.
            if (join != null && !string.IsNullOrEmpty(join.uuid))
            {
                // The indexer replaces an existing entry instead of throwing on a duplicate uuid.
                _selectedJoinDic[join.uuid] = join;
            }
        }

        protected void CancelSelectJoin(CLEventUserJoin join)
        {
            if (join != null && !string.IsNullOrEmpty(join.uuid) && _selectedJoinDic.ContainsKey(join.uuid))
            {
                _selectedJoinDic.Remove(join.uuid);
            }
        }

        protected virtual void OnSelectCompleted()
        {
            // Select and cancel calls do not raise this; it fires only when a subclass calls this
            // method.
            SelectCompleted?.Invoke(this, new EventArgs());
        }

        protected void ClearAllSelectedJoins()
        {
            _selectedJoinDic.Clear();
        }

        protected virtual bool IsSelected(CLEventUserJoin join)
        {
            return join != null && !string.IsNullOrEmpty(join.uuid) && _selectedJoinDic.ContainsKey(join.uuid);

        }

        public IList<CLEventUserJoin> SelectedJoins
        {
            get
            {
                // Returns a new list on each read, so callers can change it without touching the
                // selection.
                return _selectedJoinDic.Values.ToList();
            }
        }

        public virtual void ShowIdCardNoErrorJoins(IList<CLEventUserJoin> errJoins)
        {

        }

        public virtual void ShowVerifyFaceResult(List<FaceUploadTask> tasks)
        {

        }

        public virtual void StartMatchJoinsCard(IList<CLEventUserJoin> joins)
        {

        }

    }
}

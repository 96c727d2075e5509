/*
 * Decides, for each attendee field name, whether staff may see or edit that field, based on the
 * event's field permission list. The constructor copies that list once into three private lists:
 * all settings, those marked for display, and those marked editable. When the event is null or has
 * no permissions, authorization is off and every field counts as visible and editable.
 * GetShowValue uses FieldCanShow to replace hidden values with a localized placeholder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SignIn.Entity;
using SignIn.Framework.Resource;

namespace SignIn.Framework.EventAuth
{
    /// <summary>
    /// 参会者信息栏位权限分配器
    /// </summary>
    public class EventFieldAuthorizer
    {
        private readonly List<EventFiledSetting> _canShowFields = new List<EventFiledSetting>();
        private readonly List<EventFiledSetting> _canEditFields = new List<EventFiledSetting>();

        private readonly List<EventFiledSetting> _filedSettings = new List<EventFiledSetting>();

        public EventFieldAuthorizer(CLEvent eEvent)
        {
            Event = eEvent;
            // A null event becomes a null list, so both cases fall into the unrestricted branch
            // below.
            InitFromPermission(eEvent!=null? eEvent.EventFiledsPermissions:null);
        }

        private void InitFromPermission(List<EventFiledSetting> fileds)
        {
            // Clearing first keeps the lists from accumulating entries if this runs more than
            // once.
            _canShowFields.Clear();
            _canEditFields.Clear();
            _filedSettings.Clear();
            if (fileds != null && fileds.Any())
            {
                EnableAuthorize = true;
                _canShowFields.AddRange(fileds.Where(t => t.IsDisplay));
                _canEditFields.AddRange(fileds.Where(t => t.IsEdit));
                // Entries are filtered and copied here, so later additions, removals or flag
                // changes on the event's permissions are not seen by this instance.
                _filedSettings.AddRange(fileds);
            }
            else
            {
                EnableAuthorize = false;
            }
        }

        public CLEvent Event { get; private set; }

        public bool EnableAuthorize
        {
            get;
            private set;
        }

        public ReadOnlyCollection<EventFiledSetting> FiledSettings
        {
            // Returns a read-only wrapper over the internal list rather than a copy, and builds a
            // new wrapper on each read.
            get { return new ReadOnlyCollection<EventFiledSetting>(_filedSettings); }
        }


        public bool FieldCanShow(string fieldName)
        {
            // Names are compared with ==, so matching is exact and case-sensitive. When several
            // entries share a name, the field shows if any one of them is marked for display.
            return !EnableAuthorize || _canShowFields.Any(t => t.FieldName == fieldName);
        }
        public bool FieldCanShow(CLEventUserJoinField field)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }
            return FieldCanShow(field.FieldName);
        }

        public string GetShowValue(string fieldName, object value)
        {
            if (FieldCanShow(fieldName))
            {
                // string.Concat turns a null value into an empty string and any other value into
                // its ToString text.
                return string.Concat(value);
            }
            return SR.GetResource(Builtin.HideInfoContent);
        }

        public bool FieldCanEdit(CLEventUserJoinField field)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }
            return FieldCanEdit(field.FieldName);
        }


        public bool FieldCanEdit(string fieldName)
        {
            // Uses the same rule as FieldCanShow but checks the editable list. Display and edit
            // flags are filtered separately, so a field can be editable without being displayable.
            return !EnableAuthorize || _canEditFields.Any(t => t.FieldName == fieldName);
        }
    }
}

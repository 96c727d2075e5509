/*
 * Stores one user-defined column layout for a list view, keyed by CustomSearchId and tied to a
 * BusinessId. The column list exists in two forms that are kept in step: TableFields holds objects
 * and JsonTableFields holds a JSON string. Setting either form updates or clears the other, and
 * each getter rebuilds its form from the other when it is missing, so either form can be assigned
 * first. TableColumn describes one column's field, caption, order and visibility.
 */
using Newtonsoft.Json;
using NDatabase.Api;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SignIn.Entity.JoinListView
{
    /// <summary>
    /// 自定义表头配置信息
    /// 用户自定义的表头的列的顺序，是否可见等
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class EventJoinListCustomeTableColumns : EntityObjectBase
    {
        //
        // 构造器
        // 
        public EventJoinListCustomeTableColumns()
        {
        }

        /// <summary>
        /// Copies the layout fields from clone, while UserId and VisibleRange are not set here and
        /// keep their defaults. With a null clone, only the base constructor runs.
        /// </summary>
        public EventJoinListCustomeTableColumns(EventJoinListCustomeTableColumns clone)
            : base(clone)
        {
            if (clone == null)
            {
                return;
            }

            CustomSearchId = clone.CustomSearchId;
            BusinessId = clone.BusinessId;
            Title = clone.Title;
            // This assigns the same list object, so both instances share it; the setter also
            // serializes that list into this copy's JSON.
            TableFields = clone.TableFields;
            SearchBusinessType = clone.SearchBusinessType;
            SearchDataType = clone.SearchDataType;
        }

        [DataMember]
        [BussinessPrimaryKeyProperty]
        public long CustomSearchId { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        [MongoIndexed]
        [Indexed]
        public long BusinessId { get; set; }

        [DataMember]
        public SearchBusinessType SearchBusinessType { get; set; }

        [DataMember]
        public long UserId { get; set; }

        [DataMember]
        public VisibleRange VisibleRange { get; set; }

        private List<TableColumn> _tableFields;

        [Ignore]
        [DataMember]
        public List<TableColumn> TableFields
        {
            get
            {
                // The list is parsed lazily from JSON. If parsing throws, the error is dropped,
                // the getter returns null and tries again on the next read.
                if (_tableFields == null && !string.IsNullOrEmpty(JsonTableFields))
                {
                    try
                    {
                        _tableFields = JsonConvert.DeserializeObject<List<TableColumn>>(_jsonTableFields);
                    }
                    catch (Exception)
                    {
                    }
                }

                return _tableFields;
            }
            set
            {
                _tableFields = value;

                if (_tableFields != null)
                {
                    _jsonTableFields = JsonConvert.SerializeObject(_tableFields);
                }
                else
                {
                    // Assigning null also empties the JSON, so JsonTableFields then reads as an
                    // empty string.
                    _jsonTableFields = "";
                }
            }
        }

        [NonPersistent]
        private string _jsonTableFields;

        [DataMember]
        public string JsonTableFields
        {
            get
            {
                if (string.IsNullOrEmpty(_jsonTableFields) && _tableFields != null)
                {
                    _jsonTableFields = JsonConvert.SerializeObject(_tableFields);
                }

                return _jsonTableFields;
            }
            set
            {
                _jsonTableFields = value;
                // Clearing the cached list forces the next TableFields read to parse this new JSON
                // instead of returning a stale list.
                _tableFields = null;
            }
        }

        [DataMember]
        public SearchDataType SearchDataType { get; set; }
    }

    [Serializable]
    [DataContract]
    public class TableColumn
    {
        public TableColumn()
        {
        }

        /// <summary>
        /// Copies all five column settings; a null clone yields a column with default values.
        /// </summary>
        public TableColumn(TableColumn clone)
        {
            if (clone == null)
            {
                return;
            }

            FieldName = clone.FieldName;
            DisplayName = clone.DisplayName;
            SortId = clone.SortId;
            IsShow = clone.IsShow;
            IsSortable = clone.IsSortable;
        }

        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public int SortId { get; set; }

        [DataMember]
        public bool IsShow { get; set; }

        [DataMember]
        public bool IsSortable { get; set; }
    }
}

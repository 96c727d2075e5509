/*
 * Matches an import file's column title to a join field on an event or a join category. A lookup
 * first tries an exact DisplayName match. If that misses, FieldMatchMapper.TryMatchField maps the
 * title to a field name, and the lookup tries that FieldName. When nothing exists, some paths
 * return a new placeholder field whose FieldId is NeedCreateNewFieldId, and callers detect it with
 * IsNeedCreateNewField. Every matcher returns null when its event or category is null or the title
 * is blank.
 */
using System.Linq;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;

namespace SignIn.Presenters.ImportV6
{
    public class FileTitle2FieldMatcher
    {
        /// <summary>
        /// Sentinel FieldId on placeholder fields that the matchers build for titles with no
        /// existing field.
        /// </summary>
        public const long NeedCreateNewFieldId = -99999999;

        public static bool IsNeedCreateNewField(CLEventUserJoinField field)
        {
            // A null field yields false rather than throwing.
            return field!=null&& field.FieldId == NeedCreateNewFieldId;
        }

        /// <summary>
        /// Searches only the event's own Fields. A title the mapper cannot map and that matches no
        /// DisplayName returns null. A mapped name with no field always returns a placeholder.
        /// </summary>
        public CLEventUserJoinField MatchEventField(CLEvent e, string title)
        {
            if (e != null && !string.IsNullOrWhiteSpace(title))
            {
                // String == is an ordinal, case-sensitive comparison, so "Name" and "name" do not
                // match here.
                var eventField = e.Fields.FirstOrDefault(t => t.DisplayName == title);
                if (eventField == null)
                {
                    string  matchedFieldName;
                    if (FieldMatchMapper.TryMatchField(title, out matchedFieldName))
                    {
                        // The mapper's output is compared to FieldName, not DisplayName. A title
                        // worded differently from the field can still match.
                        eventField = e.Fields.FirstOrDefault(t => t.FieldName ==matchedFieldName );
                        if (eventField == null)
                        {
                            // The placeholder keeps the file's title as DisplayName and the mapped
                            // name as FieldName.
                            eventField = new CLEventUserJoinField
                            {
                                FieldName = matchedFieldName,
                                DisplayName = title,
                                FieldId = NeedCreateNewFieldId,
                            };
                        }
                    }
                }

                return eventField;
            }

            return null;
        }

        /// <summary>
        /// Walks JoinCates in order and returns the first category hit. It then falls back to the
        /// event fields.
        /// </summary>
        public CLEventUserJoinField MatchEventAllCateField(CLEvent e, string title)
        {
            if (e != null && !string.IsNullOrWhiteSpace(title))
            {
                foreach (var joinCate in e.JoinCates)
                {
                    // autoCreate is left false, so a category never produces a placeholder here.
                    // Only the event fallback can create one.
                    var cateField = this.MatchCateField(joinCate, title);
                    if (cateField != null)
                    {
                        return cateField;
                    }
                }

                return this.MatchEventField(e, title);
            }

            return null;
        }

        /// <summary>
        /// With autoCreate false (the default), a mapped name absent from the category returns null
        /// instead of a placeholder.
        /// </summary>
        public CLEventUserJoinField MatchCateField(HYJoinCate cate, string title, bool autoCreate = false)
        {
            if (cate != null && !string.IsNullOrWhiteSpace(title))
            {
                var cateField = cate.JoinFields.FirstOrDefault(t => t.DisplayName == title);
                if (cateField == null)
                {
                    string  matchedFieldName;
                    if (FieldMatchMapper.TryMatchField(title, out matchedFieldName))
                    {
                        cateField = cate.JoinFields.FirstOrDefault(t => t.FieldName ==matchedFieldName );
                        if (cateField == null && autoCreate)
                        {
                            cateField = new CLEventUserJoinField
                            {
                                FieldName = matchedFieldName,
                                DisplayName = title,
                                FieldId = NeedCreateNewFieldId,
                            };
                        }
                    }
                }

                return cateField;
            }

            return null;
        }

        /// <summary>
        /// Search order: category DisplayName, event DisplayName, then the mapped name in category
        /// FieldName, then event FieldName, and finally a placeholder. e is used without a null
        /// check once the category has no DisplayName match, so callers must pass an event.
        /// </summary>
        public CLEventUserJoinField MatchCateAndEventField(HYJoinCate cate, string title, CLEvent e)
        {
            if (cate != null && !string.IsNullOrWhiteSpace(title))
            {
                var cateField = cate.JoinFields.FirstOrDefault(t => t.DisplayName == title);

               // 如果参会分类没有字段 那么尝试匹配全部事件字段
                if (cateField == null)
                {
                    cateField = e.Fields.FirstOrDefault(t => t.DisplayName == title);
                    
                    // 如果没有匹配全部字段，则使用名称匹配器匹配
                    if (cateField == null)
                    {
                        string matchedFieldName;
                        if (FieldMatchMapper.TryMatchField(title, out matchedFieldName))
                        {
                            cateField = cate.JoinFields.FirstOrDefault(t => t.FieldName == matchedFieldName);

                            if (cateField == null)
                            {
                                cateField = e.Fields.FirstOrDefault(t => t.FieldName == matchedFieldName);
                            }

                            if (cateField == null)
                            {
                                cateField = new CLEventUserJoinField
                                {
                                    FieldName = matchedFieldName,
                                    DisplayName = title,
                                    FieldId = NeedCreateNewFieldId,
                                };
                            }
                        }
                    }
                    else
                    {
                        // An event DisplayName hit is not returned as is. The code looks for a
                        // category field with the same FieldName.
                        var eventField = cate.JoinFields.FirstOrDefault(t => t.FieldName == cateField.FieldName);
                        if (eventField != null)
                        {
                            // Copies the category's field through the copy constructor and
                            // replaces only DisplayName with the file's title.
                            cateField = new CLEventUserJoinField(eventField)
                            {
                                DisplayName = title
                            };
                        }
                        else
                        {
                            // The initializer reads cateField before the assignment, so it takes
                            // FieldName and FieldType from the matched event field.
                            cateField = new CLEventUserJoinField
                            {
                                FieldId = NeedCreateNewFieldId,
                                DisplayName = title,
                                FieldName = cateField.FieldName,
                                FieldType = cateField.FieldType
                            };
                        }
                    }
                }

                return cateField;
            }

            return null;
        }
    }
}

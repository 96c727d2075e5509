/*
 * Lists the event-level fields a template may insert, currently only the meeting title. Its
 * display names are looked up through SR.GetResource once, when the static list is first
 * initialized.
 */
using SignIn.ExternalScreen.Entites;
using SignIn.Framework.Resource;
using System.Collections.ObjectModel;

namespace SignIn.ExternalScreen.Constants
{
    public class TemplateElements
    {
        public TemplateElements()
        {
        }

        /// <summary>
        /// 提供的工程相关的字段
        /// </summary>
        public static readonly ReadOnlyCollection<FieldElementItem> EventSpecFields =
            new ReadOnlyCollection<FieldElementItem>(new FieldElementItem[]
            {
                new FieldElementItem(){ItemType= "FieldSystem",FieldName = "Title",DisplayName=SR.GetResource("会议标题"),EditDisplayName=SR.GetResource("{会议标题}")},

            });
    }
}

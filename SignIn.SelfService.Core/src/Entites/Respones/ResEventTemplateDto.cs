/*
 * Response item carrying an event template id and its title as plain settable values.
 */
namespace SignIn.SelfService.Core.Entites.Respones
{
    public class ResEventTemplateDto
    {
        //<summary>
        //动态签到模板(EventTemplateId)
        //</summary>
        public long EventTemplateId { get; set; }

        //<summary>
        //模板名称
        public string TemplateTitle { get; set; }
    }
}

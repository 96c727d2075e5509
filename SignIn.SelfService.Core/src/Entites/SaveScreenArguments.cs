/*
 * Save request carrying a TemplateSaveType, the screen as JSON, a GotoTemplateType integer and a
 * template name.
 */
namespace SignIn.SelfService.Core.Entites
{
    public class SaveScreenArguments
    {
        public TemplateSaveType TemplateSaveType { get; set; }
        public string JsonScreen { get; set; }

        public int GotoTemplateType { get; set; }
        
        public string TemplateName { get; set; }

    }
}

/*
 * Pairs a module name and its parent module name with paid and in-use flags.
 */
namespace SignIn.Entity
{
    public class FunModuleAuthInfo
    {
        public string ModuleName { get; set; }

        public string ParentModulName { get; set; }

        public bool IsPaid { get; set; }

        public bool IsUsing { get; set; }
    }
}

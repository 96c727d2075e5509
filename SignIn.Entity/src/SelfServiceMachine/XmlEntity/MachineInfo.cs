/*
 * Holds a MachineCode string and a PagerNum integer, with no behavior.
 */
namespace SignIn.Entity.SelfServiceMachine.XmlEntity
{
    public class MachineInfo
    {
        public int PagerNum { get; set; }
        public string MachineCode { get; set; }
    }
}

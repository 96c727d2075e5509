/*
 * Pairs the current CLEvent with the active CLSpot, with no behavior.
 */
namespace SignIn.Entity.SelfServiceMachine
{
    public class SelfMachineInitInfo
    {
        public CLEvent CurrentEvent { get; set; }

        public CLSpot ActivedSpot { get; set; }
    }
}

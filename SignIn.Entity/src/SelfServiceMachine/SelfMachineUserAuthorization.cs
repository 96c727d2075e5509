/*
 * Pairs a CLSpot scan spot with its SelfMachineUseAuthorizationInfo record.
 */
namespace SignIn.Entity.SelfServiceMachine
{
    public class SelfMachineUserAuthorization
    {
         public CLSpot ScanSpot { get; set; }
         public SelfMachineUseAuthorizationInfo Auth { get; set; }
    }
}

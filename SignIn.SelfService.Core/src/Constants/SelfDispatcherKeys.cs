/*
 * Names two dispatcher keys as shared string constants.
 */
namespace SignIn.SelfService.Core.Constants {
    public static class SelfDispatcherKeys {
        public const string SendCmd = "SendCmd";
        public const string SendSignCodeSuccessed = "SendSignCodeSuccessed";
    }
}

/*
 * Checks that SignInFrequencyController accepts a code and direction once and refuses the same
 * pair within IntervalSeconds. Other codes and other directions are tracked apart, and a repeat is
 * accepted once the interval is 0.
 */
using SignIn.Entity;
using SignIn.Framework.Helper.LanService;
using Xunit;

namespace SignIn.Tests.Framework
{
    public class SignInFrequencyControllerTests
    {
        [Fact]
        public void RepeatOfSameCodeAndDirectionIsRefusedWithinInterval()
        {
            var controller = new SignInFrequencyController();
            Assert.True(controller.CanRecived("100001", SignInDirection.In));
            Assert.False(controller.CanRecived("100001", SignInDirection.In));
            Assert.True(controller.CanRecived("100001", SignInDirection.Out));
            Assert.True(controller.CanRecived("100002", SignInDirection.In));
            controller.IntervalSeconds = 0;
            Assert.True(controller.CanRecived("100001", SignInDirection.In));
        }
    }
}

using SignIn.Common;
using Xunit;

namespace SignIn.Tests.Common
{
    public class PinYinHelperTests
    {
        [Fact]
        public void NameGivesEveryReadingAndInitials()
        {
            // 曾 reads ZENG or CENG; 伟 only WEI. Initials add ZH/CH/SH forms where a reading has one.
            Assert.Equal("ZENGWEI,CENGWEI,ZW,CW", PinYinHelper.GetPinYin("曾伟", ","));
            Assert.Equal("ZHANGWEI,ZW,ZHW", PinYinHelper.GetPinYin("张伟", ","));
            Assert.Equal("ZHANGA1", PinYinHelper.GetPinYin("张Ａ1", ",", false));
        }
    }
}

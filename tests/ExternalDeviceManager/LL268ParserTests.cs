/*
 * Tests LL268 reply parsing. The factory maps a command number to a parser instance, and commands
 * that no parser claims get NotSupportCmdResultParser. Reflection over every exported concrete
 * parser checks that no command is claimed twice. IdCardDataConverter turns the device's ID card
 * structures into an info object.
 */
using System;
using System.Linq;
using System.Text;
using ExternalDeviceManager.Readers.WingGate.LL268;
using ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers;
using ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Push;
using ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.NonQuery;
using Xunit;

namespace SignIn.Tests.ExternalDeviceManagerApp
{
    public class LL268ParserTests
    {
        [Fact]
        public void FactoryHandsEachCommandToItsParser()
        {
            Assert.IsType<RecivedIdCardDataResultParser>(CmdExecuteResultParserFactory.GetCmdExecuteResultParser(12500));
            Assert.IsType<RecivedIdCard1DataResultParser>(CmdExecuteResultParserFactory.GetCmdExecuteResultParser(12513));
            Assert.IsType<RecivedInDataResultParser>(CmdExecuteResultParserFactory.GetCmdExecuteResultParser(12300));
            // Hex and decimal literals are both plain ints to the factory.
            Assert.IsType<RecivedWiegandDataResultParser>(CmdExecuteResultParserFactory.GetCmdExecuteResultParser(0x3048));
            Assert.IsType<OpenRelayCmdResultParser>(CmdExecuteResultParserFactory.GetCmdExecuteResultParser(0x2B20));
            // A command no parser claims still gets one, which only drains the reply.
            Assert.IsType<NotSupportCmdResultParser>(CmdExecuteResultParserFactory.GetCmdExecuteResultParser(65000));
        }

        /// <summary>
        /// Each exported concrete parser is built with Activator.CreateInstance, so each one needs
        /// a public parameterless constructor or this test throws instead of reporting a clash.
        /// </summary>
        [Fact]
        public void NoCommandIsClaimedByTwoParsers()
        {
            // The factory silently keeps the first parser of a command, so a second claim would never run.
            var claims = typeof(AbstractCmdExecuteResultParser).Assembly.GetExportedTypes()
                .Where(t => !t.IsAbstract && typeof(AbstractCmdExecuteResultParser).IsAssignableFrom(t))
                .SelectMany(t => ((AbstractCmdExecuteResultParser)Activator.CreateInstance(t)).SupportCmds.Select(c => new { c, t.Name }))
                .GroupBy(x => x.c).Where(g => g.Count() > 1).Select(g => g.Key + ": " + string.Join(",", g.Select(x => x.Name)));
            // Each entry reads "command: ParserA,ParserB", so a failure names both claimants.
            Assert.Empty(claims);
        }

        [Fact]
        public void IdCardWithCardIdIsConvertedWithTheCardIdAsCode()
        {
            // Text fields are UTF-16 bytes (Encoding.Unicode), which the converter has to decode
            // back into the strings asserted below.
            var card = new MessageDefine.ll_SFZCardData
            {
                Name = Encoding.Unicode.GetBytes("张三"),
                Sex = Encoding.Unicode.GetBytes("男"),
                Nation = Encoding.Unicode.GetBytes("汉"),
                Born = Encoding.Unicode.GetBytes("19900101"),
                Address = Encoding.Unicode.GetBytes("北京"),
                IDCardNo = Encoding.Unicode.GetBytes("110101199001011234"),
                GrantDept = Encoding.Unicode.GetBytes("公安局"),
                UserLifeBegin = Encoding.Unicode.GetBytes("20200101"),
                UserLifeEnd = Encoding.Unicode.GetBytes("20400101"),
            };
            // The _ID structure wraps the card together with an 8-byte card id.
            var info = IdCardDataConverter.Convert(new MessageDefine.ll_SFZCardData_ID
            {
                card = card,
                cardid = new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF }
            });

            // The bytes 01 23 45 67 89 AB CD EF become "0123456789ABCDEF", two uppercase hex
            // digits per byte in order, and this replaces the ID number as Code.
            Assert.Equal("0123456789ABCDEF", info.Code);
            Assert.Equal("张三", info.Name);
            // GrantDept is read into Agency.
            Assert.Equal("公安局", info.Agency);
            // Without a card id, Code is the IDCardNo.
            Assert.Equal("110101199001011234", IdCardDataConverter.Convert(card).Code);
        }
    }
}

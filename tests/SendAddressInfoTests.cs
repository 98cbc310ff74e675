/*
 * Checks that a sender with a blank post code reports the post-code message through Error, and
 * that filling it in clears Error.
 */
using JSON.GTA.Logistics.SFHaiWai.Properties;
using Xunit;

namespace JSON.GTA.Logistics.SFHaiWai.Tests
{
    public class SendAddressInfoTests
    {
        [Fact]
        public void BlankPostCodeMakesTheSenderInvalid()
        {
            var sender = new SendAddressInfo { SendContact = "Li Lei", SendPostCode = " " };
            Assert.Equal(Resources.SendPostCodeNotNull, sender.Error);

            sender.SendPostCode = "518000";
            Assert.Equal("", sender.Error);
        }
    }
}

/*
 * Checks the module's labels and choice lists. Language must return the label for a known key and
 * give an unknown key back unchanged. ResourceUtils must map a code to its label and give null for
 * null or DBNull. Each list source must label its entries exactly as ResourceUtils labels their
 * codes. Setting Optional must put an entry with no value at the front.
 */
using System;
using System.Linq;
using SMS.Base.Data;
using SMS.Base.DataSource;
using SMS.Base.Utils;
using Xunit;

namespace SMS.Base.Tests
{
    public class ChoiceListTests
    {
        [Fact]
        public void LabelsComeFromTheEmbeddedLanguageAndFallBackToTheKey()
        {
            Assert.Equal("短信通知", Language.Get("Lang.SMSNotification"));
            Assert.Equal("Lang.NoSuchKey", Language.Get("Lang.NoSuchKey"));
        }

        [Fact]
        public void ResourceUtilsGivesLabelsForCodesAndNullForNoValue()
        {
            Assert.Equal("发送成功", ResourceUtils.Status("SendStatus", 2));
            Assert.Equal("TMS订单", ResourceUtils.Enum("OrderType", "TMS"));
            Assert.Null(ResourceUtils.Status("SendStatus", null));
            // DBNull counts as no value, as for null, because an empty cell read from a DataTable
            // comes back as DBNull.
            Assert.Null(ResourceUtils.Enum("OrderType", DBNull.Value));
        }

        [Fact]
        public void EachListLabelsItsCodesAsResourceUtilsDoes()
        {
            Assert.All(new OrderTypeList().ProvideValue(), e => Assert.Equal(ResourceUtils.Enum("OrderType", e.Value), e.Name));
            Assert.All(new SendStatusList().ProvideValue(), e => Assert.Equal(ResourceUtils.Status("SendStatus", e.Value), e.Name));
            Assert.Equal(new[] { 0, 1, 2, 3 }, new SendStatusList().ProvideValue().Select(e => e.Value.Value));
            // SelectSMSTemplete compares the codes, not the labels.
            Assert.Equal(new[] { "TAKE", "CUSTOM" }, new SMSTempleteList().ProvideValue().Select(e => e.Value));
        }

        [Fact]
        public void OptionalPutsTheNoneEntryFirstWithNoValue()
        {
            var orderTypes = new OrderTypeList { Optional = true }.ProvideValue();
            var statuses = new SendStatusList { Optional = true }.ProvideValue();
            var templates = new SMSTempleteList { Optional = true }.ProvideValue();
            // Optional adds the none entry to the two order types, giving three; the check below
            // shows the plain list still holds two.
            Assert.Equal(3, orderTypes.Count);
            Assert.Equal(Language.Get("Lang.None"), orderTypes[0].Name);
            Assert.Null(orderTypes[0].Value);
            Assert.Null(statuses[0].Value);
            Assert.Null(templates[0].Value);
            Assert.Equal(2, new OrderTypeList().ProvideValue().Count);
        }
    }
}

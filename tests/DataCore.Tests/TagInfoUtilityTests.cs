/*
 * Checks how TagInfoUtility.GetTagDisplayTitle joins the parts chosen by LabelMode with commas. It
 * also checks that the title falls back to the index string when the chosen text is empty, and
 * that ChannelNoConvertor can replace that index string.
 */
using MelviRix.Data.Core;
using Xunit;

namespace DataCore.Tests
{
    public class TagInfoUtilityTests
    {
        private static TagInfo MakeTag(string tagNo, string tagComment)
        {
            TagInfo tag = new TagInfo();
            // Index 41 shows as Tag0042: the index string is the index plus one, in four digits.
            tag.index = 41;
            tag.tagNo = tagNo;
            tag.tagComment = tagComment;
            tag.channelInfo.no = 7;
            return tag;
        }

        [Theory]
        [InlineData(LabelMode.TagIndex, "Tag0042")]
        [InlineData(LabelMode.TagNo, "TI-101")]
        [InlineData(LabelMode.TagComment, "Inlet")]
        [InlineData(LabelMode.TagIndex | LabelMode.TagNo | LabelMode.TagComment, "Tag0042,TI-101,Inlet")]
        public void TitleIsBuiltFromTheSelectedParts(LabelMode mode, string title)
        {
            Assert.Equal(title, TagInfoUtility.GetTagDisplayTitle(MakeTag("TI-101", "Inlet"), mode));
        }

        [Fact]
        public void EmptyPartsFallBackToTheIndexString()
        {
            // Empty or null text gives the index string, even though TagIndex was not selected.
            Assert.Equal("Tag0042", TagInfoUtility.GetTagDisplayTitle(MakeTag("", ""), LabelMode.TagNo | LabelMode.TagComment));
            Assert.Equal("Tag0042", TagInfoUtility.GetTagDisplayTitle(MakeTag(null, null), LabelMode.TagNo | LabelMode.TagComment));
            Assert.Equal("Tag0001", TagInfoUtility.MakeTagIndexString(0));
        }

        [Fact]
        public void InstalledConvertorReplacesTheIndexString()
        {
            // The static convertor replaces the index string both where TagIndex is chosen and
            // where it is used as the fallback.
            TagInfoUtility.ChannelNoConvertor = tag => "CH" + tag.channelInfo.no;
            try
            {
                Assert.Equal("CH7,Inlet", TagInfoUtility.GetTagDisplayTitle(MakeTag("TI-101", "Inlet"), LabelMode.TagIndex | LabelMode.TagComment));
                Assert.Equal("CH7", TagInfoUtility.GetTagDisplayTitle(MakeTag("", ""), LabelMode.TagComment));
            }
            finally
            {
                // Reset so that other tests get the default index string.
                TagInfoUtility.ChannelNoConvertor = null;
            }
        }
    }
}

/*
 * Checks that a fully filled TagInfo comes through Clone as an independent copy and through
 * DataContractSerializer as an equal one.
 */
using System.IO;
using System.Runtime.Serialization;
using MelviRix.Data.Core;
using Xunit;

namespace DataCore.Tests
{
    public class SettingsTests
    {
        private static TagInfo MakeTag()
        {
            TagInfo tag = new TagInfo { index = 3, decimalPoint = 2, devIndex = 1, devChNo = 12, dataType = 4, tagNo = "PT-7", tagComment = "Outlet" };
            ChannelInfo ch = tag.channelInfo;
            ch.no = 12; ch.type = 1; ch.unit = "kPa"; ch.tagNo = "PT-7"; ch.tagComment = "Outlet"; ch.decimalPoint = 2;
            ch.origMin = -1; ch.origMax = 1; ch.min = 5; ch.max = 500; ch.rangeMin = 10; ch.rangeMax = 490;
            // Non-default arrays let the clone test tell a shared array from a copied one.
            ch.alarmTypes = new short[] { 1, 2, 5, 31 };
            ch.alarmValues = new double[] { 450, 50, 3.5, 0 };
            return tag;
        }

        [Fact]
        public void CloneIsADeepCopy()
        {
            TagInfo tag = MakeTag();
            TagInfo clone = (TagInfo)tag.Clone();

            // The true argument makes Assert.Equivalent strict, so extra members in the clone also
            // count as differences.
            Assert.Equivalent(tag, clone, true);
            Assert.NotSame(tag.channelInfo, clone.channelInfo);

            // Writing to the clone's arrays must leave the original at 1 and 450, which proves the
            // arrays were copied and not shared.
            clone.channelInfo.alarmTypes[0] = 2;
            clone.channelInfo.alarmValues[0] = 1;
            Assert.Equal(1, tag.channelInfo.alarmTypes[0]);
            Assert.Equal(450, tag.channelInfo.alarmValues[0]);
        }

        [Fact]
        public void TagInfoRoundTripsThroughDataContractSerializer()
        {
            TagInfo tag = MakeTag();
            // pad gets a non-default value so that its round trip is checked too.
            tag.channelInfo.pad = 9;
            DataContractSerializer serializer = new DataContractSerializer(typeof(TagInfo));
            MemoryStream stream = new MemoryStream();

            serializer.WriteObject(stream, tag);
            // Rewind so that ReadObject starts at the first byte written.
            stream.Position = 0;

            Assert.Equivalent(tag, serializer.ReadObject(stream), true);
        }
    }
}

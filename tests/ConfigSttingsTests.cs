/*
 * Checks that ConfigSttings, built on a loaded XmlDocument, is indexed one element name at a time
 * and returns that element's text, and that a null Value comes back when any name on the path is
 * absent.
 */
using System.Xml;
using Xunit;

namespace Quickey.Tests
{
    public class ConfigSttingsTests
    {
        [Fact]
        public void EachChainReadsItsOwnValueAndAMissingKeyGivesNull()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<config><db><host>127.0.0.1</host><port>5432</port></db></config>");
            ConfigSttings settings = new ConfigSttings(doc);
            Assert.Equal("127.0.0.1", settings["config"]["db"]["host"].Value);
            Assert.Equal("5432", settings["config"]["db"]["port"].Value);
            Assert.Null(settings["config"]["db"]["user"].Value);
            Assert.Null(settings["other"]["db"].Value);
        }
    }
}

/*
 * XmlParser writes an object to a stream and parses a string back. For XML with another root
 * element, or XML cut off mid-tag, Parse returns null instead of throwing.
 */
namespace Toolkit.Common.Tests
{
    using System;
    using System.IO;
    using System.Text;
    using Xunit;

    public class XmlParserTests
    {
        [Fact]
        public void ParsesWhatItWritesAndGivesNullForOtherXml()
        {
            var parser = new XmlParser<XmlSerializableDictionary<string, int>>();
            var source = new XmlSerializableDictionary<string, int> { { "a", 1 }, { "b", 2 } };
            var stream = new MemoryStream();
            parser.Write(source, stream);
            string xml = Encoding.UTF8.GetString(stream.ToArray());

            Assert.Equal(2, parser.Parse(xml)["b"]);
            Assert.Null(parser.Parse("<Other xmlns=\"\"/>"));
            Assert.Null(parser.Parse("<ArrayOfKeyValueOfstringint"));
        }
    }
}

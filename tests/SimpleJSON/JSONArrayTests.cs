using System.IO;
using SimpleJSON;
using Xunit;

namespace Tests.SimpleJSON
{
    public class JSONArrayTests
    {
        [Fact]
        public void ArrayIsIndexedAddedToRemovedFromAndSerialized()
        {
            var array = new JSONArray();
            var first = new JSONArray();
            var second = new JSONArray();
            var third = new JSONArray();
            array.Add(null, first);
            array[5] = second;
            array["ignored"] = third;

            Assert.Equal(3, array.Count);
            Assert.Same(first, array[0]);
            Assert.Same(second, array[1]);
            Assert.Same(third, array[2]);
            Assert.IsType<JSONLazyCreator>(array[3]);

            first.Add(null, new JSONArray());
            Assert.Equal("[ [ [  ] ], [  ], [  ] ]", array.ToString());
            Assert.Equal("[ \n   [ \n      [ \n      ]\n   ], \n   [ \n   ], \n   [ \n   ]\n]", array.ToString(""));

            Assert.Same(second, array.Remove(1));
            Assert.Null(array.Remove(7));
            Assert.Same(third, array.Remove(third));
            Assert.Equal(1, array.Count);

            var stream = new MemoryStream();
            array.Serialize(new BinaryWriter(stream));
            Assert.Equal(new byte[] { 1, 1, 0, 0, 0, 1, 1, 0, 0, 0, 1, 0, 0, 0, 0 }, stream.ToArray());
        }
    }
}

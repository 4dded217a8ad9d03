using Assets.Code;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void TheStartRunsGameForTheFramesGivenAndStops()
        {
            // Main runs three frames, returns 0 and leaves no game instance behind.
            Assert.Equal(0, Example.Program.Main(new[] { "3" }));
            Assert.Null(Game.Instance);
        }
    }
}

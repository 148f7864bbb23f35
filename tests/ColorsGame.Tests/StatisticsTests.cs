/*
 * Exercises GameStatistics, which keeps play, win and best-time counts for each level from 5 to
 * 50. It also tests the binary Save/Load round trip, how Load treats headers whose level bounds
 * fall outside or inside that range, and the percentage and time formatting of LevelInfoViewModel.
 */
using System.IO;
using ColorsGame;
using Xunit;

namespace ColorsGame.Tests
{
    public class StatisticsTests
    {
        [Fact]
        public void NewGameAndGameWonCountPerLevel()
        {
            var stats = new GameStatistics();
            stats.NewGame(5);
            stats.NewGame(5);
            stats.NewGame(50);
            stats.GameWon(5, 30);
            Assert.Equal(2, stats.LevelPlays(5));
            Assert.Equal(1, stats.LevelWins(5));
            Assert.Equal(1, stats.LevelPlays(50));
            Assert.Equal(0, stats.LevelWins(50));
            Assert.Equal(0, stats.LevelPlays(6));
        }

        [Fact]
        public void GameWonKeepsTheLowestNonZeroPlaytime()
        {
            var stats = new GameStatistics();
            // A zero playtime is recorded while no best time exists. A later zero does not replace
            // 25, but every call still counts as a win, which gives 5.
            stats.GameWon(8, 0);
            Assert.Equal(0, stats.LowestPlaytime(8));
            stats.GameWon(8, 40);
            stats.GameWon(8, 25);
            stats.GameWon(8, 60);
            stats.GameWon(8, 0);
            Assert.Equal(25, stats.LowestPlaytime(8));
            Assert.Equal(5, stats.LevelWins(8));
        }

        [Fact]
        public void SaveThenLoadGivesBackEveryLevel()
        {
            var stats = new GameStatistics();
            for (int level = 5; level <= 50; level++)
            {
                // Plays run from 1 to 4 per level and wins land on multiples of 3, so neighbouring
                // levels hold different values.
                for (int i = 0; i < level % 4 + 1; i++) stats.NewGame(level);
                if (level % 3 == 0) stats.GameWon(level, level * 10);
            }
            var stream = new MemoryStream();
            Assert.True(stats.Save(new BinaryWriter(stream)));
            // Two int bounds plus four ints for each of the 46 levels: 8 + 46 × 16 = 744 bytes.
            Assert.Equal(744, stream.Length);

            stream.Position = 0;
            var loaded = new GameStatistics();
            Assert.True(loaded.Load(new BinaryReader(stream)));
            for (int level = 5; level <= 50; level++)
            {
                Assert.Equal(level, loaded.Levels[level - 5].Level);
                Assert.Equal(stats.LevelPlays(level), loaded.LevelPlays(level));
                Assert.Equal(stats.LevelWins(level), loaded.LevelWins(level));
                Assert.Equal(stats.LowestPlaytime(level), loaded.LowestPlaytime(level));
            }
        }

        [Theory]
        [InlineData(4, 50)]
        [InlineData(5, 51)]
        public void LoadRefusesBoundsOutsideTheLevelRange(int lowest, int highest)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(lowest);
            writer.Write(highest);
            // Writes enough data for 50 levels, so the load can only be refused because of the
            // bounds and not because the stream is short.
            for (int i = 0; i < 4 * 50; i++) writer.Write(7);
            stream.Position = 0;

            var stats = new GameStatistics();
            stats.NewGame(5);
            Assert.False(stats.Load(new BinaryReader(stream)));
            // A refused load leaves the existing counts and the level order untouched.
            Assert.Equal(1, stats.LevelPlays(5));
            Assert.Equal(5, stats.Levels[0].Level);
        }

        [Fact]
        public void LoadPutsANarrowerRangeAtItsOwnLevels()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // Header bounds are 6 and 7, then four ints follow per level. The asserts below show
            // the second is plays and the fourth the lowest playtime.
            writer.Write(6);
            writer.Write(7);
            foreach (int level in new[] { 6, 7 })
            {
                writer.Write(level);
                writer.Write(level * 2);
                writer.Write(level);
                writer.Write(level * 10);
            }
            stream.Position = 0;

            var stats = new GameStatistics();
            stats.NewGame(5);
            Assert.True(stats.Load(new BinaryReader(stream)));
            // Levels outside the loaded range keep their earlier values, so level 5 stays at 1 and
            // level 8 at 0.
            Assert.Equal(1, stats.LevelPlays(5));
            Assert.Equal(12, stats.LevelPlays(6));
            Assert.Equal(70, stats.LowestPlaytime(7));
            Assert.Equal(0, stats.LevelPlays(8));
        }

        [Fact]
        public void LevelInfoViewModelComputesPercentagesAndRecord()
        {
            var row = new LevelInfoViewModel(new LevelInfo { Level = 9, TotalPlays = 7, Wins = 3, LowestPlaytime = 3725 });
            // 3 wins out of 7 is 42.86%, cut down to 42, and losses come out at 58. 3725 seconds
            // format as one hour, two minutes and five seconds.
            Assert.Equal(42, row.WinsPercentage);
            Assert.Equal(58, row.LostsPercentage);
            Assert.Equal("1:02:05", row.FormatedTimeRecord);

            var empty = new LevelInfoViewModel(new LevelInfo { Level = 5 });
            // With no plays, the win share is 0 and the loss share is 100.
            Assert.Equal(0, empty.WinsPercentage);
            Assert.Equal(100, empty.LostsPercentage);
        }
    }
}

/*
 * Checks PlayGrid by playing whole games and probing its bounds. A separate flood-fill helper
 * measures the top-left region on its own, so the tests can compare that region's growth with what
 * the grid reports after each ChangeColor.
 */
using System;
using ColorsGame;
using Xunit;

namespace ColorsGame.Tests
{
    public class PlayGridTests
    {
        /// <summary>
        /// Counts the cells reachable from (0,0) through up, down, left and right neighbours that
        /// hold the same value, using an explicit stack instead of recursion.
        /// </summary>
        static int CornerRegionSize(PlayGrid grid)
        {
            int key = grid[0, 0];
            var seen = new bool[grid.Size, grid.Size];
            var stack = new System.Collections.Generic.Stack<Tuple<int, int>>();
            stack.Push(Tuple.Create(0, 0));
            int count = 0;
            while (stack.Count > 0)
            {
                var cell = stack.Pop();
                int r = cell.Item1, c = cell.Item2;
                // Out-of-range cells are pushed freely and discarded here, and the seen check
                // stops any cell from being counted twice.
                if (r < 0 || c < 0 || r >= grid.Size || c >= grid.Size || seen[r, c] || grid[r, c] != key)
                    continue;
                seen[r, c] = true;
                count++;
                stack.Push(Tuple.Create(r + 1, c));
                stack.Push(Tuple.Create(r - 1, c));
                stack.Push(Tuple.Create(r, c + 1));
                stack.Push(Tuple.Create(r, c - 1));
            }
            return count;
        }

        [Fact]
        public void WholeGameFloodsTheBoardUntilFinished()
        {
            var grid = new PlayGrid();
            grid.Reset(12);
            int region = CornerRegionSize(grid);
            int steps = 0;
            while (!grid.Finished)
            {
                // Cycling through the six colours joins every neighbouring colour within six moves.
                int color = steps % 6;
                // ChangeColor must return the new step count, which is 1 after the first move.
                Assert.Equal(++steps, grid.ChangeColor(color));
                Assert.Equal(steps, grid.Step);
                Assert.Equal(color, grid[0, 0]);
                int grown = CornerRegionSize(grid);
                // The corner region may never shrink, and the game ends only when it covers all 12
                // × 12 = 144 cells.
                Assert.True(grown >= region);
                region = grown;
                Assert.Equal(region == 144, grid.Finished);
                // Stops an endless loop if the grid never reports Finished.
                Assert.True(steps <= 6 * 144);
            }
            Assert.Equal(144, region);
        }

        [Theory]
        [InlineData(5, 9)]
        [InlineData(50, 95)]
        public void MaximumStepsFollowsSize(int size, int maximum)
        {
            var grid = new PlayGrid();
            grid.Reset(size);
            Assert.Equal(maximum, grid.MaximumSteps);
        }

        [Fact]
        public void ResetSetsSizeAndClearsSteps()
        {
            var grid = new PlayGrid();
            grid.ChangeColor(3);
            grid.Reset(7);
            Assert.Equal(7, grid.Size);
            Assert.Equal(0, grid.Step);
        }

        [Fact]
        public void IndexerThrowsOutsideTheBoard()
        {
            var grid = new PlayGrid();
            Assert.Throws<IndexOutOfRangeException>(() => grid[5, 0]);
            Assert.Throws<IndexOutOfRangeException>(() => grid[0, -1]);
        }
    }
}

/*
 * Keeps play counts, win counts and best times for levels 5 to 50, and writes them to or reads
 * them from a binary stream. Every lookup subtracts LowestLevel to find an array slot, so level 5
 * is slot 0 and level 50 is slot 45. A level outside 5–50 throws IndexOutOfRangeException. The
 * constructor fills all 46 slots, so Load overwrites only the slots it reads.
 */
using System.IO;

namespace ColorsGame
{
    public class LevelInfo
    {
        public int Level { get; set; }
        public int TotalPlays { get; set; }
        public int Wins { get; set; }
        /// <summary>
        /// A value of 0 means no winning time has been recorded yet.
        /// </summary>
        public int LowestPlaytime { get; set; }
    }

    public class GameStatistics
    {
        private const int LowestLevel = 5;
        private const int HighestLevel = 50;

        public LevelInfo[] Levels { get; private set; }
        public void NewGame(int level)
        {
            Levels[level - LowestLevel].TotalPlays += 1;
        }
        public void GameWon(int level, int playtime)
        {
            Levels[level - LowestLevel].Wins += 1;
            // A time of zero or below still counts the win but never touches the record.
            if (playtime > 0)
            {
                // Because 0 means "no record", the first positive time is always stored. After
                // that, only a strictly smaller time replaces it: 120 replaces 150, but a second
                // 150 does not.
                if (Levels[level - LowestLevel].LowestPlaytime == 0 || Levels[level - LowestLevel].LowestPlaytime > playtime)
                {
                    Levels[level - LowestLevel].LowestPlaytime = playtime;
                }
            }
        }

        public int LowestPlaytime(int level)
        {
            return Levels[level - LowestLevel].LowestPlaytime;
        }

        public int LevelPlays(int level)
        {
            return Levels[level - LowestLevel].TotalPlays;
        }

        public int LevelWins(int level)
        {
            return Levels[level - LowestLevel].Wins;
        }

        public GameStatistics()
        {
            Levels = new LevelInfo[HighestLevel - LowestLevel + 1];
            for (int i = LowestLevel; i <= HighestLevel; ++i)
            {
                Levels[i - LowestLevel] = new LevelInfo(){Level = i};
            }
        }

        /// <summary>
        /// Writes the level range, then four Int32 values per level (level, plays, wins, best time)
        /// from 5 to 50; Load expects exactly this layout. A null writer writes nothing and returns
        /// false.
        /// </summary>
        public bool Save(BinaryWriter writer)
        {
            if (writer != null)
            {
                // Save info that identifies the Level
                writer.Write(LowestLevel);
                writer.Write(HighestLevel);
                for(int i = LowestLevel; i <= HighestLevel; ++i)
                {
                    // Save the info of all levels.
                    writer.Write(Levels[i - LowestLevel].Level);
                    writer.Write(Levels[i - LowestLevel].TotalPlays);
                    writer.Write(Levels[i - LowestLevel].Wins);
                    writer.Write(Levels[i - LowestLevel].LowestPlaytime);
                }

                return true;
            }

            return false;
        }

        public bool Load(BinaryReader reader)
        {
            if (reader != null)
            {
                // Load the data that indentifies the statistics.
                int lowestLevel = reader.ReadInt32();
                int highestLevel = reader.ReadInt32();
                // A stored range inside 5–50 is read slot by slot from its lowest level. A wider
                // range returns false after reading only the two header integers. A stream that
                // ends early makes ReadInt32 throw EndOfStreamException.
                if (lowestLevel >= LowestLevel && highestLevel <= HighestLevel)
                {
                    for (int i = lowestLevel; i <= highestLevel; ++i)
                    {
                        // Load the info of all levels.
                        Levels[i - LowestLevel] = new LevelInfo()
                        {
                            Level = reader.ReadInt32(),
                            TotalPlays = reader.ReadInt32(),
                            Wins = reader.ReadInt32(),
                            LowestPlaytime = reader.ReadInt32(),
                        };
                    }

                    return true;
                }
            }

            return false;
        }
    }
}

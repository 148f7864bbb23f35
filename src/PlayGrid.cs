using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ColorsGame
{
    // Model for the game
    public class PlayGrid : INotifyPropertyChanged
    {
        /// <summary>
        /// Colors are 0 to 5, so these high bits never clash with a color. Assigning the new color
        /// clears them.
        /// </summary>
        const int MARK_MASK = 0x70000000; // used to mark the cells to change color

        public int this[int row, int col]
        {
            get
            {
                if (row < 0 || row >= Size ||
                    col < 0 || col >= Size)
                {
                    throw new IndexOutOfRangeException(string.Format("Index ({0},{1}) for play grid is out of range.", row, col));
                }

                // Between moves each cell holds a color from 0 to 5.
                return m_cells[row, col];
            }
        }

        public int Size  // grid size
        {
            get { return _size; }
            private set
            {
                _size = value;
                OnPropertyChanged("Size");
                // MaximumSteps is derived from Size, so its change is announced too.
                OnPropertyChanged("MaximumSteps");
            }
        }
        public int Step // current step
        {
            get { return _step; }
            private set
            {
                _step = value;
                OnPropertyChanged("Step");
            }
        }
        public int MaximumSteps // allowed steps for the game to win
        {
            // The limit is twice the size minus one, less one for every full ten above one: size 5
            // gives 9, size 11 gives 20, size 50 gives 95.
            get { return Size * 2 - (Size - 1) / 10 - 1; }
        }
        public bool Finished // determine if the game is finished
        {
            get
            {
                // Every cell must equal the corner cell. After a move no cell keeps its mark bits.
                int key = m_cells[0, 0];
                for (int i = 0; i < Size; ++i)
                {
                    for (int j = 0; j < Size; ++j)
                    {
                        if (m_cells[i, j] != key)
                            return false;
                    }
                }
                return true;
            }
        }
        private System.Random m_random = new System.Random();

        private int[] m_dirX = { 1, 0, -1, 0 }; // vectors to calculate neighbors
        private int[] m_dirY = { 0, -1, 0, 1 }; //

        public PlayGrid()
        {
            // The cells are allocated here so that Finished and the indexer work before the first
            // explicit reset.
            Size = 5;
            Reset();
        }

        // reset the model for a new game with a given size
        public void Reset(int size)
        {
            // Size is set before Reset, because Reset allocates the cell array from it.
            Size = size;
            Reset();
        }

        // reset the model for a new game with the same size
        public void Reset()
        {
            // A fresh array also drops any mark bits left in the old one.
            m_cells = new int[Size,Size];
            Randomize();
        }

        // change color
        public int ChangeColor(int key)
        {
            // mark cells connected to 0,0 whose color is the same with 0,0
            MarkRegion(0, 0, m_cells[0, 0]);

            // assign given color to marked cells
            for (int i = 0; i < Size; ++i)
            {
                for (int j = 0; j < Size; ++j)
                {
                    // Only cells in the region joined to the corner carry the mark.
                    if ((m_cells[i, j] & MARK_MASK) == MARK_MASK)
                    {
                        m_cells[i, j] = key;
                    }
                }
            }

            // Choosing the color the region already has still counts as a step.
            return ++Step;
        }

        // generates a random model
        private void Randomize()
        {
            for (int i = 0; i < Size; ++i)
            {
                for (int j = 0; j < Size; ++j)
                {
                    // Six colors, 0 to 5.
                    m_cells[i, j] = m_random.Next(6);
                }
            }

            Step = 0;
        }

        // mark a given cell and all its neighbors with the same colors connected to it
        private void MarkRegion(int row, int col, int oldkey)
        {
            // Marking before visiting the neighbors keeps the search from returning to this cell.
            m_cells[row, col] |= MARK_MASK; // mark the cell

            for (int i = 0; i < 4; ++i) // check the four neighbors
            {
                var y = row + m_dirY[i];
                var x = col + m_dirX[i];
                if (y >= 0 && y < Size &&  // in boundaries
                    x >= 0 && x < Size && //
                    ((m_cells[y, x] & MARK_MASK) != MARK_MASK) && // not already marked
                    m_cells[y, x] == oldkey) // same color
                {
                    MarkRegion(y, x, oldkey); // mark it
                }
            }

        }
        #region inotify implementation
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        private int _size;
        private int _step;
        private int[,] m_cells;
    }
}

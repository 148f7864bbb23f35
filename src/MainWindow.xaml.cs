using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using ColorsGame.Properties;

namespace ColorsGame
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The view-model gets this window before InitializeComponent runs, so GridSizeChanged and
        /// ColorThemeChanged may be called while the named controls are still null; both check for
        /// that.
        /// </summary>
        private MainWindowViewModel viewmodel;

        // Timer and Timer variables.
        private DispatcherTimer m_playTimer;
        /// <summary>
        /// Counts only while m_playTimer runs. Time spent in the help or statistics dialogs is
        /// therefore left out, and it is set to 0 at each Play.
        /// </summary>
        private int m_totalElapsedSeconds;
        
        // Grid generation control variable.
        private bool m_gridGenerated;

        /// <summary>
        /// DataContext is set before InitializeComponent so the XAML bindings find the view-model
        /// when they load. GenerateGrid must follow InitializeComponent because desktopGrid is null
        /// before it. Before the first layout ActualWidth is 0, so these first cells have zero size
        /// until Window_SizeChanged sets it.
        /// </summary>
        public MainWindow()
        {
            // Initilize view-model
            viewmodel = new MainWindowViewModel(this);

            // Set the data-context to the view-model.
            DataContext = viewmodel;
            
            // Initialize window content.
            InitializeComponent();

            // Generate grid according to configs
            GenerateGrid(viewmodel.GridSize);

            // Timer to increment the elapsed game-play time.
            m_playTimer = new DispatcherTimer();
            m_playTimer.Interval = TimeSpan.FromSeconds(1);
            m_playTimer.Tick += (s, a) =>
                {
                    // The hour part is not wrapped. For example, 3725 seconds gives 1:02:05.
                    ++m_totalElapsedSeconds;
                    int seconds = m_totalElapsedSeconds % 60;
                    int minutes = m_totalElapsedSeconds / 60;
                    int hours = minutes / 60;
                    minutes = minutes % 60;
                    this.labelTimer.Content = string.Format("{0}:{1:D2}:{2:D2}", hours, minutes, seconds);
                };

        }

        #region Event Handlers

        /// <summary>
        /// Window_Closing event handler.
        /// Save configs and game statistics.
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            viewmodel.Save();
        }

        /// <summary>
        /// sliderSize_ValueChanged
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void sliderSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        /// <summary>
        /// Regenerating on mouse-up rather than in ValueChanged builds one board per drag instead
        /// of one at every snapped value.
        /// </summary>
        private void sliderSize_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // When the grid size slider control is used for set-up the grid is regenerated.
            GenerateGrid(viewmodel.GridSize);
        }

        /// <summary>
        /// Every cell gets an explicit size, because UniformGrid only splits the space into slots.
        /// For example, a 600 px wide board at size 20 gives 30 px cells.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double cellWidth = desktopGrid.ActualWidth / viewmodel.GridSize;
            double cellHeight = desktopGrid.ActualHeight / viewmodel.GridSize;
            foreach (object item in desktopGrid.Children)
            {
                Rectangle r = item as Rectangle;
                if (r != null)
                {
                    r.Width = cellWidth;
                    r.Height = cellHeight;
                }
            }
        }

        /// <summary>
        /// Decrement the level configs.
        /// Button.Click event handler
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonLevelDown_Click(object sender, RoutedEventArgs e)
        {
            // GenerateGrid reads GridSize after the decrement, so the new board has the new size.
            viewmodel.DecrementGridSize();
            GenerateGrid(viewmodel.GridSize);
        }

        /// <summary>
        /// Increment the level configs.
        /// Button.Click event handler.
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonLevelUp_Click(object sender, RoutedEventArgs e)
        {
            viewmodel.IncrementGridSize();
            GenerateGrid(viewmodel.GridSize);
        }

        /// <summary>
        /// Manage start and stop game-play.
        /// Button.Click event handler.
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonPlay_Click(object sender, RoutedEventArgs e)
        {
            // Start/Stop Game-Play
            if (!viewmodel.IsPlaying)
            {
                // If the grid was not generated manually then it's time to do so.
                if (!m_gridGenerated)
                {
                    // The board from a level change or a game over is kept. A board already played
                    // on, which is marked below as not generated, is rebuilt.
                    GenerateGrid(viewmodel.GridSize);
                }

                // Start the game and initilize timer to keep count of the play-time.
                viewmodel.Start();
                // The count is reset before the timer starts, so the first tick shows 0:00:01.
                m_totalElapsedSeconds = 0;
                m_playTimer.Start();

                // Mark grid as not-generated.
                m_gridGenerated = false;
            }
            else
            {
                // Stop the game.
                viewmodel.Stop();

                // Stop the play timer.
                m_playTimer.Stop();

                // Reset game timer.
                labelTimer.Content = "0:00:00";
            }
        }

        /// <summary>
        /// Perform the color change on the color buttons.
        /// Different button have different event handlers but
        /// perform the same function.
        /// Button.Click event handler.
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonColor1_Click(object sender, RoutedEventArgs e)
        {
            // The index 0..5 selects ColorTheme Color1..Color6, the same brush this button is
            // bound to.
            ChangeColor(0);
        }

        private void buttonColor2_Click(object sender, RoutedEventArgs e)
        {
            ChangeColor(1);
        }

        private void buttonColor3_Click(object sender, RoutedEventArgs e)
        {
            ChangeColor(2);
        }

        private void buttonColor4_Click(object sender, RoutedEventArgs e)
        {
            ChangeColor(3);
        }

        private void buttonColor5_Click(object sender, RoutedEventArgs e)
        {
            ChangeColor(4);
        }

        private void buttonColor6_Click(object sender, RoutedEventArgs e)
        {
            ChangeColor(5);
        }

        /// <summary>
        /// Show the help window.
        /// Button.Click event handler.
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            // Stop timer if the game is in progress.
            bool isRunning = m_playTimer.IsEnabled;
            // The state is taken before stopping, so only a timer that was running is restarted
            // once the dialog closes.
            if (isRunning)
            {
                m_playTimer.Stop();
            }

            // Show the Help window.
            HelpWindow window = new HelpWindow(viewmodel);
            window.Owner = this;
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            // This centres a 450 by 500 box over the board area, margins included.
            window.Left = Left + 12 + (desktopGrid.ActualWidth + desktopGrid.Margin.Left + desktopGrid.Margin.Right - 450) / 2;
            window.Top = Top + 30 + (desktopGrid.ActualHeight + desktopGrid.Margin.Top + desktopGrid.Margin.Bottom - 500) / 2;
            window.ShowInTaskbar = false;
            // ShowDialog blocks until the window closes, so the timer restart below runs only
            // afterwards.
            window.ShowDialog();

            // Restart timer if the game was in progress.
            if (isRunning)
            {
                m_playTimer.Start();
            }
        }

        /// <summary>
        /// Shows the Statistics window.
        /// </summary>
        /// <param name="sender">Object that trigger the event.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonStatistics_Click(object sender, RoutedEventArgs e)
        {
            // Stop timer if the game is in progress.
            bool isRunning = m_playTimer.IsEnabled;
            if (isRunning)
            {
                m_playTimer.Stop();
            }

            // Show the Statistics window.
            StatisticsWindow window = new StatisticsWindow(viewmodel);
            window.Owner = this;
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            window.Left = Left + 12 + (desktopGrid.ActualWidth + desktopGrid.Margin.Left + desktopGrid.Margin.Right - 450) / 2;
            window.Top = Top + 30 + (desktopGrid.ActualHeight + desktopGrid.Margin.Top + desktopGrid.Margin.Bottom - 500) / 2;
            window.ShowInTaskbar = false;
            window.ShowDialog();

            // Restart timer if the game was in progress.
            if (isRunning)
            {
                m_playTimer.Start();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generate the grid corresponding to the game-play.
        /// </summary>
        /// <param name="size">Grid size to generate (rows and columns are the same number).</param>
        private void GenerateGrid(int size)
        {
            // Returns when called before InitializeComponent has created the board control.
            if (desktopGrid == null)
            {
                return;
            }
            // Remove old items.
            desktopGrid.Children.Clear();

            // Regenerate grid to match the specified size.
            viewmodel.ResetGrid(size);

            // Resize desktop grid.
            this.desktopGrid.Rows = size;
            this.desktopGrid.Columns = size;
            
            // Calculate item's width and height.
            double cellWidth = desktopGrid.ActualWidth / size;
            double cellHeight = desktopGrid.ActualHeight / size;

            // Insert items.
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    Rectangle r = new Rectangle();
                    r.Width = cellWidth;
                    r.Height = cellHeight;
                    r.Fill = viewmodel.GetCellColor(i, j);
                    // Cells are added in row-major order. UpdateGrid relies on this order for its
                    // index.
                    desktopGrid.Children.Add(r);
                }
            }

            // Mark grid as generated.
            m_gridGenerated = true;
        }

        /// <summary>
        /// Perform color updates on the grid.
        /// </summary>
        private void UpdateGrid()
        {
            int size = viewmodel.PlayGrid.Size;
            for (int iRow = 0; iRow < size; iRow++)
            {
                for (int jCol = 0; jCol < size; jCol++)
                {
                    // The index assumes the children were built by GenerateGrid with this same
                    // size. For example, at size 10, row 2 column 3 is child 23.
                    Rectangle r = desktopGrid.Children[iRow * size + jCol] as Rectangle;
                    if (r != null)
                    {
                        r.Fill = viewmodel.ColorTheme[viewmodel.PlayGrid[iRow, jCol]];
                    }
                }
            }

        }

        /// <summary>
        /// Change color.
        /// </summary>
        /// <param name="index">Element index.</param>
        private void ChangeColor(int index)
        {
            viewmodel.PlayGrid.ChangeColor(index);
            UpdateGrid();

            // The game counts as won when Step is not above MaximumSteps. A stored record of 0
            // means no record yet, so any time then counts as a new record.
            if (viewmodel.PlayGrid.Finished)
            {
                #region GAMEOVER

                // Stop timer if the game is in progress.
                m_playTimer.Stop();

                // Handle game-over event by calling Game Over window.
                int levelTimeRecord = viewmodel.GetLevelTimerecord(viewmodel.GridSize);
                // Show the Game Over window.
                GameoverWindow window = new GameoverWindow(
                    viewmodel, 
                    viewmodel.GridSize, 
                    viewmodel.PlayGrid.Step <= viewmodel.PlayGrid.MaximumSteps,
                    viewmodel.PlayGrid.Step,
                    levelTimeRecord == 0 || levelTimeRecord > m_totalElapsedSeconds,
                    m_totalElapsedSeconds);
                window.Owner = this;
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                // This centres a 300 by 300 box over the board area.
                window.Left = Left + 12 + (desktopGrid.ActualWidth + desktopGrid.Margin.Left + desktopGrid.Margin.Right - 300) / 2;
                window.Top = Top + 30 + (desktopGrid.ActualHeight + desktopGrid.Margin.Top + desktopGrid.Margin.Bottom - 300) / 2;
                window.ShowInTaskbar = false;
                // levelTimeRecord is read before Finish is called with this game's time, and
                // Finish runs only after the dialog closes.
                window.ShowDialog();

                // Save game winning configs and statistics.
                viewmodel.Finish(m_totalElapsedSeconds);

                // Reset game timer.
                labelTimer.Content = "0:00:00";

                // Forces a new board.
                GenerateGrid(viewmodel.GridSize);

                #endregion
            }
        }

        /// <summary>
        /// Manage the state of level buttons.
        /// </summary>
        /// <param name="newsize">New grid size.</param>
        public void GridSizeChanged(int newsize)
        {
            if (buttonLevelDown != null && buttonLevelUp != null)
            {
                // The limits 5 and 50 match the slider range and the GameStatistics level range.
                buttonLevelDown.IsEnabled = newsize > 5;
                buttonLevelUp.IsEnabled = newsize < 50;
            }
        }

        /// <summary>
        /// Colar theme has changed.
        /// </summary>
        public void ColorThemeChanged()
        {
            if (desktopGrid != null)
            {
                // Repaint grid.
                UpdateGrid();
            }            
        }

        #endregion
    }
}

using System;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ColorsGame
{
    /// <summary>
    /// View model for the main window.
    /// </summary>
    public class MainWindowViewModel : DependencyObject
    {
        /// <summary>
        /// The valid range is 5 to 50. A change calls back into the main window to rebuild the
        /// layout.
        /// </summary>
        public int GridSize // current table size for the grid
        {
            get { return (int)GetValue(GridSizeProperty); }
            set { SetValue(GridSizeProperty, value); }
        }
        public WindowTheme WindowTheme // current window theme
        {
            get { return (WindowTheme)GetValue(WindowThemeProperty); }
            set { SetValue(WindowThemeProperty, value); }
        }
        public List<WindowTheme> WindowThemes // list of window themes
        {
            get { return (List<WindowTheme>)GetValue(WindowThemesProperty); }
            set { SetValue(WindowThemesProperty, value); }
        }
        public ColorTheme ColorTheme // current color theme
        {
            get { return (ColorTheme)GetValue(ColorThemeProperty); }
            set { SetValue(ColorThemeProperty, value); }
        }
        public List<ColorTheme> ColorThemes // list of color themes
        {
            get { return (List<ColorTheme>)GetValue(ColorThemesProperty); }
            set { SetValue(ColorThemesProperty, value); }
        }
        public PlayGrid PlayGrid // model for the game
        {
            get { return (PlayGrid)GetValue(PlayGridProperty); }
            set { SetValue(PlayGridProperty, value); }
        }
        public bool IsPlaying { // determine if we are in play mode
            get { return (bool)GetValue(IsPlayingProperty); }
            set { SetValue(IsPlayingProperty, value); }
        }
        public ButtonData PlayButtonData { // button data for play/abort button
            get { return (ButtonData)GetValue(PlayButtonDataProperty); }
            set { SetValue(PlayButtonDataProperty, value); }
        }
        /// <summary>
        /// A plain property without change notification, so bindings do not see it replaced.
        /// </summary>
        public GameStatistics Statistics { get; private set; } // game statistics

        public MainWindowViewModel(MainWindow window)
        {
            // The window is stored first so the change callbacks fired during Load can reach it.
            mainWindow = window;

            Statistics = new GameStatistics();

            PlayGrid = new PlayGrid();

            // populate window themes
            WindowThemes = new List<WindowTheme>() { ColorsGame.WindowThemes.Black, ColorsGame.WindowThemes.White, ColorsGame.WindowThemes.Navy };

            // populate color themes
            ColorThemes = new List<ColorTheme>() {
                ColorsGame.ColorThemes.Default, 
                ColorsGame.ColorThemes.FourBit, 
                ColorsGame.ColorThemes.BlackAndWhite, 
                ColorsGame.ColorThemes.Ocean, 
                ColorsGame.ColorThemes.Heat
            };

            PlayButtonData = Buttons.ButtonPlay;

            Load();
        }

        // reset the grid for a new game with given size
        public void ResetGrid(int size)
        {
            PlayGrid.Reset(size);
        }

        // get brush for a given cell
        public Brush GetCellColor(int row, int col)
        {
            // Cell values between moves are the colors 0 to 5, so the color theme must map each of
            // them.
            return this.ColorTheme[this.PlayGrid[row, col]];
        }

        // increment grid size
        public void IncrementGridSize()
        {
            // At 50 a further win leaves the size unchanged.
            if (GridSize < 50) // 50 is the maximum size allowed
                ++GridSize;
        }

        // decrement grid size
        public void DecrementGridSize()
        {
            if (GridSize > 5) // 5 is the minimum size allowed
                --GridSize;
        }

        // start a new game
        public void Start()
        {
            IsPlaying = true;
            PlayButtonData = Buttons.ButtonAbort;

            // Records the start of a play at the current size.
            Statistics.NewGame(GridSize);
        }

        // stop the current game
        public void Stop()
        {
            IsPlaying = false;
            PlayButtonData = Buttons.ButtonPlay;
        }

        // get the time record for a given level
        public int GetLevelTimerecord(int level) 
        {
            return Statistics.LowestPlaytime(level);
        }

        // get number of plays for a given level
        public int GetLevelPlays(int level)
        {
            return Statistics.LevelPlays(level);
        }

        // get number of wins for a given level
        public int GetLevelWins(int level)
        {
            return Statistics.LevelWins(level);
        }

        // perform operations when a game is finished
        public void Finish(int playtime)
        {
            // Reaching exactly the move limit still counts as a win.
            bool win = PlayGrid.Step <= PlayGrid.MaximumSteps;
            
            IsPlaying = false;
            PlayButtonData = Buttons.ButtonPlay;

            if (win)
            {
                // The win is recorded before the size is raised, so it counts toward the level
                // just played.
                Statistics.GameWon(GridSize, playtime);
                
                IncrementGridSize();
            }
        }

        // call GridSizeChanged() in the main window to trigger layout change
        static void OnGridSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
             // The callback is static and can run before the window is stored, hence both checks.
             MainWindowViewModel vm = d as MainWindowViewModel;
             if (vm != null && vm.mainWindow != null)
             {
                 vm.mainWindow.GridSizeChanged((int)e.NewValue);
             }
        }

        // call ColorThemeChanged() in the main window to trigger panel updated
        static void OnColorThemeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MainWindowViewModel vm = d as MainWindowViewModel;
            if (vm != null && vm.mainWindow != null)
            {
                vm.mainWindow.ColorThemeChanged();
            }
        }

        // save table size and theme to file
        public bool Save()
        {
            bool success = false;

            try
            {
                string folder = GetStorageFolder();
                // Failure to create the folder is swallowed and makes Save return false. Errors
                // while writing the file itself are not caught here and reach the caller.
                success = Directory.Exists(folder);
                if (!success) // create directory if not exist
                {
                    Directory.CreateDirectory(folder);
                    success = true;
                }
            }
            catch
            {
            }

            return success && Save(GetStorageFile());
        }

        // load table size and theme from file
        public bool Load()
        {
            return Load(GetStorageFile());
        }

        // current storage folder
        string GetStorageFolder()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Both slashes matter: the system folder path has no trailing separator, and the file
            // name is appended after it.
            const string appFolder = @"\WelleNo\ColorsGame\";
            return folder + appFolder;
        }

        // current storage file
        string GetStorageFile()
        {
            string folder = GetStorageFolder();
            // One settings file per Windows user name.
            return folder + Environment.UserName + ".cgs";
        }

        // save table size and theme to file
        bool Save(string filename)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Create(filename)))
            {
                // File layout: the chars 'C' and 'G', then as int32 the version, grid size, window
                // theme id and color theme id, followed by the statistics. Load reads the fields
                // in this same order.
                bw.Write('C'); // magic number
                bw.Write('G'); //

                bw.Write(CurrentFileVersion); // version for file

                //write data
                bw.Write(GridSize);
                bw.Write(WindowTheme.Id);
                bw.Write(ColorTheme.Id);

                Statistics.Save(bw);

                return true;
            }
        }

        // load table size and theme from file
        bool Load(string filename)
        {
            bool success = false;

            try
            {
                if (File.Exists(filename))
                {
                    using (BinaryReader br = new BinaryReader(File.OpenRead(filename)))
                    {
                        //read
                        char a = br.ReadChar();
                        char b = br.ReadChar();

                        if (a == 'C' && b == 'G') // magic number ok
                        {
                            int version = br.ReadInt32();

                            // The size is set before the remaining reads, so a later failure still
                            // leaves it set until the defaults below replace it.
                            this.GridSize = br.ReadInt32();

                            int themeid = br.ReadInt32();
                            // An id that matches no theme falls back to the first theme in the
                            // list.
                            WindowTheme = WindowThemes.Where(t => t.Id == themeid).FirstOrDefault();
                            if (WindowTheme == null)
                                WindowTheme = WindowThemes[0];

                            themeid = br.ReadInt32();
                            ColorTheme = ColorThemes.Where(t => t.Id == themeid).FirstOrDefault();
                            if (ColorTheme == null)
                                ColorTheme = ColorThemes[0];

                            success = Statistics.Load(br);
                        }
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }

            // A missing file, a wrong magic number, a read error or a rejected statistics block
            // all restore the defaults.
            if (!success)
            {
                GridSize = 5;
                WindowTheme = WindowThemes[0];
                ColorTheme = ColorThemes[0];
            }

            return success;
        }

        /// <summary>
        /// Only GridSize and ColorTheme carry change callbacks that notify the main window.
        /// </summary>
        static DependencyProperty GridSizeProperty = DependencyProperty.Register("GridSize", typeof(int), typeof(MainWindowViewModel), new FrameworkPropertyMetadata(OnGridSizeChanged));
        static DependencyProperty WindowThemeProperty = DependencyProperty.Register("WindowTheme", typeof(WindowTheme), typeof(MainWindowViewModel));
        static DependencyProperty WindowThemesProperty = DependencyProperty.Register("WindowThemes", typeof(List<WindowTheme>), typeof(MainWindowViewModel));
        static DependencyProperty ColorThemeProperty = DependencyProperty.Register("ColorTheme", typeof(ColorTheme), typeof(MainWindowViewModel), new FrameworkPropertyMetadata(OnColorThemeChanged));
        static DependencyProperty ColorThemesProperty = DependencyProperty.Register("ColorThemes", typeof(List<ColorTheme>), typeof(MainWindowViewModel));
        static DependencyProperty PlayGridProperty = DependencyProperty.Register("PlayGrid", typeof(PlayGrid), typeof(MainWindowViewModel));
        static DependencyProperty IsPlayingProperty = DependencyProperty.Register("IsPlaying", typeof(bool), typeof(MainWindowViewModel));
        static DependencyProperty PlayButtonDataProperty = DependencyProperty.Register("PlayButtonData", typeof(ButtonData), typeof(MainWindowViewModel));

        const int CurrentFileVersion = 1;

        private MainWindow mainWindow;
    }
}

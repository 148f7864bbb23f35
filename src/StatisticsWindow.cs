/*
 * Shows game statistics. The window binds to the view model, while the level list gets its own
 * data context: one LevelInfoViewModel per entry in Statistics.Levels, built once when the window
 * opens.
 */
using System.Windows;
using System.Windows.Input;
using System.Linq;

namespace ColorsGame
{
    /// <summary>
    /// Interaction logic for StatisticsWindow.xaml
    /// </summary>
    public partial class StatisticsWindow : Window
    {
        public StatisticsWindow(MainWindowViewModel viewmodel)
        {
            DataContext = viewmodel;

            InitializeComponent();

            listLevelStats.DataContext = viewmodel.Statistics.Levels.Select(l => new LevelInfoViewModel(l)).ToList();
        }

        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}

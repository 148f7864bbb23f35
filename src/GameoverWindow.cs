/*
 * Shows the end-of-game summary: a win or loss message with a face image, a record label visible
 * only for a winning high score, the play time, the level's win ratio and the move count. The view
 * model is also the data context, and any mouse press closes the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace ColorsGame
{
    /// <summary>
    /// Interaction logic for GameoverWindow.xaml
    /// </summary>
    public partial class GameoverWindow : Window
    {
        // contructor
        public GameoverWindow(MainWindowViewModel viewmodel, int level, bool win, int moves, bool highscore, int playtime)
        {
            DataContext = viewmodel;

            InitializeComponent();

            if (win)
            {
                finishStatusLabel.Content = "You win!";
                finishImage.Source = new BitmapImage(new Uri(highscore ? "Images\\faceglad64.png" : "Images\\facesmile64.png", UriKind.Relative));

                recordLabel.Visibility = highscore ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                finishStatusLabel.Content = "You lose!";
                finishImage.Source = new BitmapImage(new Uri("Images\\facesad64.png", UriKind.Relative));

                recordLabel.Visibility = Visibility.Hidden;
            }

            // Playtime is split as seconds; for example 3725 gives sec 5 and min 62, then hr 1 and
            // min 2, shown as 1:02:05.
            int sec = playtime % 60;
            int min = playtime / 60;
            int hr = min / 60;
            min %= 60;
            playtimeLabel.Content = string.Format("Play time: {0}:{1:D2}:{2:D2}", hr, min, sec);

            // Adds one to the stored win count when this game was won, while plays are shown
            // exactly as stored.
            winsLabel.Content = string.Format("Total wins per level: {0}/{1}", viewmodel.GetLevelWins(level) + (win ? 1 : 0), viewmodel.GetLevelPlays(level));
            movesLabel.Content = string.Format("Moves: {0}", moves);
        }

        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}

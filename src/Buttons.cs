/*
 * Supplies the icon and label pairs for the play/abort button. Each getter builds a new ButtonData
 * and BitmapImage on every read, so no two reads share an instance.
 */
using System;
using System.Windows.Media.Imaging;

namespace ColorsGame
{
    public class ButtonData
    {
        public BitmapImage Icon { get; set; }
        public string Label { get; set; }
    }

    static class Buttons
    {
        public static ButtonData ButtonPlay
        {
            get
            {
                return new ButtonData()
                {
                    Icon = new BitmapImage(new Uri("Images\\play48.png", UriKind.Relative)),
                    Label = "Play"
                };
            }
        }

        /// <summary>
        /// The view model swaps this in when a game starts and puts ButtonPlay back when the game
        /// stops or finishes.
        /// </summary>
        public static ButtonData ButtonAbort
        {
            get
            {
                return new ButtonData()
                    {
                        Icon = new BitmapImage(new Uri("Images\\stop48.png", UriKind.Relative)),
                        Label = "Abort"
                    };
            }
        }
    }
}

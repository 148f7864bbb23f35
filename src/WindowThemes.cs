/*
 * Defines window colour schemes. WindowTheme holds an Id, a name and brushes for background, grid
 * border, foreground and tips. WindowThemes supplies three fixed schemes, and each property
 * returns a new WindowTheme on every read.
 */
using System.Windows.Media;

namespace ColorsGame
{
    public class WindowTheme
    {
        /// <summary>
        /// The schemes below use Ids 1 to 3.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public Brush Background { get; set; }
        public Brush GridBorder { get; set; }
        public Brush Foreground { get; set; }
        public Brush TipColor { get; set; }
    }

    public static class WindowThemes
    {
        /// <summary>
        /// Black and White mirror each other: background and foreground swap, and the grid border
        /// always matches the foreground.
        /// </summary>
        public static WindowTheme Black
        {
            get
            {
                return new WindowTheme()
                {
                    Id = 1,
                    Name = "Black",
                    Background = Brushes.Black,
                    GridBorder = Brushes.White,
                    Foreground = Brushes.White,
                    TipColor = Brushes.Gray,
                };
            }
        }

        public static WindowTheme White
        {
            get
            {
                return new WindowTheme()
                {
                    Id = 2,
                    Name = "White",
                    Background = Brushes.White,
                    GridBorder = Brushes.Black,
                    Foreground = Brushes.Black,
                    TipColor = Brushes.DarkGray,
                };
            }
        }

        public static WindowTheme Navy
        {
            get
            {
                // Unlike the other two schemes, this one builds new SolidColorBrush objects on
                // each read rather than using the shared Brushes values.
                return new WindowTheme()
                {
                    Id = 3,
                    Name = "Navy",
                    Background = new SolidColorBrush(Color.FromRgb(29, 78, 94)),
                    GridBorder = new SolidColorBrush(Color.FromRgb(201, 226, 242)),
                    Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255)),
                    TipColor = new SolidColorBrush(Color.FromRgb(148, 154, 156)),

                };
            }
        }
    }

}

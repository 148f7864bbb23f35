/*
 * Defines six-brush palettes for painting the cells. ColorTheme holds an Id, a display name and
 * six brushes, which can be reached by a zero-based index. ColorThemes supplies five fixed
 * palettes. Each palette property builds a new ColorTheme on every read, so two reads of the same
 * property return distinct objects.
 */
using System;
using System.Windows.Media;

namespace ColorsGame
{
    public class ColorTheme
    {
        /// <summary>
        /// Each palette below sets a distinct Id, from 1 to 5.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public Brush Color1 { get; set; }
        public Brush Color2 { get; set; }
        public Brush Color3 { get; set; }
        public Brush Color4 { get; set; }
        public Brush Color5 { get; set; }
        public Brush Color6 { get; set; }

        /// <summary>
        /// Maps a cell's colour value 0–5 to Color1–Color6; for example, index 2 returns Color3.
        /// Any other value, including a negative one, throws, so every colour value stored for a
        /// cell must stay within 0–5.
        /// </summary>
        public Brush this[int index]
        {
            get
            {
                switch(index)
                {
                    case 0: 
                        return Color1;
                    case 1:
                        return Color2;
                    case 2:
                        return Color3;
                    case 3:
                        return Color4;
                    case 4: 
                        return Color5;
                    case 5:
                        return Color6;
                    default:
                        // The message carries the rejected index, for example "Index 6 is out of
                        // range." for a seventh colour.
                        throw new IndexOutOfRangeException(string.Format("Index {0} is out of range.", index));
                }
            }
        }
    }

    public static class ColorThemes
    {
        public static ColorTheme Default
        {
            get
            {
                // New SolidColorBrush objects are created on each read, so no brush instance is
                // shared between two Default reads.
                return new ColorTheme()
                {
                    Id = 1,
                    Name = "Default",
                    Color1 = new SolidColorBrush(Color.FromRgb(227, 39, 39)),
                    Color2 = new SolidColorBrush(Color.FromRgb(252, 250, 131)),
                    Color3 = new SolidColorBrush(Color.FromRgb(77, 199, 240)),
                    Color4 = new SolidColorBrush(Color.FromRgb(116, 191, 88)),
                    Color5 = new SolidColorBrush(Color.FromRgb(163, 112, 181)),
                    Color6 = new SolidColorBrush(Color.FromRgb(147, 145, 148)),
                };
            }
        }

        public static ColorTheme FourBit
        {
            get
            {
                // This palette uses the shared named brushes from Brushes and builds none of its
                // own, unlike the other palettes with custom colours.
                return new ColorTheme()
                {
                    Id = 2,
                    Name = "4 bit",
                    Color1 = Brushes.Red,
                    Color2 = Brushes.Yellow,
                    Color3 = Brushes.Blue,
                    Color4 = Brushes.Green,
                    Color5 = Brushes.Magenta,
                    Color6 = Brushes.Gray,
                };
            }
        }

        public static ColorTheme BlackAndWhite
        {
            get
            {
                // Runs from black through greys of rising lightness (51, 102, 153, 187 on every
                // channel) to white, so Color1 is the darkest entry and Color6 the lightest.
                return new ColorTheme()
                {
                    Id = 3,
                    Name = "Black and White",
                    Color1 = Brushes.Black,
                    Color2 = new SolidColorBrush(Color.FromRgb(51, 51, 51)),
                    Color3 = new SolidColorBrush(Color.FromRgb(102, 102, 102)),
                    Color4 = new SolidColorBrush(Color.FromRgb(153, 153, 153)),
                    Color5 = new SolidColorBrush(Color.FromRgb(187, 187, 187)),
                    Color6 = Brushes.White,
                };
            }
        }

        public static ColorTheme Ocean
        {
            get
            {
                // As with Default and Heat, these colours come from explicit red, green and blue
                // bytes, each in the range 0–255.
                return new ColorTheme()
                {
                    Id = 4,
                    Name = "Ocean",
                    Color1 = new SolidColorBrush(Color.FromRgb(35, 66, 168)),
                    Color2 = new SolidColorBrush(Color.FromRgb(81, 97, 150)),
                    Color3 = new SolidColorBrush(Color.FromRgb(149, 193, 237)),
                    Color4 = new SolidColorBrush(Color.FromRgb(165, 201, 168)),
                    Color5 = new SolidColorBrush(Color.FromRgb(80, 179, 87)),
                    Color6 = new SolidColorBrush(Color.FromRgb(5, 122, 13)),
                };
            }
        }

        public static ColorTheme Heat
        {
            get
            {
                return new ColorTheme()
                {
                    Id = 5,
                    Name = "Heat",
                    Color1 = new SolidColorBrush(Color.FromRgb(150, 18, 31)),
                    Color2 = new SolidColorBrush(Color.FromRgb(196, 0, 72)),
                    Color3 = new SolidColorBrush(Color.FromRgb(230, 75, 32)),
                    Color4 = new SolidColorBrush(Color.FromRgb(212, 118, 11)),
                    Color5 = new SolidColorBrush(Color.FromRgb(227, 186, 52)),
                    Color6 = new SolidColorBrush(Color.FromRgb(245, 255, 191)),
                };
            }
        }
    }

}

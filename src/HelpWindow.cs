/*
 * Shows the help screen: a version label built from the assembly's version number, a fixed text
 * describing the rules, and a hyperlink handler that starts a process for the clicked link.
 * Clicking the label closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Reflection;
using System.Diagnostics;

namespace ColorsGame
{
    /// <summary>
    /// Interaction logic for HelpWindow.xaml
    /// </summary>
    public partial class HelpWindow : Window
    {
        // contructor
        public HelpWindow(MainWindowViewModel viewmodel)
        {
            DataContext = viewmodel;

            InitializeComponent();

            labelVersion.Content = string.Format("Version {0}", VersionToString());

            // The size range stated here, 5 to 50, matches the bounds kept by the view model's
            // increment and decrement methods.
            helpText.Text = "You start with a table randomly colored and the goal is to color the entire table in a single color. You start from the top left corner and using the color buttons change the color to match one or more neighboring cells. When the color changes, these cells are included into the current progress region. The game is finished when the entire table is colored in a single color, but you win only if you don't exceed the maximum allowed moves for a level.\n\nYou can choose a value for the table size between 5 and 50. When you complete a level you are automatically progressing to the next level. Use the slider to adjust the table size to your wish.\n\nYou can customize the game with different color themes and you can view statistics for your game performace. All these are stored in a file which is automatically loaded when you start the game again.";
        }

        // convert assembly version into string
        string VersionToString()
        {
            // Reads the version from the assembly file on disk, located through this window's own
            // type.
            string filepath = Assembly.GetAssembly(GetType()).Location;
            AssemblyName aname = AssemblyName.GetAssemblyName(filepath);

            // A zero build number is dropped, so 1.2.0 shows as 1.2 and 1.2.3 shows as 1.2.3; the
            // revision number is never shown.
            if (aname.Version.Build == 0)
                return string.Format("{0}.{1}", aname.Version.Major, aname.Version.Minor);
            else
                return string.Format("{0}.{1}.{2}", aname.Version.Major, aname.Version.Minor, aname.Version.Build);              
        }

        // event handler for closing window when label is clicked
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        // event handler for hyperlink navigation
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts a process for the link's absolute URI and then marks the navigation as
            // handled here.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}

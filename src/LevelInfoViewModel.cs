/*
 * Presents one level's statistics to WPF bindings. The constructor copies a LevelInfo and works
 * out win and loss percentages, and each property setter raises PropertyChanged so bound views
 * refresh. Setters are private, so values can change only from inside the class.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ColorsGame
{
    internal class LevelInfoViewModel : INotifyPropertyChanged
    {
        private int _level;
        private int _plays;
        private int _wins;
        private int _timerecord;
        private int _winspercentage;
        private int _lostspercentage;
        public int Level
        {
            get { return _level; }
            private set
            {
                _level = value;
                OnPropertyChange("Level");
            }
        }
        public int Plays
        {
            get { return _plays; }
            private set
            {
                _plays = value;
                OnPropertyChange("Plays");
            }
        }
        public int Wins
        {
            get { return _wins; }
            private set
            {
                _wins = value;
                OnPropertyChange("Wins");
            }
        }
        public int TimeRecord
        {
            get { return _timerecord; }
            private set
            {
                _timerecord = value;
                OnPropertyChange("TimeRecord");
                // FormatedTimeRecord is computed from _timerecord, so listeners are told about it
                // whenever the record changes.
                OnPropertyChange("FormatedTimeRecord");
            }
        }
        public int WinsPercentage
        {
            get { return _winspercentage; }
            private set
            {
                _winspercentage = value;
                OnPropertyChange("WinsPercentage");
            }
        }
        public int LostsPercentage
        {
            get { return _lostspercentage; }
            private set
            {
                _lostspercentage = value;
                OnPropertyChange("LostsPercentage");
            }
        }
        public string FormatedTimeRecord
        {
            get
            {
                // Splits seconds into h:mm:ss. For example, 3725 gives 5 seconds and 62 minutes,
                // which becomes 1 hour and 2 minutes, shown as "1:02:05". Hours are not padded.
                int seconds = _timerecord % 60;
                int minutes = _timerecord / 60;
                int hours = minutes / 60;
                minutes = minutes % 60;
                return string.Format("{0}:{1:D2}:{2:D2}", hours, minutes, seconds);
            }
        }

        public LevelInfoViewModel(LevelInfo info)
        {
            // The fields are set directly, so no change events are raised while the object is
            // being built.
            _level = info.Level;
            _wins = info.Wins;
            _plays = info.TotalPlays;
            _timerecord = info.LowestPlaytime;
            // The zero check avoids dividing by zero, and the cast truncates: 2 wins of 3 plays
            // gives 66, leaving 34 as losses. With no plays the loss figure is 100.
            _winspercentage = _plays == 0 ? 0 : (int)(100.0 * _wins / _plays);
            _lostspercentage = 100 - _winspercentage;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChange(string name)
        {
            // The event is raised only when at least one handler is attached.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}

/*
 * Declares private nested types of the setup form: a jump-target enumeration, two string-field
 * structs for speech recognition entries, and an enumeration that maps names to fixed integers.
 */
using System.Windows.Forms;
using System.Speech.Recognition;
using System.Resources;

namespace ScreenControlPlugin
{
    public partial class ScreenControlSetup : Form
    {
        private enum ScreenJumpType
        {
            /// <summary>
            /// Invalid is -1, so the rest count up from 0: Nothing is 0, Home 1, and so on to
            /// SelfDefined at 6.
            /// </summary>
            Invalid = -1,
            Nothing,
            Home,
            BasicHome,
            PlayingNow,
            Visualisation,
            FullScreen,
            SelfDefined 
        }

        /// <summary>
        /// This is a mutable struct with public fields, so editing a copy taken from a collection
        /// changes nothing until it is stored back.
        /// </summary>
        private struct SpeechRecognitionCommand
        {
            public string Name;
            public string ID;
            public string Command;
        }

        private struct SpeechRecognitionPlugin
        {
            public string Name;
            public string ID;
        }

        /// <summary>
        /// Each value is explicit and the values are not in sequence. Casting an integer that
        /// matches none of them still succeeds, but gives an unnamed value.
        /// </summary>
        private enum Plugins
        {
            Emulators = 7942,
            Extensions = 801,
            HTPCInfo = 7972,
            InfoService = 16000,
            MediaTip = 7980,
            MovingPictures = 96742,
            OnlineVideos = 4755,
            PandoraMusicBox = 82341,
            PowerControl = 7983,
            RadioTime = 25650,
            Rockstar = 47286,
            ScoreCenter = 42000,
            ShowTimes = 7111992,
            SleepControl = 7969,
            Stocks = 7973,
            StreamRadio = 15634330,
            TVSeries = 9811,
            UpdateControl = 7984,
            VoiceMemo = 7985,
            VolumeControl = 7971,
            WorldClock = 7978,
            WorldWeather = 7977,
            YouTube = 29050
        };        
    }
}

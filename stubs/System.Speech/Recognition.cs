// Stand-in of the speech recognizer (System.Speech.Recognition), which Mono does not have. It is
// not a speech engine: it loads the SRGS grammar file it is given and, while recognition runs,
// reads lines of text from its "microphone", the file or named pipe that the SPEECH_INPUT
// environment variable names. Each line that matches one of the grammar's phrases (<item>,
// compared without regard to case) raises SpeechRecognized with that phrase; other lines raise
// nothing. A try speaks by writing a line: echo "go home" >> "$SPEECH_INPUT".
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;

namespace System.Speech.Recognition
{
    public enum RecognizeMode
    {
        Single,
        Multiple
    }

    /// <summary>The phrases of an SRGS grammar file.</summary>
    public class Grammar
    {
        public Grammar(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("g", "http://www.w3.org/2001/06/grammar");
            Culture = document.DocumentElement.GetAttribute("xml:lang");
            Phrases = new List<string>();
            foreach (XmlNode item in document.SelectNodes("//g:item", names))
            {
                Phrases.Add(item.InnerText.Trim());
            }
        }

        internal string Culture { get; private set; }
        internal List<string> Phrases { get; private set; }
    }

    public class RecognitionResult
    {
        internal RecognitionResult(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class SpeechRecognizedEventArgs : EventArgs
    {
        internal SpeechRecognizedEventArgs(RecognitionResult result)
        {
            Result = result;
        }

        public RecognitionResult Result { get; private set; }
    }

    public class SpeechRecognitionEngine : IDisposable
    {
        private readonly CultureInfo culture;
        private readonly List<Grammar> grammars = new List<Grammar>();
        // Events are raised on the thread that created the recognizer when it has a message loop.
        private readonly SynchronizationContext events = SynchronizationContext.Current ?? new SynchronizationContext();
        private string input;
        private volatile bool recognizing;
        private volatile int session;
        private int audioLevel;

        public event EventHandler<SpeechRecognizedEventArgs> SpeechRecognized;

        public SpeechRecognitionEngine(CultureInfo culture)
        {
            this.culture = culture;
        }

        /// <summary>0 while silent, else the length of the last line heard, at most 100.</summary>
        public int AudioLevel
        {
            get { return audioLevel; }
        }

        /// <summary>A grammar must be in the recognizer's language, as with the real engine.</summary>
        public void LoadGrammar(Grammar grammar)
        {
            if (!string.Equals(grammar.Culture, culture.Name, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("The grammar's language " + grammar.Culture + " is not the recognizer's " + culture.Name + ".");
            }
            grammars.Add(grammar);
        }

        /// <summary>The "microphone" is the file or pipe that SPEECH_INPUT names.</summary>
        public void SetInputToDefaultAudioDevice()
        {
            input = Environment.GetEnvironmentVariable("SPEECH_INPUT");
            if (string.IsNullOrEmpty(input))
            {
                throw new InvalidOperationException("No audio input device: SPEECH_INPUT names no file or pipe.");
            }
        }

        public void RecognizeAsync(RecognizeMode mode)
        {
            if (recognizing)
            {
                throw new InvalidOperationException("The recognizer is already recognizing.");
            }
            if (input == null)
            {
                throw new InvalidOperationException("The recognizer has no input.");
            }
            recognizing = true;
            int current = ++session;
            // Only what is written from now on is heard.
            long start = File.Exists(input) ? new FileInfo(input).Length : 0;
            new Thread(() => Listen(mode, current, start)) { IsBackground = true }.Start();
        }

        public void RecognizeAsyncStop()
        {
            recognizing = false;
            audioLevel = 0;
        }

        public void RecognizeAsyncCancel()
        {
            RecognizeAsyncStop();
        }

        public void Dispose()
        {
            RecognizeAsyncStop();
        }

        /// <summary>
        /// Reads the lines written to the input after recognition started. A file is opened for
        /// each look and read on from where the last look ended; a pipe is read as it comes.
        /// </summary>
        private void Listen(RecognizeMode mode, int current, long start)
        {
            long position = start;
            string pending = string.Empty;
            try
            {
                while (recognizing && current == session)
                {
                    string text;
                    using (FileStream stream = new FileStream(input, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        if (stream.CanSeek)
                        {
                            stream.Seek(Math.Min(position, stream.Length), SeekOrigin.Begin);
                        }
                        text = new StreamReader(stream).ReadToEnd();
                        if (stream.CanSeek)
                        {
                            position = stream.Length;
                        }
                    }
                    if (text.Length == 0)
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    pending += text;
                    int end;
                    while ((end = pending.IndexOf('\n')) >= 0 && recognizing && current == session)
                    {
                        string line = pending.Substring(0, end).Trim();
                        pending = pending.Substring(end + 1);
                        audioLevel = Math.Min(100, line.Length);
                        string phrase = Match(line);
                        if (phrase != null)
                        {
                            RecognitionResult result = new RecognitionResult(phrase);
                            events.Post(state => Raise(result, current), null);
                            if (mode == RecognizeMode.Single)
                            {
                                recognizing = false;
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
                if (current == session) recognizing = false;
            }
        }

        private string Match(string line)
        {
            foreach (Grammar grammar in grammars)
            {
                foreach (string phrase in grammar.Phrases)
                {
                    if (string.Equals(phrase, line, StringComparison.OrdinalIgnoreCase))
                    {
                        return phrase;
                    }
                }
            }
            return null;
        }

        private void Raise(RecognitionResult result, int current)
        {
            EventHandler<SpeechRecognizedEventArgs> handler = SpeechRecognized;
            if (handler != null && current == session)
            {
                handler(this, new SpeechRecognizedEventArgs(result));
            }
        }
    }
}

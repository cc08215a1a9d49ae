/*
 * Feeds the recognizer text lines from a file named by SPEECH_INPUT and checks what CoreHandler's
 * recognizer reports. WriteGrammar writes a grammar file tagged with the given language, holding
 * one public rule that accepts any of the given phrases. Recognition is tied to the grammar's
 * language as well as its phrases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Speech.Recognition;
using System.Threading;
using Ralvemex.MPCore;
using Xunit;

public class SpeechTests
{
    static string WriteGrammar(string language, params string[] phrases)
    {
        string file = Path.Combine(TestHost.BaseFolder, "grammar_" + language + ".xml");
        string items = string.Empty;
        foreach (string phrase in phrases) items += "<item>" + phrase + "</item>";
        File.WriteAllText(file, "<grammar xmlns=\"http://www.w3.org/2001/06/grammar\" xml:lang=\"" + language + "\" version=\"1.0\">" +
                                "<rule id=\"Commands\" scope=\"public\"><one-of>" + items + "</one-of></rule></grammar>");
        return file;
    }

    [Fact]
    public void SpokenPhrasesOfTheGrammarAreRecognized()
    {
        TestHost.Init();
        string microphone = Path.Combine(TestHost.BaseFolder, "microphone.txt");
        File.WriteAllText(microphone, "go home\n");
        Environment.SetEnvironmentVariable("SPEECH_INPUT", microphone);
        CoreHandler core = new CoreHandler();
        SpeechRecognitionEngine recognizer = core.InitSpeechRecognizer(CoreHandler.SpeechLanguageType.English, WriteGrammar("en-US", "go home", "stop listening"));
        Assert.NotNull(recognizer);
        List<string> heard = new List<string>();
        // The event handler fills the list and the test reads it, so both lock it.
        recognizer.SpeechRecognized += (sender, e) => { lock (heard) heard.Add(e.Result.Text); };

        core.StartSpeechRecognizer(recognizer);
        Thread.Sleep(300);
        File.AppendAllText(microphone, "hello there\nGo Home\n");
        // Of the three lines the file has held, only one result, "go home", arrives; "hello there"
        // is not in the grammar.
        Assert.True(TestHost.WaitFor(() => { lock (heard) return heard.Count > 0; }, 5));
        // Extra time lets any second result arrive before the list is compared.
        Thread.Sleep(300);
        Assert.Equal(new[] { "go home" }, heard);
        Assert.Equal(7, core.GetSpeechRecognizerVolumeLevel(recognizer));

        core.StopSpeechRecognizer(recognizer);
        // A grammar phrase written after stopping is not heard.
        File.AppendAllText(microphone, "stop listening\n");
        Thread.Sleep(500);
        Assert.Single(heard);
        core.DisposeSpeechRecognizer(recognizer);
    }

    [Fact]
    public void GermanNeedsAGermanGrammar()
    {
        TestHost.Init();
        Environment.SetEnvironmentVariable("SPEECH_INPUT", Path.Combine(TestHost.BaseFolder, "microphone.txt"));
        CoreHandler core = new CoreHandler();
        // A German recognizer rejects an en-US grammar and accepts a de-DE one.
        Assert.Null(core.InitSpeechRecognizer(CoreHandler.SpeechLanguageType.German, WriteGrammar("en-US", "go home")));
        Assert.NotNull(core.InitSpeechRecognizer(CoreHandler.SpeechLanguageType.German, WriteGrammar("de-DE", "nach Hause")));
    }
}

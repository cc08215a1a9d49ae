namespace Ralvemex.MPCore {
	using System;
	using System.Globalization;
	using System.Speech.Recognition;

	public partial class CoreHandler {
		#region Speech recognition
		/// <summary>
		/// Create a recognizer for the language (English: en-US, German: de-DE) with the grammar
		/// file's phrases, listening to the default audio input. Null when that fails.
		/// </summary>
		public SpeechRecognitionEngine InitSpeechRecognizer(SpeechLanguageType language, string grammarFile) {
			SpeechRecognitionEngine recognizer = null;
			try {
				recognizer = new SpeechRecognitionEngine(new CultureInfo(language == SpeechLanguageType.German ? "de-DE" : "en-US"));
				recognizer.LoadGrammar(new Grammar(grammarFile));
				recognizer.SetInputToDefaultAudioDevice();
				return recognizer;
			}
			catch (Exception exception) {
				SetLogMessage("Speech recognizer initialization error.", exception);
				if (recognizer != null) {
					recognizer.Dispose();
				}
				return null;
			}
		}

		/// <summary>
		/// Recognize repeatedly until stopped. A recognizer that already runs goes on.
		/// </summary>
		public void StartSpeechRecognizer(SpeechRecognitionEngine recognizer) {
			if (recognizer != null) {
				try {
					recognizer.RecognizeAsync(RecognizeMode.Multiple);
				}
				catch (InvalidOperationException) {
				}
			}
		}

		public void StopSpeechRecognizer(SpeechRecognitionEngine recognizer) {
			if (recognizer != null) {
				recognizer.RecognizeAsyncCancel();
			}
		}

		public void DisposeSpeechRecognizer(SpeechRecognitionEngine recognizer) {
			if (recognizer != null) {
				recognizer.RecognizeAsyncCancel();
				recognizer.Dispose();
			}
		}

		public int GetSpeechRecognizerVolumeLevel(SpeechRecognitionEngine recognizer) {
			return recognizer != null ? recognizer.AudioLevel : 0;
		}

		/// <summary>
		/// Open the system's speech recognition settings.
		/// </summary>
		public void StartSpeechRecognitionConfiguration() {
			StartProcess("control.exe", "/name Microsoft.SpeechRecognition");
		}
		#endregion
	}
}

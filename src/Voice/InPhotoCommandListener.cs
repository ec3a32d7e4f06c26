/*
 * Turns recognized phrases into one of three events; the single instance starts the recognizer
 * when the type is first used.
 */
namespace Mars.inPhoto.Voice
{
    using System;

    using Common.Tools;
    using Stubs;

    internal class InPhotoCommandListener
    {
        private InPhotoCommandListener() => SpeechRecognizer.Listen(OnSpeechRecognized);

        public event EventHandler<EventArgs<string>> CaptureToTwain, CaptureToFile, UpdateAeAf;

        public static bool SpeechRecognitionAvailable => SpeechRecognizer.Installed;

        public static InPhotoCommandListener Instance { get; } = new InPhotoCommandListener();

        internal void OnSpeechRecognized(string phrase)
        {
            // Only exact lowercase matches count; any other phrase, or an event with no handlers,
            // raises nothing.
            var command = phrase == "capture to twain" ? CaptureToTwain
                : phrase == "capture to file" ? CaptureToFile
                : phrase == "update exposure and focus" ? UpdateAeAf : null;
            command?.Invoke(this, new EventArgs<string>(phrase));
        }
    }
}

/*
 * Speaks an attention message before a shot, with a static on/off switch that defaults to on and
 * availability tied to speech output.
 */
namespace Mars.inPhoto.Voice
{
    using Stubs;

    internal class Informant
    {
        public static bool Available => SpeechOutput.Installed;

        public static bool Enabled { get; set; } = true;

        public static Informant Instance { get; } = new Informant();

        public void Execute() => SpeechOutput.Speak("Attention. Look into the camera. Shooting.");

        public void Reset() => SpeechOutput.Stop();
    }
}

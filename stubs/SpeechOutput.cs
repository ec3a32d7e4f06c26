// Stand-in for the informant's speech output: writes what it would say to stdout.
namespace Mars.inPhoto.Stubs
{
    using System;

    internal static class SpeechOutput
    {
        public static bool Installed => true;

        public static void Speak(string text) => Console.WriteLine("Informant says: " + text);

        public static void Stop() => Console.WriteLine("Informant stopped");
    }
}

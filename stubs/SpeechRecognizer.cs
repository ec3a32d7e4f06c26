// Stand-in for the speech recognizer: each line on stdin is one recognized phrase.
namespace Mars.inPhoto.Stubs
{
    using System;
    using System.Threading;

    internal static class SpeechRecognizer
    {
        public static bool Installed => true;

        public static void Listen(Action<string> recognized)
        {
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    recognized(line);
                }
            }) { IsBackground = true }.Start();
        }
    }
}

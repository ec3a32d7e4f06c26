/*
 * Three commands the form offers, each paired with a flag saying whether it may run.
 */
namespace Mars.inPhoto.UI
{
    internal interface IUICommandsHandler
    {
        bool IsCaptureToTwainEnabled { get; }

        bool IsCaptureToFileEnabled { get; }

        bool IsUpdateAeAfEnabled { get; }

        void CaptureToTwain();

        void CaptureToFile();

        void UpdateAeAf();
    }
}

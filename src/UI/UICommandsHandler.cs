/*
 * Runs the form's commands against the camera. A capture runs the informant, waits three seconds
 * on the scheduler, takes the picture, resets the informant and hands the bitmap to TWAIN or to a
 * PNG file. While a capture is pending, all three commands report disabled.
 */
namespace Mars.inPhoto.UI
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;

    using Common.Logging;
    using Core.Services;
    using Stubs;

    internal class UICommandsHandler : IUICommandsHandler
    {
        private readonly Camera camera = new Camera();
        private readonly TwainClient twain = new TwainClient();
        private readonly IVoiceService voice;
        private readonly IScheduler scheduler;
        private bool capturing;

        public UICommandsHandler(IVoiceService voice, IScheduler scheduler)
        {
            this.voice = voice;
            this.scheduler = scheduler;
        }

        public bool IsCaptureToTwainEnabled => !capturing;

        public bool IsCaptureToFileEnabled => !capturing;

        public bool IsUpdateAeAfEnabled => !capturing;

        public void CaptureToTwain() => Capture(twain.Receive);

        public void CaptureToFile() => Capture(photo =>
        {
            // CreateDirectory also returns the folder when it already exists, so repeated saves
            // work; the file name is the current DateTime tick count.
            var file = Directory.CreateDirectory("photos").FullName + "/" + DateTime.Now.Ticks + ".png";
            photo.Save(file, ImageFormat.Png);
            Log.Info("Photo saved to " + file);
        });

        public void UpdateAeAf() => camera.UpdateAeAf();

        private void Capture(Action<Bitmap> deliver)
        {
            capturing = true;
            voice.RunInformant();
            // The timer uses the given scheduler, so under a test scheduler the picture is taken
            // only once virtual time has passed three seconds.
            Observable.Timer(TimeSpan.FromSeconds(3), scheduler).Subscribe(_ =>
            {
                var photo = camera.TakePicture();
                voice.ResetInformant();
                deliver(photo);
                capturing = false;
            });
        }
    }
}

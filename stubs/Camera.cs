// Stand-in for the camera: the picture is blank, AE/AF is only reported.
namespace Mars.inPhoto.Stubs
{
    using System;
    using System.Drawing;

    internal class Camera
    {
        public Bitmap TakePicture() => new Bitmap(640, 480);

        public void UpdateAeAf() => Console.WriteLine("Camera: auto exposure and focus updated");
    }
}

// Stand-in for the TWAIN client, which receives the photo: it reports what arrives.
namespace Mars.inPhoto.Stubs
{
    using System;
    using System.Drawing;

    internal class TwainClient
    {
        public void Receive(Bitmap photo) => Console.WriteLine("TWAIN client received a {0}x{1} photo", photo.Width, photo.Height);
    }
}

/*
 * Voice features: attach a countdown control to an anchor, start, and run or reset the informant.
 */
namespace Mars.inPhoto.Core.Services
{
    using System.Windows.Forms;

    internal interface IVoiceService
    {
        void AddCountDownControl(Control parent, Control anchorControl);

        void Start();

        void RunInformant();

        void ResetInformant();
    }
}

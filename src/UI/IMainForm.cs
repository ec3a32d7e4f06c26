/*
 * Lets services show a status line without depending on the form.
 */
namespace Mars.inPhoto.UI
{
    internal interface IMainForm
    {
        void UpdateStatus(string status);
    }
}

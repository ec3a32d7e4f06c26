/*
 * Takes a status update as a function that yields the text.
 */
namespace Mars.inPhoto.Core.Services
{
    using System;

    internal interface IStatusService
    {
        void Update(Func<string> status);
    }
}

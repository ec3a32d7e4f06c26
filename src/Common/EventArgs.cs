/*
 * Carries one typed value as event data, readable through Data.
 */
namespace Mars.inPhoto.Common.Tools
{
    using System;

    internal class EventArgs<T> : EventArgs
    {
        public EventArgs(T data) => Data = data;

        public T Data { get; }
    }
}

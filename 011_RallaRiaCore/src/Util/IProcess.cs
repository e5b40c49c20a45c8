/*
 * Abstracts a started process that can be waited on until it exits, which returns an int, and then
 * disposed.
 */
using System;

namespace RallaRia.Core.Util
{
    public interface IProcess : IDisposable 
    {
        int WaitForExit();
    }
}

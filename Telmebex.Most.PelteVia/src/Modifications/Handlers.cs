/*
 * Groups the four modification handlers built together so they can be passed around and disposed
 * as one unit, though disposal reaches only the selector.
 */
using System;

namespace Telmebex.Most.PelteVia.Modifications
{
    public class Handlers : IDisposable
    {
        public Handler.Selector Selector;
        public Handler.StateProcessor StateProcessor;
        public Handler.Install Install;
        public Handler.StateMaker StateMaker;

        public void Dispose()
        {
            Selector.Dispose();
        }
    }
}

/*
 * List of disposable items whose Dispose disposes each item in list order; the items stay in the
 * list afterwards.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class DisposableList<T> : List<T>, IDisposable 
                       where T : IDisposable
    {
        public DisposableList() : base() { }

        public DisposableList(IEnumerable<T> collection) : base(collection) { }

        public void Dispose()
        {
            foreach (var item in this)
            {
                item.Dispose();
            }
        }
    }
}

/*
 * Dictionary that disposes whatever its entries hold. Dispose passes each key/value pair to the
 * selector given at construction and disposes the IDisposable it returns, skipping null results.
 * Entries are not removed, so the selector alone decides what is released.
 */
using System.Collections.Generic;
using System;

namespace Brimeto.Ag.FarmModel
{
    public class DisposableDictionary<TKey, TValue> 
                      : Dictionary<TKey, TValue>, IDisposable
    {
        private readonly Func<KeyValuePair<TKey, TValue>, IDisposable> selector;

        public DisposableDictionary(Func<KeyValuePair<TKey, TValue>, IDisposable> selector)
        {
            this.selector = selector;
        }

        public void Dispose()
        {
            foreach (var item in this)
            {
                var disposable = selector(item);
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}

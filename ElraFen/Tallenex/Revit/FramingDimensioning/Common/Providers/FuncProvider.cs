/*
 * Wraps a function as an IProvider<T>, calling it anew on every Provide, so nothing is cached.
 */
using ElraFen.Common.ValueProviders.Interfaces;
using System;

namespace Tallenex.Revit.FramingDimensioning.Common.Providers
{
    public class FuncProvider<T>
        : IProvider<T>
    {
        private readonly Func<T> _itemProvider;

        public FuncProvider(Func<T> itemProvider)
        {
            _itemProvider = itemProvider;
        }
        /// <summary>
        /// Virtual, so subclasses may override how the value is obtained.
        /// </summary>
        public virtual T Provide()
        {
            return _itemProvider.Invoke();
        }
    }
}

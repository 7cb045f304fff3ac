/*
 * ViewModelBase gives every view model the shared FACoreModel singleton and a CompositeDisposable
 * that its Dispose empties, ending all subscriptions added to it. WpfContext runs an action
 * synchronously on the application's dispatcher thread.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using FenveLia.FA9600.Core.Models;

namespace FenveLia.FA9600.Core.Base
{
    public abstract class ViewModelBase : IDisposable
    {
        protected FACoreModel CoreModel => FACoreModel.Instance;

        protected CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public void Dispose()
        {
            Disposable.Dispose();
        }
    }

    public class WpfContext
    {
        /// <summary>
        /// UIスレッドで実行する
        /// </summary>
        public void Invoke(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }
    }
}

/*
 * Turns a collection's CollectionChanged event into an observable: each subscriber gets its own
 * handler that forwards every change's event args, and the handler is removed on dispose.
 */
using System.Collections.Specialized;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace System.Collections.ObjectModel;

internal class RxObservableCollectionEvents<T>
{
    private readonly ObservableCollection<T> _data;

    public RxObservableCollectionEvents(ObservableCollection<T> data)
    {
        _data = data;
    }

    /// <summary>
    /// The handler is attached only on subscribe, never when this property is read.
    /// </summary>
    public IObservable<NotifyCollectionChangedEventArgs> CollectionChanged =>
        Observable.Create<NotifyCollectionChangedEventArgs>(obs =>
        {
            NotifyCollectionChangedEventHandler handler = (sender, e) => obs.OnNext(e);
            _data.CollectionChanged += handler;
            return Disposable.Create(() => _data.CollectionChanged -= handler);
        });
}

using System.Reactive.Disposables;
using ReactiveUI;

namespace Zaltetor;

/// <summary>
/// Base of the program's view models. [Reactive] setters call OnPropertyChanged (woven), which
/// feeds ReactiveUI's own change stream.
/// </summary>
public class ViewModel : ReactiveObject, IDisposable
{
    protected CompositeDisposable CompositeDisposable { get; } = new();

    protected void OnPropertyChanged(string propertyName) => this.RaisePropertyChanged(propertyName);

    public void Dispose() => CompositeDisposable.Dispose();
}

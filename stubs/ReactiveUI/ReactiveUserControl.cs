// Stand-in for ReactiveUI.WPF's ReactiveUserControl<T> (not served): a UserControl whose ViewModel
// ReactiveUI can watch, activated while the control is loaded so that WhenActivated blocks run.
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Splat;

[assembly: XmlnsDefinition("http://reactiveui.net", "ReactiveUI")]

namespace ReactiveUI;

public class ReactiveUserControl<TViewModel> : UserControl, IViewFor<TViewModel>, INotifyPropertyChanged
    where TViewModel : class
{
    public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
        nameof(ViewModel), typeof(TViewModel), typeof(ReactiveUserControl<TViewModel>),
        new PropertyMetadata(null, (d, _) => ((ReactiveUserControl<TViewModel>)d).OnPropertyChanged(nameof(ViewModel))));

    static ReactiveUserControl() => LoadedActivationFetcher.Register();

    public TViewModel? ViewModel
    {
        get => (TViewModel?)GetValue(ViewModelProperty);
        set => SetValue(ViewModelProperty, value);
    }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = (TViewModel?)value;
    }

    /// <summary>
    /// ReactiveUI's own ReactiveUserControl does not implement INotifyPropertyChanged; this stub
    /// raises PropertyChanged for ViewModel from the dependency property's change callback.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}

/// <summary>
/// A view is active while it is loaded.
/// </summary>
public class LoadedActivationFetcher : IActivationForViewFetcher
{
    private static int _registered;

    public static void Register()
    {
        if (Interlocked.Exchange(ref _registered, 1) == 0)
            Locator.CurrentMutable.Register(() => new LoadedActivationFetcher(), typeof(IActivationForViewFetcher));
    }

    public int GetAffinityForView(Type view) => typeof(FrameworkElement).IsAssignableFrom(view) ? 10 : 0;

    public IObservable<bool> GetActivationForView(IActivatableView view)
    {
        var element = (FrameworkElement)view;
        var loaded = Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(h => element.Loaded += h, h => element.Loaded -= h).Select(_ => true);
        var unloaded = Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(h => element.Unloaded += h, h => element.Unloaded -= h).Select(_ => false);
        return loaded.Merge(unloaded).StartWith(element.IsLoaded).DistinctUntilChanged();
    }
}

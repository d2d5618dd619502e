using System.Reactive.Disposables;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Zaltetor;

/// <summary>
/// A pane that can go back to the pane it was opened from.
/// </summary>
public interface IBackNavigatingVM : IReactiveObject
{
    ViewModel? NavigateBackTarget { get; set; }

    IObservable<bool> IsBackEnabled { get; }
}

/// <summary>
/// Base of back-navigating panes: Back makes NavigateBackTarget the main window's ActivePane.
/// </summary>
public class BackNavigatingVM : ViewModel, IBackNavigatingVM
{
    [Reactive] public ViewModel? NavigateBackTarget { get; set; }

    [Reactive] public bool IsActive { get; private set; }

    public IObservable<bool> IsBackEnabled { get; }

    public ICommand BackCommand { get; }

    public BackNavigatingVM(MainWindowVM mainWindowVM, IObservable<bool>? isBackEnabled = null)
    {
        IsBackEnabled = isBackEnabled ?? System.Reactive.Linq.Observable.Return(true);
        BackCommand = ReactiveCommand.Create(() => { mainWindowVM.ActivePane = NavigateBackTarget; }, this.ConstructCanNavigateBack());
        this.ConstructIsActive(mainWindowVM).Subscribe(active => IsActive = active).DisposeWith(CompositeDisposable);
    }
}

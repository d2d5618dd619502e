/*
 * Builds two observables for back-navigating view models: one is true while a back target is set
 * and back navigation is enabled; the other is true while this instance is the main window's
 * active pane.
 */
using System;
using System.Reactive.Linq;

namespace Zaltetor;

public static class IBackNavigatingVMExt
{
    public static IObservable<bool> ConstructCanNavigateBack(this IBackNavigatingVM vm)
    {
        return vm.WhenAny(x => x.NavigateBackTarget)
            .CombineLatest(vm.IsBackEnabled, (target, enabled) => target != null && enabled);
    }

    public static IObservable<bool> ConstructIsActive(this IBackNavigatingVM vm, MainWindowVM mwvm)
    {
        return mwvm.WhenAny(x => x.ActivePane)
            .Select(x => ReferenceEquals(vm, x));
    }
}

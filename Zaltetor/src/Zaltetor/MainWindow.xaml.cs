using System.Windows;
using ReactiveUI;

namespace Zaltetor;

public partial class MainWindow : Window
{
    public MainWindow(MainWindowVM mainWindowVM)
    {
        InitializeComponent();
        DataContext = mainWindowVM;

        // Shows the active pane through the view registered for its view model.
        mainWindowVM.WhenAny(x => x.ActivePane).Subscribe(pane =>
        {
            var view = pane == null ? null : ViewLocator.Current.ResolveView(pane);
            if (view != null)
                view.ViewModel = pane;
            PaneHost.Content = view;
        });
    }
}

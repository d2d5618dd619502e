/*
 * Connects a WPF view to its ReactiveUI view model for an installation step that has failed. It
 * shows the step's progress, time, operation, error type, message, file path and full details as
 * text, hides the file path panel and the Skip button when the view model says they don't apply,
 * and wires six buttons to view model commands.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;

namespace Zaltetor;

/// <summary>
/// Interaction logic for InstallationInterventionView.xaml
/// </summary>
public partial class InstallationInterventionView
{
    public InstallationInterventionView()
    {
        InitializeComponent();

        // All bindings are created on activation and added to the disposables group, so they are
        // torn down on deactivation and are not stacked again when the view is reactivated.
        this.WhenActivated(disposables =>
        {
            // One-way bindings only copy view model values into the text blocks; edits in the view
            // never flow back.
            this.OneWayBind(ViewModel, vm => vm.StepProgress, v => v.StepProgressText.Text)!.DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.Timestamp, v => v.TimestampText.Text)!.DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.StepName, v => v.StepNameText.Text)!.DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.OperationDescription, v => v.OperationText.Text)!.DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.ErrorType, v => v.ErrorTypeText.Text)!.DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.ErrorMessage, v => v.ErrorMessageText.Text)!.DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.FilePath, v => v.FilePathText.Text)!.DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.FullErrorDetails, v => v.FullErrorDetailsText.Text)!.DisposeWith(disposables);

            // Collapsed, unlike Hidden, also removes the panel's layout space when there is no
            // file path.
            this.WhenAnyValue(v => v.ViewModel.HasFilePath)
                .Select(hasPath => hasPath ? Visibility.Visible : Visibility.Collapsed)
                .BindTo(this, v => v.FilePathPanel.Visibility)
                .DisposeWith(disposables);

            // Only visibility is set here; the Skip button's command is bound separately below.
            this.WhenAnyValue(v => v.ViewModel.CanSkip)
                .Select(canSkip => canSkip ? Visibility.Visible : Visibility.Collapsed)
                .BindTo(this, v => v.SkipButton.Visibility)
                .DisposeWith(disposables);

            // Each button runs the matching view model command when clicked.
            this.BindCommand(ViewModel, vm => vm.RetryCommand, v => v.RetryButton).DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.SkipCommand, v => v.SkipButton).DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.AbortCommand, v => v.AbortButton).DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.CopyToClipboardCommand, v => v.CopyButton).DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.ExportLogCommand, v => v.ExportButton).DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.OpenLogFolderCommand, v => v.OpenLogsButton).DisposeWith(disposables);
        });
    }
}

/*
 * Shows a batch step's progress, success and failure counts and failed items by binding a
 * BatchedInterventionVM to the control's text blocks, list and buttons. Bulk actions run through
 * view-model commands, while per-item retry and skip go through click handlers that act on the
 * item stored in the clicked button's Tag.
 */
using System.Reactive.Disposables;
using System.Windows;
using ReactiveUI;

namespace Zaltetor;

public partial class BatchedInterventionView : ReactiveUserControl<BatchedInterventionVM>
{
    public BatchedInterventionView()
    {
        InitializeComponent();
        
        // Bindings are created on each activation and disposed with the disposables on
        // deactivation, so re-showing the control does not stack duplicate subscriptions.
        this.WhenActivated(disposables =>
        {
            // Progress info
            this.OneWayBind(ViewModel, vm => vm.StepProgress, v => v.StepProgressText.Text)
                .DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.Timestamp, v => v.TimestampText.Text)
                .DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.StepName, v => v.StepNameText.Text)
                .DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.BatchDescription, v => v.BatchDescriptionText.Text)
                .DisposeWith(disposables);

            // Summary
            this.OneWayBind(ViewModel, vm => vm.Summary, v => v.SummaryText.Text)
                .DisposeWith(disposables);
            // The counts are turned into text with ToString because the target Text property is a
            // string; 3 shows as "3".
            this.OneWayBind(ViewModel, vm => vm.SucceededItems, v => v.SucceededCountText.Text, count => count.ToString())
                .DisposeWith(disposables);
            this.OneWayBind(ViewModel, vm => vm.FailedItems, v => v.FailedCountText.Text, count => count.ToString())
                .DisposeWith(disposables);
            
            // Error items list
            this.OneWayBind(ViewModel, vm => vm.ErrorItems, v => v.ErrorListView.ItemsSource)
                .DisposeWith(disposables);
            
            // Action buttons
            this.BindCommand(ViewModel, vm => vm.RetryAllCommand, v => v.RetryAllButton)
                .DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.SkipAllFailedCommand, v => v.SkipAllButton)
                .DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.AbortCommand, v => v.AbortButton)
                .DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.CopyToClipboardCommand, v => v.CopyButton)
                .DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.ExportLogCommand, v => v.ExportButton)
                .DisposeWith(disposables);
            this.BindCommand(ViewModel, vm => vm.OpenLogFolderCommand, v => v.OpenLogsButton)
                .DisposeWith(disposables);
        });
    }
    
    /// <summary>
    /// Clicks from a non-Button sender, or a button whose Tag is not a BatchedErrorItemVM, are
    /// ignored; no further condition is checked before retrying.
    /// </summary>
    private void RetryItem_Click(object sender, RoutedEventArgs e)
    {
        if (sender is System.Windows.Controls.Button button && 
            button.Tag is BatchedErrorItemVM item)
        {
            item.SetRetry();
        }
    }
    
    /// <summary>
    /// Unlike retry, skipping also requires CanSkip, so an item that cannot be skipped stays
    /// unchanged when clicked.
    /// </summary>
    private void SkipItem_Click(object sender, RoutedEventArgs e)
    {
        if (sender is System.Windows.Controls.Button button && 
            button.Tag is BatchedErrorItemVM item && 
            item.CanSkip)
        {
            item.SetSkip();
        }
    }
}

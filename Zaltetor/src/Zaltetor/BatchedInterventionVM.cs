using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Zaltetor.DTOs.Interventions;
using Zaltetor.Paths.IO;
using Zaltetor.Services.OSIntegrated;

namespace Zaltetor;

/// <summary>
/// View model for the batched installation error panel: one row per failed item, answered one by
/// one or all at once. The batch is submitted as soon as every item has an answer.
/// </summary>
public class BatchedInterventionVM : ViewModel
{
    private readonly ILogger<BatchedInterventionVM> _logger;
    private readonly Configuration _configuration;
    private BatchedInstallationErrorIntervention? _currentIntervention;

    [Reactive] public string StepProgress { get; set; } = string.Empty;
    [Reactive] public string Timestamp { get; set; } = string.Empty;
    [Reactive] public string StepName { get; set; } = string.Empty;
    [Reactive] public string BatchDescription { get; set; } = string.Empty;
    [Reactive] public string Summary { get; set; } = string.Empty;
    [Reactive] public int SucceededItems { get; set; }
    [Reactive] public int FailedItems { get; set; }

    public ObservableCollection<BatchedErrorItemVM> ErrorItems { get; } = new();

    public ICommand RetryAllCommand { get; }
    public ICommand SkipAllFailedCommand { get; }
    public ICommand AbortCommand { get; }
    public ICommand CopyToClipboardCommand { get; }
    public ICommand ExportLogCommand { get; }
    public ICommand OpenLogFolderCommand { get; }

    public BatchedInterventionVM(ILogger<BatchedInterventionVM> logger, Configuration configuration)
    {
        _logger = logger;
        _configuration = configuration;

        RetryAllCommand = ReactiveCommand.Create(() => Answer(i => i.RetryAll(), "retry all failed items"));
        SkipAllFailedCommand = ReactiveCommand.Create(() => Answer(i => i.SkipAllFailed(), "skip all skippable failed items"));
        AbortCommand = ReactiveCommand.Create(() => Answer(i => i.Abort(), "abort installation"));
        CopyToClipboardCommand = ReactiveCommand.Create(ExecuteCopyToClipboard);
        ExportLogCommand = ReactiveCommand.Create(ExecuteExportLog);
        OpenLogFolderCommand = ReactiveCommand.Create(() => UIUtils.OpenFolder(_configuration.LogLocation));
    }

    public void SetIntervention(BatchedInstallationErrorIntervention intervention)
    {
        _currentIntervention = intervention;
        StepProgress = $"Step {intervention.StepNumber} of {intervention.TotalSteps}";
        Timestamp = intervention.Timestamp.ToString("HH:mm:ss");
        StepName = intervention.StepName;
        BatchDescription = intervention.BatchDescription;
        Summary = intervention.GetSummary();
        SucceededItems = intervention.SucceededItems;
        FailedItems = intervention.FailedItems;
        ErrorItems.Clear();
        foreach (var error in intervention.Errors)
            ErrorItems.Add(new BatchedErrorItemVM(this, error));
    }

    public void ClearIntervention()
    {
        _currentIntervention = null;
        StepProgress = string.Empty;
        Timestamp = string.Empty;
        StepName = string.Empty;
        BatchDescription = string.Empty;
        Summary = string.Empty;
        SucceededItems = 0;
        FailedItems = 0;
        ErrorItems.Clear();
    }

    /// <summary>
    /// Records one item's answer; the last answer submits the batch.
    /// </summary>
    internal void SetItemResponse(BatchedErrorItem item, InterventionResponse response) =>
        Answer(i => i.SetItemResponse(item.Id, response), $"{response} {item.ItemDescription}");

    /// <summary>
    /// Applies an answer to the open batch, then submits it once every item has an answer.
    /// </summary>
    private void Answer(Action<BatchedInstallationErrorIntervention> answer, string choice)
    {
        if (_currentIntervention == null || _currentIntervention.Handled)
            return;
        _logger.LogInformation("User chose to {Choice}", choice);
        answer(_currentIntervention);
        if (!_currentIntervention.Handled && _currentIntervention.Errors.All(e => e.Response != null))
            _currentIntervention.SubmitResponses();
    }

    private void ExecuteCopyToClipboard()
    {
        // Another process can hold the clipboard open; the failure is logged instead of escaping
        // the command.
        try
        {
            System.Windows.Clipboard.SetText(_currentIntervention?.GetFormattedDetails() ?? string.Empty);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to copy error details to clipboard");
        }
    }

    private void ExecuteExportLog()
    {
        try
        {
            var filename = _configuration.LogLocation.Combine($"batched-intervention-error-{DateTime.Now:yyyy-MM-dd-HH-mm-ss}.txt");
            filename.WriteAllText(_currentIntervention?.GetFormattedDetails() ?? string.Empty);
            _logger.LogInformation("Error details exported to {Path}", filename);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to export error details");
        }
    }
}

/// <summary>
/// One failed item of a batch, shown as a row with its own Retry and Skip.
/// </summary>
public class BatchedErrorItemVM
{
    private readonly BatchedInterventionVM _parent;

    public BatchedErrorItem Item { get; }

    public bool CanSkip => Item.CanSkip;

    public BatchedErrorItemVM(BatchedInterventionVM parent, BatchedErrorItem item)
    {
        _parent = parent;
        Item = item;
    }

    public void SetRetry() => _parent.SetItemResponse(Item, InterventionResponse.Retry);

    /// <summary>
    /// Throws for an item that cannot be skipped, leaving the batch open.
    /// </summary>
    public void SetSkip() => _parent.SetItemResponse(Item, InterventionResponse.Skip);

    public override string ToString() =>
        string.IsNullOrEmpty(Item.FilePath)
            ? $"{Item.ItemDescription}: {Item.ErrorType}: {Item.ErrorMessage}"
            : $"{Item.ItemDescription} ({Item.FilePath}): {Item.ErrorType}: {Item.ErrorMessage}";
}

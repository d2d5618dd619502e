using System;
using System.Reactive.Disposables;
using System.Windows.Input;
using DynamicData.Binding;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Zaltetor.DTOs.Interventions;
using Zaltetor.Paths;
using Zaltetor.Paths.IO;
using Zaltetor.Services.OSIntegrated;

namespace Zaltetor;

/// <summary>
/// View model for the Installation Intervention panel.
/// Displays installation failures with options to Retry, Skip, or Abort.
/// </summary>
public class InstallationInterventionVM : ViewModel
{
    private readonly ILogger<InstallationInterventionVM> _logger;
    private readonly Configuration _configuration;
    private InstallationErrorIntervention? _currentIntervention;

    /// <summary>
    /// Name of the current installation step.
    /// </summary>
    [Reactive] public string StepName { get; set; }

    /// <summary>
    /// Progress indicator (e.g., "Step 3 of 8").
    /// </summary>
    [Reactive] public string StepProgress { get; set; }

    /// <summary>
    /// Description of what operation failed.
    /// </summary>
    [Reactive] public string OperationDescription { get; set; }

    /// <summary>
    /// Type of error that occurred.
    /// </summary>
    [Reactive] public string ErrorType { get; set; }

    /// <summary>
    /// Simple error message for display.
    /// </summary>
    [Reactive] public string ErrorMessage { get; set; }

    /// <summary>
    /// Full error details including stack trace for expansion.
    /// </summary>
    [Reactive] public string FullErrorDetails { get; set; }

    /// <summary>
    /// File path involved in the error, if any.
    /// </summary>
    [Reactive] public string? FilePath { get; set; }

    /// <summary>
    /// Whether the file path should be displayed.
    /// </summary>
    [Reactive] public bool HasFilePath { get; set; }

    /// <summary>
    /// Whether the skip option is available.
    /// </summary>
    [Reactive] public bool CanSkip { get; set; }

    /// <summary>
    /// Timestamp of when the error occurred.
    /// </summary>
    [Reactive] public string Timestamp { get; set; }

    /// <summary>
    /// Command to retry the failed operation.
    /// </summary>
    public ICommand RetryCommand { get; }

    /// <summary>
    /// Command to skip the failed operation and continue.
    /// </summary>
    public ICommand SkipCommand { get; }

    /// <summary>
    /// Command to abort the installation entirely.
    /// </summary>
    public ICommand AbortCommand { get; }

    /// <summary>
    /// Command to copy error details to clipboard.
    /// </summary>
    public ICommand CopyToClipboardCommand { get; }

    /// <summary>
    /// Command to export error details to a file.
    /// </summary>
    public ICommand ExportLogCommand { get; }

    /// <summary>
    /// Command to open the log folder.
    /// </summary>
    public ICommand OpenLogFolderCommand { get; }

    public InstallationInterventionVM(
        ILogger<InstallationInterventionVM> logger,
        Configuration configuration)
    {
        _logger = logger;
        _configuration = configuration;

        // Initialize defaults
        StepName = string.Empty;
        StepProgress = string.Empty;
        OperationDescription = string.Empty;
        ErrorType = string.Empty;
        ErrorMessage = string.Empty;
        FullErrorDetails = string.Empty;
        Timestamp = string.Empty;

        // Initialize commands
        RetryCommand = ReactiveCommand.Create(ExecuteRetry);
        // Skip is enabled only while CanSkip is true, so clearing the intervention also disables
        // it.
        SkipCommand = ReactiveCommand.Create(ExecuteSkip, this.WhenAnyValue(x => x.CanSkip));
        AbortCommand = ReactiveCommand.Create(ExecuteAbort);
        CopyToClipboardCommand = ReactiveCommand.Create(ExecuteCopyToClipboard);
        ExportLogCommand = ReactiveCommand.Create(ExecuteExportLog);
        OpenLogFolderCommand = ReactiveCommand.Create(ExecuteOpenLogFolder);
    }

    /// <summary>
    /// Sets the current intervention and populates all properties from it.
    /// </summary>
    public void SetIntervention(InstallationErrorIntervention intervention)
    {
        // Commands act only on the stored intervention, so replacing it before the previous one is
        // handled leaves the previous one unanswered by this view model.
        _currentIntervention = intervention;

        StepName = intervention.StepName;
        // A step number of 3 with 8 total steps reads "Step 3 of 8".
        StepProgress = $"Step {intervention.StepNumber} of {intervention.TotalSteps}";
        OperationDescription = intervention.OperationDescription;
        ErrorType = intervention.ErrorType;
        ErrorMessage = intervention.ErrorMessage;
        FilePath = intervention.FilePath;
        // A null or empty path hides the file row, matching the report, which omits the File line
        // in the same cases.
        HasFilePath = !string.IsNullOrEmpty(intervention.FilePath);
        CanSkip = intervention.CanSkip;
        // Only the time of day is shown; the copied or exported report carries the full date.
        Timestamp = intervention.Timestamp.ToString("HH:mm:ss");

        // Build full error details for expansion
        FullErrorDetails = FormatErrorDetails(intervention);
    }

    /// <summary>
    /// Clears the current intervention.
    /// </summary>
    public void ClearIntervention()
    {
        // With no intervention, Retry, Skip and Abort become no-ops, and copy or export produce
        // empty text.
        _currentIntervention = null;
        StepName = string.Empty;
        StepProgress = string.Empty;
        OperationDescription = string.Empty;
        ErrorType = string.Empty;
        ErrorMessage = string.Empty;
        FullErrorDetails = string.Empty;
        FilePath = null;
        HasFilePath = false;
        CanSkip = false;
        Timestamp = string.Empty;
    }

    /// <summary>
    /// Formats error details for display.
    /// </summary>
    private static string FormatErrorDetails(InstallationErrorIntervention intervention)
    {
        // This expanded panel text holds only the exception parts; step, operation and file appear
        // only in the full report.
        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"Error Type: {intervention.ErrorType}");
        sb.AppendLine($"Message: {intervention.ErrorMessage}");

        // Inner exception and stack trace sections are added only when present, each after a blank
        // line.
        if (!string.IsNullOrEmpty(intervention.InnerExceptionMessage))
        {
            sb.AppendLine();
            sb.AppendLine($"Inner Exception: {intervention.InnerExceptionMessage}");
        }

        if (!string.IsNullOrEmpty(intervention.StackTrace))
        {
            sb.AppendLine();
            sb.AppendLine("Stack Trace:");
            sb.AppendLine(intervention.StackTrace);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Formats all intervention details for copying/export.
    /// </summary>
    private string FormatFullDetails()
    {
        // Returns an empty string rather than null, so copy and export still run, yielding an
        // empty clipboard or an empty file.
        if (_currentIntervention == null)
            return string.Empty;

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"=== Zaltetor Installation Error Report ===");
        sb.AppendLine();
        sb.AppendLine($"Timestamp: {_currentIntervention.Timestamp:yyyy-MM-dd HH:mm:ss}");
        sb.AppendLine($"Step: {_currentIntervention.StepName} ({_currentIntervention.StepNumber}/{_currentIntervention.TotalSteps})");
        sb.AppendLine($"Operation: {_currentIntervention.OperationDescription}");

        if (!string.IsNullOrEmpty(_currentIntervention.FilePath))
        {
            sb.AppendLine($"File: {_currentIntervention.FilePath}");
        }

        sb.AppendLine($"Can Skip: {_currentIntervention.CanSkip}");
        sb.AppendLine();
        sb.AppendLine("--- Exception Details ---");
        sb.AppendLine($"Type: {_currentIntervention.ErrorType}");
        sb.AppendLine($"Message: {_currentIntervention.ErrorMessage}");

        if (!string.IsNullOrEmpty(_currentIntervention.InnerExceptionMessage))
        {
            sb.AppendLine();
            sb.AppendLine($"Inner Exception: {_currentIntervention.InnerExceptionMessage}");
        }

        if (!string.IsNullOrEmpty(_currentIntervention.StackTrace))
        {
            sb.AppendLine();
            sb.AppendLine("Stack Trace:");
            sb.AppendLine(_currentIntervention.StackTrace);
        }

        return sb.ToString();
    }

    private void ExecuteRetry()
    {
        // Once the intervention is Handled, later clicks do nothing, so a double click cannot
        // answer it twice.
        if (_currentIntervention != null && !_currentIntervention.Handled)
        {
            _logger.LogInformation("User chose to retry operation: {Operation}", OperationDescription);
            _currentIntervention.Retry();
        }
    }

    private void ExecuteSkip()
    {
        // CanSkip is checked again on the intervention itself, so a direct Execute call cannot
        // skip a step that disallows skipping.
        if (_currentIntervention != null && !_currentIntervention.Handled && _currentIntervention.CanSkip)
        {
            _logger.LogInformation("User chose to skip operation: {Operation}", OperationDescription);
            _currentIntervention.Skip();
        }
    }

    private void ExecuteAbort()
    {
        if (_currentIntervention != null && !_currentIntervention.Handled)
        {
            _logger.LogInformation("User chose to abort installation");
            _currentIntervention.Abort();
        }
    }

    private void ExecuteCopyToClipboard()
    {
        // Another process can hold the clipboard open; the failure is logged instead of escaping
        // the command.
        try
        {
            var details = FormatFullDetails();
            System.Windows.Clipboard.SetText(details);
            _logger.LogInformation("Error details copied to clipboard");
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to copy error details to clipboard");
        }
    }

    private void ExecuteExportLog()
    {
        // Export failures are only logged, so the user gets no visible sign that the file was not
        // written.
        try
        {
            var details = FormatFullDetails();
            // The name uses local time to the second, so two exports within one second target the
            // same file.
            var filename = _configuration.LogLocation.Combine($"intervention-error-{DateTime.Now:yyyy-MM-dd-HH-mm-ss}.txt");
            filename.WriteAllText(details);
            _logger.LogInformation("Error details exported to {Path}", filename);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to export error details");
        }
    }

    private void ExecuteOpenLogFolder()
    {
        UIUtils.OpenFolder(_configuration.LogLocation);
    }
}

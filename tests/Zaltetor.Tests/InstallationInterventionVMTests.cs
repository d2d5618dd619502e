/*
 * Checks InstallationInterventionVM, the panel for a single installation error: showing an
 * intervention, clearing it, answering it with the three commands and exporting a report. Each
 * intervention is built from an exception that was really thrown, so it has a stack trace and an
 * inner exception. The VM's Configuration points LogLocation at a temp folder, which is deleted
 * after each test.
 */
using System.Windows.Input;
using Microsoft.Extensions.Logging.Abstractions;
using Zaltetor.DTOs.Interventions;
using Zaltetor.Paths;
using Zaltetor.Services.OSIntegrated;
using Xunit;

namespace Zaltetor.Tests;

public sealed class InstallationInterventionVMTests : IDisposable
{
    private readonly string _logs = Directory.CreateTempSubdirectory().FullName;
    private readonly InstallationInterventionVM _vm;

    public InstallationInterventionVMTests()
    {
        _vm = new InstallationInterventionVM(NullLogger<InstallationInterventionVM>.Instance,
            new Configuration { LogLocation = new AbsolutePath(_logs) });
    }

    public void Dispose() => Directory.Delete(_logs, true);

    /// <summary>
    /// Throwing and catching gives the exception a stack trace and an inner "denied" exception,
    /// both expected in the full details and the report.
    /// </summary>
    private static InstallationErrorIntervention Thrown(string? filePath, bool canSkip)
    {
        try
        {
            throw new IOException("disk full", new UnauthorizedAccessException("denied"));
        }
        catch (IOException e)
        {
            return new InstallationErrorIntervention("Install Files", 3, 8, "Extracting a.7z", e, filePath, canSkip);
        }
    }

    [Fact]
    public void SetInterventionShowsItAndClearInterventionEmptiesIt()
    {
        var intervention = Thrown("mods/a.7z", true);
        _vm.SetIntervention(intervention);

        Assert.Equal("Step 3 of 8", _vm.StepProgress);
        Assert.Equal(intervention.Timestamp.ToString("HH:mm:ss"), _vm.Timestamp);
        // ErrorType holds the exception's short type name, without its namespace.
        Assert.Equal(("Install Files", "Extracting a.7z", "IOException", "disk full"),
            (_vm.StepName, _vm.OperationDescription, _vm.ErrorType, _vm.ErrorMessage));
        Assert.Equal(("mods/a.7z", true), (_vm.FilePath, _vm.HasFilePath));
        Assert.Contains("Inner Exception: denied", _vm.FullErrorDetails);
        Assert.Contains("Stack Trace:", _vm.FullErrorDetails);
        Assert.True(_vm.SkipCommand.CanExecute(null));

        // Replacing the intervention updates the VM: with no file path HasFilePath turns false,
        // and canSkip false disables SkipCommand.
        _vm.SetIntervention(Thrown(null, false));
        Assert.False(_vm.HasFilePath);
        Assert.False(_vm.SkipCommand.CanExecute(null));

        _vm.ClearIntervention();
        // Concatenating five strings into "" shows each of them is empty or null after clearing.
        Assert.Equal("", _vm.StepProgress + _vm.StepName + _vm.ErrorMessage + _vm.FullErrorDetails + _vm.Timestamp);
        Assert.Null(_vm.FilePath);
        Assert.False(_vm.CanSkip);
    }

    [Theory]
    [InlineData(nameof(InstallationInterventionVM.RetryCommand), InterventionResponse.Retry)]
    [InlineData(nameof(InstallationInterventionVM.SkipCommand), InterventionResponse.Skip)]
    [InlineData(nameof(InstallationInterventionVM.AbortCommand), InterventionResponse.Abort)]
    public async Task EachAnswerCompletesTheInterventionOnce(string command, InterventionResponse expected)
    {
        var intervention = Thrown(null, true);
        _vm.SetIntervention(intervention);

        ((ICommand)typeof(InstallationInterventionVM).GetProperty(command)!.GetValue(_vm)!).Execute(null);
        _vm.AbortCommand.Execute(null);
        _vm.RetryCommand.Execute(null);

        Assert.Equal(expected, await intervention.Task);
    }

    [Fact]
    public void SkipDoesNothingWhenTheInterventionCannotBeSkipped()
    {
        var intervention = Thrown(null, false);
        _vm.SetIntervention(intervention);
        // Executing Skip here throws nothing and leaves the intervention unanswered.
        _vm.SkipCommand.Execute(null);
        Assert.False(intervention.Handled);
    }

    [Fact]
    public void ExportLogWritesTheFullReportIntoLogLocation()
    {
        _vm.SetIntervention(Thrown("mods/a.7z", false));
        _vm.ExportLogCommand.Execute(null);

        // The report file is named intervention-error-*.txt and written into LogLocation.
        var report = File.ReadAllText(Assert.Single(Directory.GetFiles(_logs, "intervention-error-*.txt")));
        Assert.StartsWith("=== Zaltetor Installation Error Report ===", report);
        Assert.Contains("Step: Install Files (3/8)", report);
        Assert.Contains("File: mods/a.7z", report);
        Assert.Contains("Can Skip: False", report);
        Assert.Contains("Inner Exception: denied", report);
    }
}

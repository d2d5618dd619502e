/*
 * Checks BatchedInterventionVM against one batch of three failures out of ten items at step 5 of
 * 8, with the second item not skippable. The constructor attaches the batch to the VM, and xUnit
 * builds a new instance per test, so each test starts with an unanswered batch and an empty temp
 * log folder. Answers are given through the rows, the bulk commands or Abort, and the batch's Task
 * shows what was finally submitted.
 */
using Microsoft.Extensions.Logging.Abstractions;
using Zaltetor.DTOs.Interventions;
using Zaltetor.Paths;
using Zaltetor.Services.OSIntegrated;
using Xunit;

namespace Zaltetor.Tests;

public sealed class BatchedInterventionVMTests : IDisposable
{
    private readonly string _logs = Directory.CreateTempSubdirectory().FullName;
    private readonly BatchedInterventionVM _vm;
    private readonly BatchedInstallationErrorIntervention _batch;

    public BatchedInterventionVMTests()
    {
        _vm = new BatchedInterventionVM(NullLogger<BatchedInterventionVM>.Instance,
            new Configuration { LogLocation = new AbsolutePath(_logs) });
        // Ten items with three failures gives 7 succeeded; only a.bsa has a file path and only
        // b.bsa is marked not skippable.
        _batch = new BatchedInstallationErrorIntervention("Build BSAs", 5, 8, "Building 10 archives",
        [
            new BatchedErrorItem("Building a.bsa", new IOException("locked"), "Data/a.bsa"),
            new BatchedErrorItem("Building b.bsa", new InvalidDataException("bad header"), canSkip: false),
            new BatchedErrorItem("Building c.bsa", new Exception("denied")),
        ], 10);
        _vm.SetIntervention(_batch);
    }

    public void Dispose() => Directory.Delete(_logs, true);

    /// <summary>
    /// Reads each item's answer in batch order; Value throws if an item has none, which would fail
    /// the test.
    /// </summary>
    private IEnumerable<InterventionResponse> Answers(BatchedInterventionResponse response) =>
        _batch.Errors.Select(e => response.GetResponseForItem(e.Id)!.Value);

    [Fact]
    public void TheFieldsAndRowsShowTheBatch()
    {
        Assert.Equal(("Step 5 of 8", "Build BSAs", "Building 10 archives", "3 of 10 items failed", 7, 3),
            (_vm.StepProgress, _vm.StepName, _vm.BatchDescription, _vm.Summary, _vm.SucceededItems, _vm.FailedItems));
        Assert.Equal(_batch.Timestamp.ToString("HH:mm:ss"), _vm.Timestamp);
        Assert.Equal([true, false, true], _vm.ErrorItems.Select(i => i.CanSkip));
        // A row prints its description, the file path in parentheses when one is given, then the
        // exception type name and message.
        Assert.Equal("Building a.bsa (Data/a.bsa): IOException: locked", _vm.ErrorItems[0].ToString());
        Assert.Equal("Building b.bsa: InvalidDataException: bad header", _vm.ErrorItems[1].ToString());

        _vm.ClearIntervention();
        Assert.Empty(_vm.ErrorItems);
        Assert.Equal(("", 0), (_vm.Summary, _vm.FailedItems));
    }

    [Fact]
    public async Task PerItemAnswersCompleteTheBatchWhenTheLastIsGiven()
    {
        _vm.ErrorItems[0].SetSkip();
        // b.bsa cannot be skipped, so the row throws and the item stays unanswered until Retry is
        // set.
        Assert.Throws<InvalidOperationException>(_vm.ErrorItems[1].SetSkip);
        _vm.ErrorItems[1].SetRetry();
        // Two of three answered is not enough; the batch completes only once the last row is
        // answered.
        Assert.False(_batch.Handled);

        _vm.ErrorItems[2].SetRetry();
        var response = await _batch.Task;

        Assert.False(response.IsAborted);
        Assert.Equal([InterventionResponse.Skip, InterventionResponse.Retry, InterventionResponse.Retry], Answers(response));
    }

    [Fact]
    public async Task RetryAllCompletesWithAllRetry()
    {
        _vm.ErrorItems[0].SetSkip();
        _vm.RetryAllCommand.Execute(null);
        Assert.All(Answers(await _batch.Task), a => Assert.Equal(InterventionResponse.Retry, a));
    }

    [Fact]
    public async Task SkipAllFailedRetriesTheItemThatCannotBeSkipped()
    {
        // Skip goes to each skippable item, while b.bsa, which cannot be skipped, gets Retry.
        _vm.SkipAllFailedCommand.Execute(null);
        Assert.Equal([InterventionResponse.Skip, InterventionResponse.Retry, InterventionResponse.Skip], Answers(await _batch.Task));
    }

    [Fact]
    public async Task AbortCompletesTheBatchAborted()
    {
        _vm.ErrorItems[0].SetRetry();
        _vm.AbortCommand.Execute(null);
        // The batch is already completed as aborted, so this later RetryAll does not change the
        // result.
        _vm.RetryAllCommand.Execute(null);
        Assert.True((await _batch.Task).IsAborted);
    }

    [Fact]
    public void ExportLogWritesTheReport()
    {
        _vm.ExportLogCommand.Execute(null);
        // Exactly one .txt file must appear in LogLocation, and its text must equal the batch's
        // own formatted details.
        var report = File.ReadAllText(Assert.Single(Directory.GetFiles(_logs, "*.txt")));
        Assert.Equal(_batch.GetFormattedDetails(), report);
    }
}

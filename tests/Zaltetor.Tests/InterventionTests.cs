/*
 * Checks the intervention objects themselves, without any VM: a single installation error answered
 * with Retry, Skip or Abort, and a batch of failed items that needs an answer for every item
 * before it can be submitted. Each intervention exposes a Task that completes with the first
 * accepted answer, and Handled turns true at that point. It also checks the batch summary and
 * report text and that a manual download completes with the hash passed to Finish.
 */
using Zaltetor.DTOs;
using Zaltetor.DTOs.Interventions;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;
using Xunit;

namespace Zaltetor.Tests;

public class InterventionTests
{
    private static InstallationErrorIntervention Error(bool canSkip) =>
        new("Install", 3, 8, "Extracting a.7z", new IOException("disk full"), "a.7z", canSkip);

    [Fact]
    public async Task RetrySkipAndAbortCompleteTheInterventionWithThatAnswer()
    {
        var retry = Error(false);
        // Abort after Retry is ignored; the first answer completes the Task.
        retry.Retry();
        retry.Abort();
        Assert.Equal(InterventionResponse.Retry, await retry.Task);
        Assert.True(retry.Handled);

        var skip = Error(true);
        skip.Skip();
        Assert.Equal(InterventionResponse.Skip, await skip.Task);

        var abort = Error(false);
        abort.Abort();
        Assert.Equal(InterventionResponse.Abort, await abort.Task);
    }

    [Fact]
    public void SkipIsRefusedWhenCanSkipIsFalseAndLeavesItOpen()
    {
        var intervention = Error(false);
        // Skip throws while canSkip is false and the intervention stays open for another answer.
        Assert.Throws<InvalidOperationException>(intervention.Skip);
        Assert.False(intervention.Handled);
    }

    private static (BatchedInstallationErrorIntervention Batch, BatchedErrorItem[] Items) Batch()
    {
        // Three failed items out of ten: the first has a file path and an inner exception, the
        // second cannot be skipped.
        var items = new[]
        {
            new BatchedErrorItem("Patching a.esp", new InvalidDataException("bad patch", new Exception("inner")), "a.esp"),
            new BatchedErrorItem("Building b.bsa", new IOException("locked"), canSkip: false),
            new BatchedErrorItem("Writing c.meta", new Exception("denied")),
        };
        return (new BatchedInstallationErrorIntervention("Build", 5, 8, "Patching 10 files", items, 10), items);
    }

    [Fact]
    public async Task BatchCompletesWithPerItemAnswersOnlyOnceEveryItemIsAnswered()
    {
        var (batch, items) = Batch();
        batch.SetItemResponse(items[0].Id, InterventionResponse.Skip);
        // Skipping the non-skippable item is refused, and an Id not in the batch gives
        // ArgumentException.
        Assert.Throws<InvalidOperationException>(() => batch.SetItemResponse(items[1].Id, InterventionResponse.Skip));
        Assert.Throws<ArgumentException>(() => batch.SetItemResponse(Guid.NewGuid(), InterventionResponse.Retry));
        batch.SetItemResponse(items[1].Id, InterventionResponse.Retry);

        // Submitting with c.meta still unanswered is refused, and the message names that item's
        // description.
        var refused = Assert.Throws<InvalidOperationException>(batch.SubmitResponses);
        Assert.Contains("Writing c.meta", refused.Message);
        Assert.False(batch.Handled);

        // Abort as one item's answer does not abort the batch: IsAborted stays false and the item
        // is in neither the skip list nor the retry list.
        batch.SetItemResponse(items[2].Id, InterventionResponse.Abort);
        batch.SubmitResponses();
        var response = await batch.Task;

        Assert.False(response.IsAborted);
        Assert.Equal([items[0].Id], response.ItemsToSkip);
        Assert.Equal([items[1].Id], response.ItemsToRetry);
        Assert.Equal(InterventionResponse.Abort, response.GetResponseForItem(items[2].Id));
        Assert.Null(response.GetResponseForItem(Guid.NewGuid()));
    }

    [Fact]
    public async Task RetryAllAndSkipAllFailedAnswerEveryItem()
    {
        var (retried, _) = Batch();
        retried.RetryAll();
        retried.SubmitResponses();
        // RetryAll gives Retry to all three items.
        Assert.Equal(3, (await retried.Task).ItemsToRetry.Count());

        var (skipped, items) = Batch();
        skipped.SkipAllFailed();
        skipped.SubmitResponses();
        var response = await skipped.Task;
        // SkipAllFailed skips the two skippable items and gives Retry to the one that cannot be
        // skipped.
        Assert.Equal([items[0].Id, items[2].Id], response.ItemsToSkip);
        Assert.Equal([items[1].Id], response.ItemsToRetry);
    }

    [Fact]
    public async Task AbortCompletesTheBatchAbortedWithNoItems()
    {
        var (batch, items) = Batch();
        // Abort completes the batch without SubmitResponses and with no item answers, so any item
        // lookup gives null.
        batch.Abort();
        var response = await batch.Task;
        Assert.True(response.IsAborted);
        Assert.Empty(response.ItemResponses);
        Assert.Null(response.GetResponseForItem(items[0].Id));
    }

    [Fact]
    public void SummaryAndReportDescribeEachFailedItem()
    {
        var (batch, _) = Batch();
        // 10 total minus 3 failed gives 7 succeeded; one skippable item makes AnyCanSkip true, and
        // b.bsa makes AllCanSkip false.
        Assert.Equal((7, 3, true, false), (batch.SucceededItems, batch.FailedItems, batch.AnyCanSkip, batch.AllCanSkip));
        Assert.Equal("3 of 10 items failed", batch.GetSummary());

        // Errors are numbered from 1, and only a.esp gets a File line because it is the only item
        // with a path.
        var report = batch.GetFormattedDetails().Split(Environment.NewLine);
        Assert.Contains("Step: Build (5/8)", report);
        Assert.Contains("Summary: 3 of 10 items failed", report);
        Assert.Contains("--- Error 2 of 3 ---", report);
        Assert.Contains("File: a.esp", report);
        Assert.Single(report, l => l.StartsWith("File:"));
        Assert.Contains("Inner Exception: inner", report);
        Assert.Contains("Can Skip: False", report);
        Assert.Contains("Error Type: InvalidDataException", report);
    }

    [Fact]
    public void AnEmptyBatchIsRefused()
    {
        // A batch with no failed items is refused.
        Assert.Throws<ArgumentException>(() => new BatchedInstallationErrorIntervention("Build", 1, 1, "none", [], 0));
    }

    [Fact]
    public async Task ManualBlobDownloadCompletesWithAHash()
    {
        var download = new ManualBlobDownload(new Archive(), new AbsolutePath("/tmp/a.7z"));
        download.Finish(new Hash(99));
        // Finish completes the download's Task with the given hash.
        Assert.Equal(new Hash(99), await download.Task);
    }
}

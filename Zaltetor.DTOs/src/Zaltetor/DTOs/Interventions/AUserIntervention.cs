namespace Zaltetor.DTOs.Interventions;

/// <summary>
/// A question put to the user. Whoever raised it awaits Task; the first Finish answers it and
/// later ones are ignored.
/// </summary>
public abstract class AUserIntervention<T>
{
    private readonly TaskCompletionSource<T> _answer = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public Task<T> Task => _answer.Task;

    public bool Handled => _answer.Task.IsCompleted;

    public void Finish(T value) => _answer.TrySetResult(value);
}

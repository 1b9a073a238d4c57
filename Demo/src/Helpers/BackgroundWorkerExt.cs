/*
 * Adapts a BackgroundWorker to a task that completes when the worker's RunWorkerCompleted event
 * fires. A cancelled run cancels the task, an error faults it, and otherwise the task carries the
 * worker's Result.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace Demo.Helpers;

public static class BackgroundWorkerExt
{
    public static Task<object> RunWorkerTaskAsync(this BackgroundWorker backgroundWorker)
    {
        var tcs = new TaskCompletionSource<object>();
        RunWorkerCompletedEventHandler handler = null;
        handler = (_, args) =>
        {
            // Detached on completion, so a later run of the same worker does not fire it again.
            backgroundWorker.RunWorkerCompleted -= handler;
            if (args.Cancelled)
                tcs.TrySetCanceled();
            else if (args.Error is not null)
                tcs.TrySetException(args.Error);
            else
                tcs.TrySetResult(args.Result);
        };

        backgroundWorker.RunWorkerCompleted += handler;
        try
        {
            backgroundWorker.RunWorkerAsync();
        }
        catch
        {
            // If RunWorkerAsync throws, for example because the worker is already busy, the
            // handler is removed and the exception passes to the caller.
            backgroundWorker.RunWorkerCompleted -= handler;
            throw;
        }

        return tcs.Task;
    }
}

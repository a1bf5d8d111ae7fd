using System;

namespace ClipBridge.Windows.Logic;

/// <summary>A worker job. <see cref="Ticket"/> identifies the snapshot behind <see cref="Value"/>.</summary>
public sealed record WorkJob<T>(long Ticket, T Value);

/// <summary>Per-view latest-value mailbox with debounce. The caller owns the clock and scheduling.</summary>
public sealed class DebouncedWork<T>
{
    private readonly int _delayMs;
    private T? _pending;
    private bool _hasPending;
    private DateTimeOffset _dueAt = DateTimeOffset.MinValue;
    private long _latest;
    private WorkJob<T>? _inflight;

    public DebouncedWork(int delayMs) => _delayMs = delayMs;

    public bool Busy => _inflight != null;
    public bool HasPending => _hasPending;
    public DateTimeOffset? DueAt => _hasPending ? _dueAt : null;

    /// <summary>Supersedes any pending value and delays the next request by <c>delayMs</c>.</summary>
    public void Post(T value, DateTimeOffset now)
    {
        Schedule(value, now.AddMilliseconds(_delayMs));
    }

    /// <summary>For committed (non-text) edits: take on the next due check, without delay.</summary>
    public void PostNow(T value, DateTimeOffset now)
    {
        Schedule(value, now);
    }

    private void Schedule(T value, DateTimeOffset due)
    {
        _pending = value;
        _hasPending = true;
        _dueAt = due;
        // Each post bumps the ticket, so any job already taken carries an older number and is
        // judged stale in Finish.
        _latest++;
    }

    /// <summary>
    /// Starts the pending request when due and idle (at most one job in flight
    /// per view). Returns null when nothing is due or the view is busy.
    /// </summary>
    public WorkJob<T>? TakeDue(DateTimeOffset now)
    {
        if (!_hasPending || _inflight != null || _dueAt > now)
        {
            return null;
        }
        _hasPending = false;
        // The job captures the current ticket; later Post or Cancel calls raise _latest past it.
        _inflight = new WorkJob<T>(_latest, _pending!);
        _pending = default;
        return _inflight;
    }

    /// <summary>
    /// Completes a job. Returns true when the result is still the latest (newer
    /// typing since the request started discards it). A job that is no longer
    /// the in-flight one — superseded — is ignored and returns false.
    /// </summary>
    public bool Finish(WorkJob<T> job)
    {
        // Only the exact in-flight instance can clear the slot; a stray or repeated completion
        // leaves the current job untouched.
        if (!ReferenceEquals(job, _inflight))
        {
            return false;
        }
        _inflight = null;
        return job.Ticket == _latest;
    }

    /// <summary>Drops pending and invalidates any in-flight result (e.g. cloud signed out).</summary>
    public void Cancel()
    {
        _hasPending = false;
        _pending = default;
        // Cancel leaves _inflight in place, so Busy stays true until that job finishes, but
        // bumping the ticket makes its Finish return false.
        _latest++;
    }
}

/// <summary>
/// Live preview scheduler: 150ms debounce plus latest-wins. A changed body needs
/// a full ffi round trip, and stale-but-valid content would look like success —
/// so 'latest ticket wins' applies to text snapshots, not just to freshness.
/// The view calls back into the live engine; no store mutation happens here.
/// </summary>
public sealed class LivePreview
{
    public const int DebounceMs = 150;

    private readonly DebouncedWork<string> _work = new(DebounceMs);
    private string? _lastRequested;

    public bool Busy => _work.Busy;

    /// <summary>Latest text snapshot; identical text is skipped. Committed edits pass immediately.</summary>
    public void Request(string body, DateTimeOffset now, bool immediately = false)
    {
        // Skipping identical text avoids re-posting, which would bump the ticket and reject a
        // still-valid in-flight result.
        if (body == _lastRequested)
        {
            return;
        }
        _lastRequested = body;
        if (immediately)
        {
            _work.PostNow(body, now);
        }
        else
        {
            _work.Post(body, now);
        }
    }

    /// <summary>Invalidates whatever is queued or running (e.g. the live session was removed).</summary>
    public void Reset()
    {
        _lastRequested = null;
        _work.Cancel();
    }

    /// <summary>Next due request, with a ticket so a stale completion can be rejected on return.</summary>
    public WorkJob<string>? TakeDue(DateTimeOffset now) => _work.TakeDue(now);

    /// <summary>
    /// A completion whose text snapshot is no longer the latest must be ignored,
    /// even though it succeeded — otherwise it would drop unpreviewed new text,
    /// or leave an already-previewed text permanently deferred.
    /// </summary>
    public bool Accept(WorkJob<string> job) => _work.Finish(job);

    /// <summary>
    /// Failure path: a bare Finish would leave _lastRequested claiming the old
    /// text was already computed, which would permanently skip a same-text
    /// retry — so the failed text is forgotten and a retry is possible.
    /// </summary>
    public void Fail(WorkJob<string> job)
    {
        // The text is forgotten only when this failure was the latest request, so a newer request
        // is not re-enabled by an older failure.
        if (_work.Finish(job) && job.Value == _lastRequested)
        {
            _lastRequested = null;
        }
    }
}

/*
 * Three possible results of an apply step: written, downgraded or failed.
 */
namespace ClipBridge.Windows.Services;

internal enum ApplyOutcome
{
    Written,
    Downgraded,
    Failed
}

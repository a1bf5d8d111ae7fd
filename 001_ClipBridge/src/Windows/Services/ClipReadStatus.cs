/*
 * A read's status: Ok, or one of five distinct non-success reasons.
 */
namespace ClipBridge.Windows.Services;

internal enum ClipReadStatus
{
    Ok,
    NoText,
    Excluded,
    Busy,
    TooBig,
    Empty
}

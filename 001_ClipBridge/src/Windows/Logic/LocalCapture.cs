/*
 * Chooses whether captured clipboard text is sent: empty text or capture off skip silently; text
 * over ClipText.MaxBytes in UTF-8 gives SkipTooLarge.
 */
namespace ClipBridge.Windows.Logic;

public static class LocalCapture
{
    public static LocalCaptureDecision Decide(string coreText, bool captureOn)
    {
        if (coreText.Length == 0) return LocalCaptureDecision.SkipSilently;      // empty/non-text
        if (!captureOn) return LocalCaptureDecision.SkipSilently;                // off/paused
        if (ClipText.IsTooLarge(coreText)) return LocalCaptureDecision.SkipTooLarge;
        return LocalCaptureDecision.Send;
    }
}

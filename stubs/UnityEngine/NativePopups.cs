// Stand-in for the native popup plug-in (MobileNativeRateUs, MNAndroidNative, MNP). The rate
// dialog answers OnComplete with the result the host set; the others do nothing.
using System;

public enum MNDialogResult { RATED, REMIND, DECLINED, YES, NO, CLOSED }

public class MobileNativeRateUs
{
    /// <summary>Stand-in only: what the next rate dialog answers.</summary>
    public static MNDialogResult NextResult = MNDialogResult.CLOSED;
    public event Action<MNDialogResult> OnComplete;
    public MobileNativeRateUs(string title, string message) { }
    public void SetAppleId(string id) { }
    public void SetAndroidAppUrl(string url) { }
    public void Start() => OnComplete?.Invoke(NextResult);
}

public static class MNAndroidNative { public static void dismissDialog() { } }
public static class MNP { public static void HidePreloader() { } }

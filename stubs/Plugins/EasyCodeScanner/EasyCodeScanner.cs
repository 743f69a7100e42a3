// Stand-in for the EasyCodeScanner plug-in: a barcode scanner whose camera reads what the host's `scan` gives.
using System;

public class EasyCodeScanner
{
    static bool open;

    public static event Action<string> OnScannerMessage;
#pragma warning disable CS0067 // the app subscribes; no scanner UI event or image decode happens here
    public static event Action<string> OnScannerEvent;
    public static event Action<string> OnDecoderMessage;
#pragma warning restore CS0067

    public static void Initialize() { }

    /// <summary>Opens the scanner's camera screen; it stays open until a code is read.</summary>
    public static void launchScanner(bool showUI, string defaultTextUI, int symbologies, bool forceLandscape) { open = true; }

    /// <summary>Called by the host (scan): the open scanner reads the code, closes and raises OnScannerMessage; false when none is open.</summary>
    public static bool Scan(string code)
    {
        if (!open) return false;
        open = false;
        OnScannerMessage?.Invoke(code);
        return true;
    }
}

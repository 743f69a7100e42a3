/*
 * Handles one barcode scan. InitEasyCodeScanner stores a callback, initializes the scanner and
 * subscribes to its three events, and then OpenScan launches the scanner. The first scanner
 * message passes its text to the callback once. After that the handlers are unsubscribed and the
 * callback is cleared, so InitEasyCodeScanner must run again before the next scan.
 */
using Galsaro;
using UnityEngine;
using UnityEngine.Events;

public class EasyCodeScannerMgr : Singleton<EasyCodeScannerMgr>
{
    private string dataStr;

    private UnityAction<string> _scanCall;

    public void InitEasyCodeScanner(UnityAction<string> call)
    {
        dataStr = string.Empty;
        _scanCall = call;
        EasyCodeScanner.Initialize();

        EasyCodeScanner.OnScannerMessage += onScannerMessage;
        EasyCodeScanner.OnScannerEvent += onScannerEvent;
        EasyCodeScanner.OnDecoderMessage += onDecoderMessage;
    }

    private void Destroy()
    {
        EasyCodeScanner.OnScannerMessage -= onScannerMessage;
        EasyCodeScanner.OnScannerEvent -= onScannerEvent;
        EasyCodeScanner.OnDecoderMessage -= onDecoderMessage;
    }

    void onScannerMessage(string data)
    {
        Debug.Log("EasyCodeScannerExample - onScannerMessage data=:" + data);
        dataStr = data;
        // Unsubscribing comes before the callback runs, so a callback that calls
        // InitEasyCodeScanner again subscribes a fresh set of handlers.
        Destroy();
        if (_scanCall != null)
        {
            _scanCall.Invoke(dataStr);
        }
        _scanCall = null;
    }

    void onScannerEvent(string eventStr)
    {
        Debug.Log("EasyCodeScannerExample - onScannerEvent:" + eventStr);
    }

    void onDecoderMessage(string data)
    {
        Debug.Log("EasyCodeScannerExample - onDecoderMessage data:" + data);
        // Decoder data is only stored in dataStr and does not trigger the callback.
        dataStr = data;
    }

    public void OpenScan()
    {
        EasyCodeScanner.launchScanner(true, "请将条形码放入框中", -1, true);
    }
}

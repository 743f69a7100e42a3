// Stand-in for the phone's camera and microphone in the host: the Player's commands scan, say, track and lose.
using System;

public static partial class Host
{
    static partial void PluginCommands()
    {
        commands["scan"] = a => a.Length == 0 ? "scan needs a code" : EasyCodeScanner.Scan(a[0]) ? "scanned " + a[0] : "no scanner open; " + a[0] + " not read";
        commands["say"] = a => Ane.Hear(string.Join(" ", a));
        commands["track"] = a => a.Length == 0 ? "track needs a card name" : "card " + a[0] + " in view: " + Vuforia.TrackableBehaviour.SetInView(a[0], true);
        commands["lose"] = a => a.Length == 0 ? "lose needs a card name" : "card " + a[0] + " out of view: " + Vuforia.TrackableBehaviour.SetInView(a[0], false);
    }
}

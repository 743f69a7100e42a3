// Stand-in for the Vuforia Unity extension (6.x): image targets whose tracking the host's `track`/`lose` drive; no camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    /// <summary>A target: tracked while its card is in view, its data set active and the tracker running.</summary>
    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { UNDEFINED, UNKNOWN, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        static readonly HashSet<string> inView = new HashSet<string>();
        [SerializeField] protected internal string mTrackableName = "";
        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        internal DataSet dataSet;
        Status status = Status.UNKNOWN;

        public string TrackableName { get { return mTrackableName; } }

        /// <summary>Adds the handler and tells it the current status at once (from UNKNOWN).</summary>
        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            handlers.Add(handler);
            handler.OnTrackableStateChanged(Status.UNKNOWN, status);
        }

        void SetStatus(Status next)
        {
            if (next == status) return;
            Status previous = status;
            status = next;
            foreach (ITrackableEventHandler h in handlers.ToList())
                try { h.OnTrackableStateChanged(previous, next); } catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Sets every live target's status from what is in view and what is tracking.</summary>
        internal static void Refresh()
        {
            bool running = TrackerManager.Instance.GetTracker<ObjectTracker>().IsActive;
            foreach (TrackableBehaviour t in FindObjectsOfType<TrackableBehaviour>())
            {
                if (running && inView.Contains(t.TrackableName) && (t.dataSet == null || t.dataSet.active)) t.SetStatus(Status.TRACKED);
                else if (t.status == Status.DETECTED || t.status == Status.TRACKED || t.status == Status.EXTENDED_TRACKED) t.SetStatus(Status.NOT_FOUND);
            }
        }

        /// <summary>Called by the host (track/lose): a card comes into or leaves the camera's view; its targets' statuses.</summary>
        public static string SetInView(string name, bool seen)
        {
            if (seen) inView.Add(name); else inView.Remove(name);
            Refresh();
            var targets = FindObjectsOfType<TrackableBehaviour>().Where(t => t.TrackableName == name).ToList();
            return targets.Count == 0 ? "no target " + name : string.Join(", ", targets.Select(t => t.name + " " + t.status));
        }
    }

    public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
    public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }
    public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }
    public abstract class HideExcessAreaAbstractBehaviour : MonoBehaviour { }
    public abstract class DeviceTrackerAbstractBehaviour : MonoBehaviour { }
    public abstract class DigitalEyewearAbstractBehaviour : MonoBehaviour { }

    /// <summary>The phone's camera: nothing to drive, every call succeeds; the direction and focus mode it is given are printed.</summary>
    public class CameraDevice
    {
        public enum FocusMode { FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO }
        public enum CameraDirection { CAMERA_BACK, CAMERA_FRONT }

        public static CameraDevice Instance { get; } = new CameraDevice();
        public bool SetFlashTorchMode(bool on) { return true; }
        public bool SetFocusMode(FocusMode mode) { Debug.Log("CameraDevice focus " + mode); return true; }
        public bool Init(CameraDirection direction) { Debug.Log("CameraDevice " + direction); return true; }
        public bool Deinit() { return true; }
        public bool Start() { return true; }
        public bool Stop() { return true; }
    }

    public abstract class Tracker
    {
        public bool IsActive { get; private set; } = true;
        public bool Start() { IsActive = true; TrackableBehaviour.Refresh(); return true; }
        public void Stop() { IsActive = false; TrackableBehaviour.Refresh(); }
    }

    public class ObjectTracker : Tracker
    {
        public DataSet CreateDataSet() { return new DataSet(); }
        public bool ActivateDataSet(DataSet dataSet) { dataSet.active = true; TrackableBehaviour.Refresh(); return true; }
        public bool DeactivateDataSet(DataSet dataSet) { dataSet.active = false; TrackableBehaviour.Refresh(); return true; }
    }

    public class TrackerManager
    {
        public static TrackerManager Instance { get; } = new TrackerManager();
        ObjectTracker tracker;
        Scene scene;

        /// <summary>The scene's tracker: each scene gets a new, running one, as the AR camera starts Vuforia there.</summary>
        public T GetTracker<T>() where T : Tracker
        {
            if (tracker == null || scene != SceneManager.GetActiveScene()) { tracker = new ObjectTracker(); scene = SceneManager.GetActiveScene(); }
            return tracker as T;
        }
    }

    public static class VuforiaUnity
    {
        public enum StorageType { STORAGE_APP, STORAGE_APPRESOURCE, STORAGE_ABSOLUTE }
    }

    /// <summary>A device database (NAME.xml + NAME.dat): loading it makes one ImageTargetBehaviour object per target.</summary>
    public class DataSet
    {
        internal bool active;
        internal DataSet() { }

        /// <summary>Loads the XML (an absolute path, or one under StreamingAssets); false when it is missing or malformed.</summary>
        public bool Load(string path, VuforiaUnity.StorageType storageType)
        {
            if (storageType != VuforiaUnity.StorageType.STORAGE_ABSOLUTE) path = Path.Combine(Application.streamingAssetsPath, path);
            Type type = Layout.FindType("Vuforia.ImageTargetBehaviour");
            if (!File.Exists(path) || type == null) { Debug.LogError("DataSet.Load: cannot load " + path); return false; }
            var xml = new XmlDocument();
            try { xml.Load(path); } catch (XmlException e) { Debug.LogError("DataSet.Load: " + e.Message); return false; }
            foreach (XmlElement e in xml.GetElementsByTagName("ImageTarget"))
            {
                var target = (TrackableBehaviour)new GameObject("ImageTarget_" + e.GetAttribute("name")).AddComponent(type);
                target.mTrackableName = e.GetAttribute("name");
                target.dataSet = this;
            }
            return true;
        }
    }
}

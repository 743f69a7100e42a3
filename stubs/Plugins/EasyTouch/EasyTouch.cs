// Stand-in for the EasyTouch plug-in (HedgehogTeam.EasyTouch): the current gesture, fed by the host.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public EasyTouch.EvtType type;
    }

    public class EasyTouch
    {
        public enum EvtType { None, On_DoubleTap }

        static int doubleTapFrame = -1;

        /// <summary>This frame's gesture; never null (type None when there is none).</summary>
        public static Gesture current
        {
            get { return new Gesture { type = Time.frameCount == doubleTapFrame ? EvtType.On_DoubleTap : EvtType.None }; }
        }

        /// <summary>Called by the host between frames: the next frame sees a double tap.</summary>
        public static void DoubleTap() { doubleTapFrame = Time.frameCount + 1; }
    }
}

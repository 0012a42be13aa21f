// Stand-in for the Vuforia engine: the marker behaviours that src/ calls, and SetStatus, with which
// the host reports what the camera tracks. No camera or image recognition.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, DETECTED, TRACKED, EXTENDED_TRACKED }

        Status status;
        List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            handlers.Add(handler);
        }

        public void SetStatus(Status newStatus)
        {
            Status previousStatus = status;
            status = newStatus;
            foreach (ITrackableEventHandler handler in handlers.ToArray())
            {
                Engine.Call(() => handler.OnTrackableStateChanged(previousStatus, newStatus));
            }
        }
    }

    public class Marker
    {
        public int MarkerID;
    }

    public class MarkerBehaviour : TrackableBehaviour
    {
        public Marker Marker = new Marker();
    }
}

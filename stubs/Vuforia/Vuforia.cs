// Stand-in for the AR SDK (namespace Vuforia): the device's camera and tracker. No camera is read;
// the host shows and hides cards by name, and the trackable behaviours report it to their handlers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public abstract class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND = -1, UNKNOWN = 0, UNDEFINED = 1, DETECTED = 2, TRACKED = 3, EXTENDED_TRACKED = 4 }

		public string TrackableName = "";
		readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public Status CurrentStatus { get; private set; } = Status.NOT_FOUND;

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
		{
			if (!handlers.Contains(handler)) handlers.Add(handler);
		}

		/// <summary>The camera's side: reports a new status, with the one before it, to every handler.</summary>
		public void OnTrackerUpdate(Status newStatus)
		{
			Status previous = CurrentStatus;
			CurrentStatus = newStatus;
			foreach (ITrackableEventHandler h in handlers.ToList()) h.OnTrackableStateChanged(previous, newStatus);
		}
	}

	public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }

	public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }

	public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }

	public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }

	public abstract class HideExcessAreaAbstractBehaviour : MonoBehaviour { }

	/// <summary>The host side: what the camera sees.</summary>
	public static class ARCamera
	{
		/// <summary>The card comes into view: every active trackable of that name reports TRACKED.</summary>
		public static void Show(string cardName) { Report(cardName, TrackableBehaviour.Status.TRACKED); }

		/// <summary>The card goes out of view: NOT_FOUND.</summary>
		public static void Hide(string cardName) { Report(cardName, TrackableBehaviour.Status.NOT_FOUND); }

		static void Report(string cardName, TrackableBehaviour.Status status)
		{
			foreach (TrackableBehaviour t in (TrackableBehaviour[])Object.FindObjectsOfType(typeof(TrackableBehaviour)))
				if (t.TrackableName == cardName) t.OnTrackerUpdate(status);
		}
	}

	public class CameraDevice
	{
		public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO, FOCUS_MODE_INFINITY, FOCUS_MODE_MACRO }

		public static CameraDevice Instance { get; } = new CameraDevice();

		public FocusMode Mode { get; private set; } = FocusMode.FOCUS_MODE_NORMAL;

		public bool SetFocusMode(FocusMode mode)
		{
			Mode = mode;
			return true;
		}
	}
}

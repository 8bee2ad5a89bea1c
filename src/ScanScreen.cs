/*
 * Toggles the renderers and colliders under this object as Vuforia reports its target found or
 * lost, and tracks that state in isFound.
 */
using UnityEngine;

public class ScanScreen : MonoBehaviour , Vuforia.ITrackableEventHandler
{
    private Vuforia.TrackableBehaviour mTrackableBehaviour;
    private bool isFound;


    private void Start()
    {
        mTrackableBehaviour = GetComponent<Vuforia.TrackableBehaviour>();
        // Without a TrackableBehaviour on this object nothing is registered, and the content keeps
        // whatever state it has.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }


    public void OnTrackableStateChanged(
                                    Vuforia.TrackableBehaviour.Status previousStatus,
                                    Vuforia.TrackableBehaviour.Status newStatus)
    {
        // Detected, tracked and extended-tracked all show the content; any other status hides it.
        if (newStatus == Vuforia.TrackableBehaviour.Status.DETECTED ||
            newStatus == Vuforia.TrackableBehaviour.Status.TRACKED ||
            newStatus == Vuforia.TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }


    private void OnTrackingFound()
    {
        // The true argument also collects components on inactive children.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        // Enable rendering:
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = true;
        }

        // Enable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
        }

        // Cleared again in OnTrackingLost.
        isFound = true;

    }


    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        // Disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            // The objects stay active; only their drawing and collision are switched off.
            component.enabled = false;
        }

        // Disable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
        }

        if (isFound)
        {
            isFound = false;
        }

    }
}

/*
 * Shows or hides everything under this object as Vuforia reports its target found or lost, and
 * records the state in isFound.
 */
using UnityEngine;

public class ScanKey : MonoBehaviour , Vuforia.ITrackableEventHandler
{
    private Vuforia.TrackableBehaviour mTrackableBehaviour;
    private bool isFound;


    private void Start()
    {
        mTrackableBehaviour = GetComponent<Vuforia.TrackableBehaviour>();
        // Registration only happens when a TrackableBehaviour is on the same object; without one,
        // no state changes arrive.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }


    public void OnTrackableStateChanged(
                                    Vuforia.TrackableBehaviour.Status previousStatus,
                                    Vuforia.TrackableBehaviour.Status newStatus)
    {
        // Detected, tracked and extended-tracked count as found; every other status hides the
        // content.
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
        // Passing true includes inactive children, and this object's own components as well.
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

        // Set on each found call and cleared by OnTrackingLost.
        isFound = true;

    }


    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        // Disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            // Turning off renderers and colliders hides the content and stops hits without
            // deactivating the objects, so their scripts keep running.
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

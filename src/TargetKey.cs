/*
 * Shows the content under this object when Vuforia finds its target and hides it when the target
 * is lost. On each found call it passes the target's name to GetTargetKEY on ST.
 */
using UnityEngine;

public class TargetKey : MonoBehaviour, Vuforia.ITrackableEventHandler
{
    private Vuforia.TrackableBehaviour mTrackableBehaviour;


    private void Start()
    {
        mTrackableBehaviour = GetComponent<Vuforia.TrackableBehaviour>();
        // Only registers when a TrackableBehaviour is on the same object, so the name below comes
        // from that component.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }


    public void OnTrackableStateChanged(
                                    Vuforia.TrackableBehaviour.Status previousStatus,
                                    Vuforia.TrackableBehaviour.Status newStatus)
    {
        // Detected, tracked and extended-tracked count as found; all other statuses hide the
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
        // The true argument includes inactive children and this object itself.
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
        // Runs on every found call, so a move between two tracked statuses reports the same name
        // again; losing the target reports nothing.
        GM.Me().ST.GetTargetKEY(mTrackableBehaviour.TrackableName);
    }


    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        // Disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            // Only drawing and collision stop; the objects stay active.
            component.enabled = false;
        }

        // Disable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
            
        }


    }
}

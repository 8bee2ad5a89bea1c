/*
 * Shows the content under this object when Vuforia finds its target and hides it when lost. Each
 * found call passes the target's name to GetTargetScreen on ST.
 */
using UnityEngine;

public class TargetScreen : MonoBehaviour, Vuforia.ITrackableEventHandler
{
    private Vuforia.TrackableBehaviour mTrackableBehaviour;


    private void Start()
    {
        mTrackableBehaviour = GetComponent<Vuforia.TrackableBehaviour>();
        // Nothing is registered unless a TrackableBehaviour is on this object.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }


    public void OnTrackableStateChanged(
                                    Vuforia.TrackableBehaviour.Status previousStatus,
                                    Vuforia.TrackableBehaviour.Status newStatus)
    {
        // The three tracked statuses show the content; any other status hides it.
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
        // The true argument also picks up components on inactive children.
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
        // Called on every found call, so the same name can be reported more than once; nothing is
        // reported on loss.
        GM.Me().ST.GetTargetScreen(mTrackableBehaviour.TrackableName);
    }


    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        // Disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            // Disabling renderers and colliders hides the content while the objects stay active.
            component.enabled = false;
        }
        // Disable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
        }


    }
}

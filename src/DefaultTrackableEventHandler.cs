/*
 * Shows or hides everything under this object as Vuforia reports its target found or lost. Start
 * finds the TrackableBehaviour on the same object and registers this handler, after which state
 * changes arrive in OnTrackableStateChanged. DETECTED, TRACKED and EXTENDED_TRACKED count as found
 * and every other status as lost. Found enables the child renderers and colliders and passes the
 * trackable's name to GM.Me().ST.GetTargetPower. Lost disables the same components.
 */
using UnityEngine;

public class DefaultTrackableEventHandler : MonoBehaviour,
                                            Vuforia.ITrackableEventHandler
{
    #region PRIVATE_MEMBER_VARIABLES
    
    private Vuforia.TrackableBehaviour mTrackableBehaviour;
    
    #endregion // PRIVATE_MEMBER_VARIABLES

	void Start()
	{
		mTrackableBehaviour = GetComponent<Vuforia.TrackableBehaviour>();
		// With no TrackableBehaviour on this object, nothing is registered, so this handler gets
		// no state changes and the children keep the enabled state the scene gave them.
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
	}


    #region PUBLIC_METHODS
    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
                                    Vuforia.TrackableBehaviour.Status previousStatus,
                                    Vuforia.TrackableBehaviour.Status newStatus)
    {
        // Any change between two found statuses, such as TRACKED to EXTENDED_TRACKED, runs
        // OnTrackingFound again, including the GetTargetPower call.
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
    #endregion // PUBLIC_METHODS
    #region PRIVATE_METHODS


    private void OnTrackingFound()
    {
        // Passing true also collects components on inactive children, so they are switched as
        // well.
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
        // The name comes from the registered trackable, so each target passes its own name.
        GM.Me().ST.GetTargetPower(mTrackableBehaviour.TrackableName.ToString());

    }
    private void OnTrackingLost()
    {

        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        // Disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = false;
        }

        // Disable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
        }

    }

    #endregion // PRIVATE_METHODS
}

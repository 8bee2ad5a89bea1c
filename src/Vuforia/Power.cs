/*
 * Ties a Vuforia target to PowerCommon. When the target is found, its content is shown and
 * PowerSuccess reports an AR success. When the target is lost, the content is hidden and nothing
 * is reported, so failure comes only from the PowerCommon countdown.
 */
using UnityEngine;


namespace Vuforia
{
    public sealed class Power : MonoBehaviour ,ITrackableEventHandler 
    {
        private TrackableBehaviour mTrackableBehaviour;

        /// <summary>
        /// Must be assigned before the target is first found, or the success call throws a
        /// NullReferenceException.
        /// </summary>
        public PowerCommon powerCommon;
        private bool isFound;
        private void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // Registers only when a TrackableBehaviour is on the same object.
            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }


        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
        {
            // Detected, tracked and extended-tracked count as found; other statuses hide the
            // content.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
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
            // The true argument includes inactive children.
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
            isFound = true;
            print("ffffffffffffffffffffffffffffffffffff");
            // PowerSuccess ignores its argument. Success is reported on every found call,
            // including moves between tracked statuses.
            powerCommon.PowerSuccess(4);

        }


        private void OnTrackingLost()
        {
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Disable rendering:
            foreach (Renderer component in rendererComponents)
            {
                // Objects stay active; only their drawing and collision are turned off.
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
}

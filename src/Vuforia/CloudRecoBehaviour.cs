using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This MonoBehaviour implements the Cloud Reco Behaviour.<br/>
    /// This component allows specific Vuforia features to be tweaked from the inspector.<br/>
    /// For instance, it allows to set up callback methods when new results are available from the cloud.<br/>
    /// </summary> 
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}

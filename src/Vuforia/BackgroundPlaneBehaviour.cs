using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This component captures BackgroundPlane properties from unity inspector
    /// </summary>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}

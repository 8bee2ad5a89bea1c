using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This component captures hide excess area properties from unity inspector
    /// </summary>
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
    {

    }
}

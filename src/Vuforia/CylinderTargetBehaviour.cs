/*
 * Uses CylinderTargetAbstractBehaviour as it is, adding no members.
 */
using UnityEngine;
namespace Vuforia
{
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
    }
}

/*
 * Uses ImageTargetAbstractBehaviour as it is, adding no members.
 */
using UnityEngine;

namespace Vuforia
{
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
}

/*
 * Singleton component holding one private GameObject field, no behaviour.
 */
using UnityEngine;

public sealed class Level_02_InstanceItem : Singleton<Level_02_InstanceItem> 
{
	private GameObject target;
}

/*
 * Keeps a MeshCollider matching a skinned mesh's current pose by baking the renderer into a
 * private copy of its mesh that the collider uses. updateBakeMesh chooses whether baking happens
 * once in Awake, on each enable, or every frame.
 */
using UnityEngine;

[RequireComponent(typeof(SkinnedMeshRenderer), typeof(MeshCollider))]
public class DynamicMeshCollider : MonoBehaviour
{
	private SkinnedMeshRenderer skinnedMeshRenderer;
	private Mesh mesh;
	public BakeMeshUpdate updateBakeMesh = BakeMeshUpdate.OnUpdate;

	public enum BakeMeshUpdate
	{
		OnAwake,
		OnEnable,
		OnUpdate
	}

	void Awake()
	{
		skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
		mesh = (Mesh)Instantiate(skinnedMeshRenderer.sharedMesh);
		GetComponent<MeshCollider>().sharedMesh = mesh;

		if (updateBakeMesh == BakeMeshUpdate.OnAwake)
			BakeMesh();
	}

	void Update()
	{
		if (updateBakeMesh == BakeMeshUpdate.OnUpdate)
			BakeMesh();
	}

	void OnEnable()
	{
		if (updateBakeMesh == BakeMeshUpdate.OnEnable)
			BakeMesh();
	}

	void BakeMesh()
	{
		// The collider is switched off and on around the bake so it takes up the changed vertices.
		GetComponent<Collider>().enabled = false;
		skinnedMeshRenderer.BakeMesh(mesh);
		GetComponent<Collider>().enabled = true;
	}
}

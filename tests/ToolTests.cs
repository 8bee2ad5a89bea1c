/*
 * Checks smaller components on freshly built objects. These are item equipping and slot swapping,
 * the UI viewport that fits a camera between two corner points, and a mesh collider kept in step
 * with a skinned mesh. The last test covers the AR camera's focus, its debug toggle and tools log,
 * and the clearing of the scan scene. Most tests load the main scene and add only the objects they
 * need.
 */
using System.IO;
using UnityEngine;
using Vuforia;
using Xunit;

public class ToolTests
{
	static InvBaseItem Item(int id, InvBaseItem.Slot slot)
	{
		// The attachment prefab is built through EngineHost.MakeAsset. Equal minimum and maximum
		// levels make the equipped level exactly 3.
		GameObject prefab = EngineHost.MakeAsset(() => new GameObject("Item" + id));
		return new InvBaseItem { id = id, name = "Item" + id, slot = slot, minItemLevel = 3, maxItemLevel = 3, attachment = prefab };
	}

	[Fact]
	public void ItemsAreEquippedAttachedAndSwappedWithTheHeldItem()
	{
		Play.Load("main");
		InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
		db.items.Add(Item(7, InvBaseItem.Slot.Weapon));
		GameObject hero = new GameObject("Hero");
		// The hero stays inactive while EquipItems and the hand's attachment point are added, so
		// EquipItems acts only once the database, the item id and the slot are all in place.
		hero.SetActive(false);
		hero.AddComponent<EquipItems>().itemIDs = new[] { 7 };
		GameObject hand = new GameObject("Hand");
		hand.transform.parent = hero.transform;
		hand.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		hero.SetActive(true);
		EngineHost.Step(Play.Frame);
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		Assert.Equal(3, equipment.GetItem(InvBaseItem.Slot.Weapon).itemLevel);
		// EquipItems removes itself after equipping.
		Assert.Null(hero.GetComponent<EquipItems>());
		Assert.Equal("Item7(Clone)", hand.transform.GetChild(0).name);

		db.items[0] = Item(8, InvBaseItem.Slot.Weapon);
		EquipRandomItem random = new GameObject("Random").AddComponent<EquipRandomItem>();
		random.equipment = equipment;
		// A random pick from a one-item database must be item 8. The hand keeps exactly one child,
		// so the old attachment is replaced rather than stacked.
		random.SendMessage("OnClick");
		EngineHost.Step(Play.Frame);
		Assert.Equal(db.items[0], equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem);
		Assert.Equal(1, hand.transform.childCount);
		Assert.Equal("Item8(Clone)", hand.transform.GetChild(0).name);

		UIItemStorage storage = new GameObject("Bag").AddComponent<UIItemStorage>();
		InvGameItem stored = new InvGameItem(1, Item(1, InvBaseItem.Slot.Shield));
		InvGameItem held = new InvGameItem(2, Item(2, InvBaseItem.Slot.Shield));
		storage.Replace(0, stored);
		UIStorageSlot slot = new GameObject("Slot").AddComponent<UIStorageSlot>();
		slot.storage = storage;
		UIItemSlot.heldItem = held;
		// Clicking a slot while holding an item swaps it with the item stored at index 0.
		slot.SendMessage("OnClick");
		Assert.Equal(held, storage.GetItem(0));
		Assert.Equal(stored, UIItemSlot.heldItem);
	}

	[Fact]
	public void ViewportFitsTheCameraToTheCorners()
	{
		Play.Load("main");
		GameObject main = new GameObject("Main Camera") { tag = "MainCamera" };
		main.AddComponent<Camera>();
		GameObject view = new GameObject("View");
		Camera camera = view.AddComponent<UIViewport>().GetComponent<Camera>();
		UIViewport viewport = view.GetComponent<UIViewport>();
		viewport.topLeft = new GameObject("TopLeft").transform;
		viewport.topLeft.position = new Vector3(-2, 2, 0);
		viewport.bottomRight = new GameObject("BottomRight").transform;
		viewport.bottomRight.position = new Vector3(2, -2, 0);
		EngineHost.Step(Play.Frame);
		// Expects a 1280×720 screen: corners 4 units apart become a 288-pixel square centred at
		// (640, 360), with orthographicSize 0.4.
		Assert.Equal(new Rect(496 / 1280f, 216 / 720f, 288 / 1280f, 288 / 720f), camera.rect);
		Assert.Equal(0.4f, camera.orthographicSize, 4);
	}

	[Fact]
	public void MeshColliderGetsItsOwnBakedMesh()
	{
		Play.Load("main");
		GameObject body = new GameObject("Body");
		// The body is inactive while the collider is added and the shared mesh is set, so the
		// setup sees the mesh on activation.
		body.SetActive(false);
		DynamicMeshCollider dynamic = body.AddComponent<DynamicMeshCollider>();
		Mesh shared = new Mesh { vertices = new[] { Vector3.one } };
		body.GetComponent<SkinnedMeshRenderer>().sharedMesh = shared;
		body.SetActive(true);
		Mesh own = body.GetComponent<MeshCollider>().sharedMesh;
		// The collider gets its own mesh rather than the renderer's. One frame after the shared
		// mesh changes, its vertices have been copied in again.
		Assert.NotSame(shared, own);
		shared.vertices = new[] { Vector3.zero, Vector3.one };
		EngineHost.Step(Play.Frame);
		Assert.Equal(shared.vertices, own.vertices);
		Assert.True(body.GetComponent<MeshCollider>().enabled);
	}

	[Fact]
	public void ARCameraFocusesTogglesDebugAndTheScanSceneIsCleared()
	{
		Play.Load("Level_01");
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_NORMAL);
		// A focus mode set to normal is switched to continuous autofocus within 0.2 s.
		Play.Seconds(0.2f);
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.Mode);

		ARControl ar = GM.Me().ST;
		var debug = typeof(ARControl).GetField("isShowDebug", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		// Four touches turn on the private isShowDebug, which is read by reflection. Four more on
		// the very next frame leave it on.
		Touch[] four = { new Touch(), new Touch(), new Touch(), new Touch() };
		Play.Seconds(2);
		EngineHost.SetTouches(four);
		EngineHost.Step(Play.Frame);
		Assert.True((bool)debug.GetValue(ar));
		EngineHost.SetTouches(four);
		EngineHost.Step(Play.Frame);
		Assert.True((bool)debug.GetValue(ar));

		StringWriter log = new StringWriter();
		TextWriter console = System.Console.Out;
		// Console output is redirected to capture ToolsList and restored in finally, even if the
		// call throws.
		System.Console.SetOut(log);
		try { ar.ToolsList(); }
		finally { System.Console.SetOut(console); }
		Assert.Contains("name : ARCamera(Clone)", log.ToString());

		GameObject bg = new GameObject("ScanScene") { tag = "ARBG" };
		GameObject[] cubes = { new GameObject("CubeWorld"), new GameObject("CubeWorld") };
		Singleton<ClearObjects>.Instance.ClearSome();
		// Destroy takes effect at the end of the frame, hence the step before checking that the
		// ARBG-tagged object and both CubeWorld objects are gone. The counter i ends at 2.
		EngineHost.Step(Play.Frame);
		Assert.True(bg == null && cubes[0] == null && cubes[1] == null);
		Assert.Equal(2, Singleton<ClearObjects>.Instance.i);
	}
}

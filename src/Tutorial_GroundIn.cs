using UnityEngine;
public sealed class Tutorial_GroundIn : Singleton<Tutorial_GroundIn>
{
    float ground_x;
    int spawnedNext=0;
    void Start () 
    {
        try
        {
            Singleton<Tutorial_GaMeSceneControl>.Instance.Jump_high_profile();
        }
        catch
        {
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // When this piece reaches x -7, the next piece is spawned 20.57 units ahead, so the piece
        // lands at about 13.57. The spawnedNext flag keeps it to one spawn per piece.
        if (transform.position.x <= -7 && spawnedNext==0)
        {
            spawnedNext++;
            ground_x = transform.position.x + 20.57f;
            Singleton<Tutorial_InstenceC>.Instance.InstanceMap(ground_x);
        }
        // A piece is removed at x -20.42, after it has fully left the view.
        if (transform.position.x <= -20.42f)
        {
            Destroy(gameObject);
        }
	}
    void OnDestroy()
    {
        OnApplicationQuit();
    }
}

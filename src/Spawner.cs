using UnityEngine;

public class Spawner : MonoBehaviour {

    // array for the spawnpoints
    public Transform[] spawnPoints;
    public GameObject enemies;

    int lastUsedIndex = -1;

    // Use this for initialization
    void Start ()
    {
        // sets the array's values to spawn points: the children, without the spawner's own transform
        spawnPoints = System.Array.FindAll(GetComponentsInChildren<Transform>(), t => t != transform);
	}

    // function for spawning enemies
    void SpawnEnemies()
    {
        // the random number thats used is between the total amount in the array
        int RandomIndex = Random.Range(0, spawnPoints.Length);

        // Redraws until the index differs from lastUsedIndex.
        while (RandomIndex == lastUsedIndex)
            RandomIndex = Random.Range(0, spawnPoints.Length);

        // this loop is spawning in the enemies at this point
        for (int i =0; i < 2; i++)
        {
            // Both enemies appear at the same point and rotation.
            Instantiate(enemies, spawnPoints[RandomIndex].position, spawnPoints[RandomIndex].rotation);
        }
    }

    // on trigger check smaller box to w8 for player then
    //  spawning happens then deletes itself

    void OnTriggerEnter(Collider col)
    {
        // checks if the object colliding with the box is tagged as player
        if (col.gameObject.tag == "Player")
        {
            // this calls for the spawning function
            SpawnEnemies();

            // this destroys the game object once it has been reached
            // by the player so no more spawning from this game object
            Destroy(gameObject);
        }
    }
}

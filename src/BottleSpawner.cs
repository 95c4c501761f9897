/*
 * Works out a square spawn area from the Ground object's scale and picks bottle spawn points
 * around the player. Awake sets the bounds before Start sizes the bottles array by bottleMax and
 * sets the first spawn point. spawnCheck draws random points inside those bounds.
 */
using UnityEngine;

public class BottleSpawner : MonoBehaviour
{
    GameObject levelBase;
    Vector3 spawnPoint;
    public int radius = 25;
    Player player;
    int bottleCount = 0;

    public int bottleMax;
    private float spawnXMin;
    private float spawnXMax;
    private float spawnZMin;
    private float spawnZMax;
    public GameObject[] bottles;
    void Awake()
    {
        // Each bound is the ground's x scale times its z scale, so a ground scaled (5, 1, 5) gives
        // -25 to 25 on both x and z.
        Vector3 groundScale = GameObject.Find("Ground").transform.localScale;
        spawnXMin = groundScale.x * groundScale.z * -1;
        spawnXMax = groundScale.x * groundScale.z;
        spawnZMin = groundScale.z * groundScale.x * -1;
        spawnZMax = groundScale.z * groundScale.x;
    }

     void Start()
    {
        bottles = new GameObject[bottleMax];
        player = FindObjectOfType<Player>();

        for(int i = 0;i<bottleMax;i++)
            if (i != 0)
            {
                foreach(GameObject bottle in bottles)
                {
                    for (int k = 0; k < bottleCount; k++)
                    {
                    }
                }
            }
            else
            {
                // The first point offsets the player's x and this spawner's own z by radius. With
                // radius 25 and player x 3, the point's x is 28, and y is always 0.
                spawnPoint = new Vector3(player.transform.position.x + radius, 0, transform.position.z + radius);
            }
    }

    void Update()
    {

    }

    private bool spawnCheck(int k)
    {
        // checkList is freshly allocated, so every entry is false and bottleAmount stays 0. The
        // loops that read bottles then do not run, and the method returns false.
        bool[] checkList = new bool[bottleMax];

        for (int u = 0; u < checkList.Length; u++)
        {
            int bottleAmount = 0;
            for (int i = 0; i < checkList.Length; i++)
            {
                if (checkList[i] == true)
                {
                    bottleAmount++;
                }
            }

            for (int z = 0; z < bottleAmount; z++)
            {
                spawnPoint = new Vector3(Random.Range(spawnXMin, spawnXMax), 0, Random.Range(spawnZMin, spawnZMax));
                int i = 0;
                while (i < bottleAmount)
                {
                    if (spawnPoint.x < spawnPoint.x - bottles[z].transform.position.x && spawnPoint.y < spawnPoint.x - bottles[z].transform.position.y)
                    {
                        spawnPoint = new Vector3(Random.Range(spawnXMin, spawnXMax), 0, Random.Range(spawnZMin, spawnZMax));
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
        return false;
    }
}

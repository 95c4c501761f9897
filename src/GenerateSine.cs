using UnityEngine;

public class GenerateSine : MonoBehaviour
{
    public GameObject waves;
    public GameObject spawnPoint;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown fires once per press, so holding V spawns one wave, not one per frame.
        if(Input.GetKeyDown(KeyCode.V))
        Instantiate(waves, spawnPoint.transform.position, Quaternion.identity);
    }
}

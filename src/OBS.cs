using UnityEngine;

public class OBS : MonoBehaviour
{
    public float tocdo = 4; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left at tocdo units per second, frame-rate independent.
        transform.position += Vector3.left * tocdo * Time.deltaTime;
    }
}

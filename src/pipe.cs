/*
 * Spawns copies of spawnpipe at a random height around this object once chophepsinhra is set, at
 * most once per spawntime seconds, and destroys each copy after 7 seconds.
 */
using UnityEngine;

public class pipe : MonoBehaviour
{
    public GameObject spawnpipe;
    public float spawntime = 1.6f;
    private float time;
    private float docao=2.2f;
    private float randomHeight;
    public bool chophepsinhra;
    // Start is called before the first frame update
    void Start()
    {
        time = spawntime;
        chophepsinhra=false;
    }

    // Update is called once per frame
    void Update()
    {
        // Because time starts equal to spawntime, this test first passes one frame later, so the
        // first pipe appears almost as soon as spawning is allowed.
        if (time > spawntime && chophepsinhra)
        {
            
            // randomHeight is zeroed after each spawn, so the offset falls between -docao and
            // docao, here -2.2 to 2.2.
            randomHeight += Random.Range(-docao, docao);
            Vector3 spawnVitri = new Vector3(transform.position.x, transform.position.y + randomHeight, transform.position.z);
            Destroy(Instantiate(spawnpipe, spawnVitri, Quaternion.identity),7f);
            time = 0;
            randomHeight = 0f;
        }
        time += Time.deltaTime;       
    }
}

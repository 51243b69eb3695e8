/*
 * Makes a 2D body hop on a left click or Space, with a sound on each press. The first press starts
 * the round: it turns gravity on, lets the pipe spawner on chophep spawn, and hides the massage
 * sprite.
 */
using UnityEngine;

public class Move : MonoBehaviour
{   
    Rigidbody2D rb;
    public float lucnhay = 7f;
    bool batdau;
    public GameObject chophep;
    public GameObject massage;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        batdau = false;
        rb.gravityScale = 0;
        massage.GetComponent<SpriteRenderer>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {   
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            SoundCon.instance.Playsound("nhay", 0.5f);
            if (!batdau)
            {
                batdau = true;
                rb.gravityScale = 2.2f;
                chophep.GetComponent<pipe>().chophepsinhra = true;
                massage.GetComponent<SpriteRenderer>().enabled = false;
            }
            // Clearing the velocity first makes every hop the same height, however fast the body
            // was falling.
            rb.velocity = Vector2.zero;
            rb.AddForce(Vector2.up * lucnhay, ForceMode2D.Impulse);
        }
    }
}

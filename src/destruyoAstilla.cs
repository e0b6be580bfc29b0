/*
 * Fades out and destroys a splinter after a random lifetime, and makes it sink into lava on
 * contact. Start fixes the time of death, and Update fades the alpha once that time passes,
 * destroying the object when alpha falls below 0.1. Touching a LAVA trigger spawns a fire effect
 * at the lava surface and destroys the splinter one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class destruyoAstilla : MonoBehaviour
{
    float VidaAstilla;
    float TimerAstilla;
    public GameObject FuegoLava;

    // Use this for initialization
    void Start()
    {
        // The int arguments exclude the max, so the lifetime is 1 or 2 seconds.
        VidaAstilla = Random.Range(1, 3);
        VidaAstilla = Time.time + VidaAstilla;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > VidaAstilla)
        {
            float R = this.gameObject.GetComponent<SpriteRenderer>().color.r;
            float G = this.gameObject.GetComponent<SpriteRenderer>().color.g;
            float B = this.gameObject.GetComponent<SpriteRenderer>().color.b;
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(R, G, B, Mathf.Lerp(this.gameObject.GetComponent<SpriteRenderer>().color.a, 0, 0.1f));
        }

        if (this.gameObject.GetComponent<SpriteRenderer>().color.a < 0.1)
        {
            Destroy(this.gameObject);
        }

    }

    private void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "LAVA")
        {
            Rigidbody2D RB = GetComponent<Rigidbody2D>();
            Vector2 aca = new Vector2(transform.position.x, other.transform.parent.position.y);
            GameObject FUEGO = Instantiate(FuegoLava, aca, Quaternion.identity);
            FUEGO.transform.SetParent(other.transform.parent);

            RB.velocity = new Vector2(0,0);
            RB.angularVelocity = RB.angularVelocity/10;
            RB.angularDrag = 1;
            RB.drag = 1;
            // Gravity scale equals the height above the lava's parent, so it shrinks as the
            // splinter sinks and turns negative below that point.
            RB.gravityScale = transform.position.y-other.transform.parent.position.y;
            this.StartCoroutine("MatoPiedra");
        }
        
    }

    IEnumerator MatoPiedra()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}

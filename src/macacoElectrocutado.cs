/*
 * At Start, throws the parent's rigidbody upward with a random sideways speed and a spin, and
 * tints this sprite with MiColor. The parent needs a Rigidbody2D.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class macacoElectrocutado : MonoBehaviour
{
   Rigidbody2D RB;
   public Color MiColor;
   
    // Use this for initialization
    void Start()
    {
        ArrancoElectrocutado();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void ArrancoElectrocutado()
    {
        RB = transform.parent.GetComponent<Rigidbody2D>();
        RB.velocity = new Vector2(Random.Range(-4, 4), 6);
        RB.angularVelocity = 100;
        GetComponent<SpriteRenderer>().color = MiColor;

    }
}

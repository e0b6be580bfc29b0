using UnityEngine;
using UnityEngine.SceneManagement;

public class elijoTiznado : MonoBehaviour
{
    public Sprite[] Tiznado;
    Rigidbody2D RB;
    // Use this for initialization
    void Start()
    {
        // Random.Range with ints excludes the max, so every sprite index is valid; an empty array
        // throws.
        GetComponent<SpriteRenderer>().sprite = Tiznado[Random.Range(0, Tiznado.Length)];

        RB = transform.parent.GetComponent<Rigidbody2D>();
        // Launches the parent body upward with a random horizontal speed from -4 to 3.
        RB.velocity = new Vector2(Random.Range(-4, 4), 6);
        RB.angularVelocity = 500;
    }

    // Update is called once per frame
    void Update()
    {

    }
}

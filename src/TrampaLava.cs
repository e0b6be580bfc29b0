using UnityEngine;

public class TrampaLava : MonoBehaviour
{
    public float VelocidadSubida;
    bool subiendo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The rise is fixed per frame (VelocidadSubida/200), so lava speed depends on frame rate;
        // it stops while paused.
        if(subiendo && !GameObject.Find("_Scripts").GetComponent<ControlNiveles>().pausa)
        transform.position = new Vector2(transform.position.x, transform.position.y+VelocidadSubida/200);
    }

    private void OnTriggerEnter2D(Collider2D other) {
        Debug.Log("SUBIENDO");
        // Any collider entering starts the rise; the sound is only restarted if not already
        // playing.
        if(GetComponentInChildren<PlaySFXPropio>().audio0.isPlaying == false)
          GetComponentInChildren<PlaySFXPropio>().PLAYme();
        subiendo = true;
    }
}

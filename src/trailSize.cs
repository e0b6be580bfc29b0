/*
 * Scales up to two child trails to match the plato's motion. Update keeps searching for an object
 * named PLATO until it finds one, then takes the first child trail as A and the last of the others
 * as B.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class trailSize : MonoBehaviour
{
    Rigidbody2D PlatoRB;
    TrailRenderer MiTrailA;
    TrailRenderer MiTrailB;
    float TrailSize;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(PlatoRB == null && GameObject.Find("PLATO") != null)
        {
            PlatoRB = GameObject.Find("PLATO").GetComponent<Rigidbody2D>();

          foreach(TrailRenderer TAIL in gameObject.GetComponentsInChildren<TrailRenderer>())
          {
              if(MiTrailA == null)
              {
                  MiTrailA = TAIL;
              }

              else
              {
                  MiTrailB = TAIL;
              }
          }
        }

        if(MiTrailA != null)
        {
        // The trail time eases 20% per frame toward linear speed plus absolute spin, and B copies
        // A.
        MiTrailA.time = Mathf.Lerp(MiTrailA.time, PlatoRB.velocity.magnitude + Mathf.Abs(PlatoRB.angularVelocity), 0.2f);
        if(MiTrailB != null)
            MiTrailB.time = MiTrailA.time;
        }
    }
}

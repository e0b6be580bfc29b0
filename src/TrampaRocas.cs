/*
 * Spawns a batch of falling rocks around this object at a fixed period. Start reads the horizontal
 * spawn range from the local x of the child markers LimiteIzq and LimiteDer. Each batch places
 * cantidad copies of RocaCae at a random x in that range and a random height, with a random size,
 * a matching mass and some spin.
 */
using UnityEngine;

public class TrampaRocas : MonoBehaviour
{
    public GameObject RocaCae;
    float Xmin;
    float Xmax;
    float TiempoActual;
    public float Tamanio = 1;
    public int cantidad = 3;
    public float TiempoDiferencia = 2;

    // Start is called before the first frame update
    void Start()
    {
        foreach(Transform HIJO in GetComponentsInChildren<Transform>()) 
        {

            if(HIJO.name == "LimiteIzq")
            {
                Xmin = HIJO.localPosition.x;
            }

            if(HIJO.name == "LimiteDer")
            {
                Xmax = HIJO.localPosition.x;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        TiempoActual += Time.deltaTime;
        if(TiempoActual > TiempoDiferencia)
        {
            TiempoActual = 0;

            for(int ROCAS = 0; ROCAS < cantidad; ROCAS ++)
            {
                // With int arguments Random.Range excludes the max, so the height offset is a
                // whole number from 0 to 5.
                GameObject NuevaRoca = Instantiate(RocaCae, new Vector3(transform.position.x+Random.Range(Xmin, Xmax), transform.position.y+Random.Range(0,6)) , Quaternion.identity);
                NuevaRoca.name = "ROCA_INICIAL";

                float Tam = Random.Range(0.3f, Tamanio);
                NuevaRoca.transform.localScale = new Vector3(Tam,Tam,1);
                // Mass scales with size; for example, Tam 0.5 halves the prefab's mass.
                NuevaRoca.GetComponent<Rigidbody2D>().mass *= Tam;


                NuevaRoca.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-8,8));

            }
        }
  
    }
}

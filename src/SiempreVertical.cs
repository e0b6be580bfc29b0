using UnityEngine;

public class SiempreVertical : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // Forces identity rotation every frame so the object stays upright whatever its parent
       // does.
       transform.rotation = Quaternion.LookRotation(Vector3.forward);
    }
}

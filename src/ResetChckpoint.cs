using UnityEngine;

public class ResetChckpoint : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Zeroes the stored checkpoint position and time so the next start ignores any earlier
    /// checkpoint.
    /// </summary>
    public void resetCHCK()
    {
        PlayerPrefs.SetFloat("checkpoint_x", 0);
        PlayerPrefs.SetFloat("checkpoint_y", 0);
        PlayerPrefs.SetFloat("TiempoCheckpoint", 0);
    }
}

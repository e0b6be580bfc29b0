using UnityEngine;
using UnityEngine.SceneManagement;

public class respawnPoint : MonoBehaviour
{
	/// <summary>
	/// Holds a spawn position for other scripts to read; this class sets nothing itself.
	/// </summary>
	public Vector2 SpawnPoint;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	

}

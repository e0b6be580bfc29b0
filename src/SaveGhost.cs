/*
 * Records a run of the current level as timed samples and replays a saved run as a ghost object.
 * While SaveRun is set, Update samples the plato held by ELIJO_PLATO every Intervalo seconds. On
 * death or arrival it adds one last sample and writes all lines to a text file for that level in
 * persistent data. When LoadRun is set and the level clock has started, the file is read back and
 * GHOST is moved toward each sample in turn. Each line holds level time, x, y and rotation,
 * separated by commas.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveGhost : MonoBehaviour
{
    public bool SaveRun;
    public bool LoadRun;
    bool loadingGhost;

    ELIJO_PLATO PlatoPadre;
    GameObject GHOST;

    /// <summary>
    /// Each entry is the string "time,x,y,rotation" built by concatenating the float values.
    /// </summary>
    [HideInInspector] public List<string> Posiciones;
    int indice;
    float Tiempo;
    // The replay keeps its own samples, index and clock, so a run can be recorded while a ghost
    // replays.
    List<string> PosicionesGhost = new List<string>();
    int indiceGhost;
    float TiempoGhost;
    public float Intervalo = 0.3f;

    /// <summary>
    /// Target pose and step size for the ghost, kept between frames so it keeps moving toward the
    /// last target it was given.
    /// </summary>
    float posX, posY, rot, dist;

    // Start is called before the first frame update
    void Start()
    {
        PlatoPadre = GetComponent<ELIJO_PLATO>();
        GHOST = GameObject.Find("GHOST");
        // GameObject.Find only returns active objects, so GHOST is found before it is hidden; it
        // stays hidden until a replay starts.
        GHOST.SetActive(false);
        indice = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(SaveRun && PlatoPadre.NuevoPlato)
        {
            if(PlatoPadre.NuevoPlato.GetComponent<PlatoScript>().muerto || PlatoPadre.NuevoPlato.GetComponent<PlatoScript>().llegada)
            {
                // Cleared first so that the final sample and the file write happen once per run.
                SaveRun = false;

                Debug.Log(Posiciones);
                Posiciones.Add(PlatoPadre.NuevoPlato.GetComponent<PlatoScript>().TiempoNivel + "," + PlatoPadre.NuevoPlato.GetComponent<Rigidbody2D>().position.x + "," + PlatoPadre.NuevoPlato.GetComponent<Rigidbody2D>().position.y + "," + PlatoPadre.NuevoPlato.GetComponent<Rigidbody2D>().rotation);
                autoSave();
            }

           // Sampling only begins once the level clock is above zero.
           if(PlatoPadre.NuevoPlato.GetComponent<PlatoScript>().TiempoNivel > 0) {

            Tiempo += Time.deltaTime;
             if(Tiempo >= Intervalo)
                {
                    Tiempo = 0;
                    Posiciones.Add(PlatoPadre.NuevoPlato.GetComponent<PlatoScript>().TiempoNivel + "," + PlatoPadre.NuevoPlato.GetComponent<Rigidbody2D>().position.x + "," + PlatoPadre.NuevoPlato.GetComponent<Rigidbody2D>().position.y + "," + PlatoPadre.NuevoPlato.GetComponent<Rigidbody2D>().rotation);
                    indice ++;
                }
            }
        }

        if(LoadRun && PlatoPadre.NuevoPlato && PlatoPadre.NuevoPlato.GetComponent<PlatoScript>().TiempoNivel > 0)
        {
            GHOST.SetActive(true);
            // Cleared so that the file is read once for each request.
            LoadRun = false;
            loadingGhost = true;
            indiceGhost = 0;
            load(SceneManager.GetActiveScene().name);
        }

        if(loadingGhost)
        {
            TiempoGhost += Time.deltaTime;
            // Each step reads the next entry's position once TiempoGhost passes the current entry's
            // time, so the ghost heads one sample ahead.
            if(indiceGhost < PosicionesGhost.Count-1)
            {
                if(TiempoGhost >= float.Parse(PosicionesGhost[indiceGhost].Split(',')[0]))
                {
                    posX = float.Parse(PosicionesGhost[indiceGhost+1].Split(',')[1]);
                    posY = float.Parse(PosicionesGhost[indiceGhost+1].Split(',')[2]);
                    rot = float.Parse(PosicionesGhost[indiceGhost+1].Split(',')[3]);
                    dist = Vector2.Distance(GHOST.transform.position, new Vector2(posX, posY));
                    
                    indiceGhost ++;
                }
            }
            else
            {
                // When every sample has been used, the ghost hides only after it reaches the last
                // target exactly.
                if(GHOST.transform.position == new Vector3(posX, posY, 0))
                {
                    GHOST.SetActive(false);
                }
            }

                // dist is the gap measured when the target was set, so each frame covers at most a
                // twentieth of it; for example, a 2-unit gap moves at most 0.1 per frame.
                GHOST.transform.position = Vector2.MoveTowards(GHOST.transform.position, new Vector2(posX, posY), dist/20);
                GHOST.transform.rotation = Quaternion.Lerp(GHOST.transform.rotation, Quaternion.Euler(0,0,rot), 0.1f);
        }
    }

    private void autoSave()
    {
        // There is one file per scene name, so each save replaces the previous run of that level.
        string NomAlias = Application.persistentDataPath + "/ghost" + SceneManager.GetActiveScene().name + ".txt";
        
        StreamWriter writer = new StreamWriter(NomAlias);

        foreach(string Posicion in Posiciones)
        {
            Debug.Log(Posicion);
            writer.WriteLine(Posicion);
        }

        writer.Flush();
        writer.Close();

        Debug.Log("SALVADO EL RUN en: " + NomAlias);
    }

    private void load(string Nivel)
    {
        string NomAlias = Application.persistentDataPath + "/ghost" + Nivel + ".txt";
        if (!File.Exists(NomAlias))
        {
            // No run of this level was saved yet, so there is no ghost to show.
            loadingGhost = false;
            GHOST.SetActive(false);
            return;
        }
        StreamReader reader = new StreamReader(NomAlias);
        while (!reader.EndOfStream)
        {
            // Lines are appended to whatever PosicionesGhost already holds.
            PosicionesGhost.Add(reader.ReadLine());
        }
        reader.Close();

    }




}

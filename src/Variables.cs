/*
 * Builds the game's shared lookup tables and its saved defaults once, when this object starts, and
 * keeps the object alive across scene loads. Start first fills in-memory arrays: planet names,
 * comma-led level-name lists, pilot names, unlock requirement texts, prices and points per
 * finishing position. It then writes planet names, leaderboard ID lists and counters to
 * PlayerPrefs. When no PlayerName key is saved, it treats the player as new and seeds reward
 * flags, level and pilot unlock strings, and eleven high-score rows for every level, using
 * TiempoIncrementa to build rising times for the earlier levels. Update quits the app when Escape
 * is pressed in the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;

/// <summary>
/// Fields marked HideInInspector are filled by Start rather than in the Inspector, so arrays such
/// as PLANETAS, NOMBRESPILOTOS and PtsPos stay null until Start has run; Unity calls Awake first,
/// then Start, then Update every frame.
/// </summary>
public class Variables : MonoBehaviour
{
#region Inspector

    /// <summary>
    /// When ticked in the Inspector, Start ends on every launch, new player or not, by overwriting
    /// the saved pilot string and the P1 to P3 level strings with all 't' characters and resetting
    /// P0 to all 'f'.
    /// </summary>
    public bool TodoAbierto;
	/// <summary>
	/// Read only when Start fills REQUISITOS: in demo mode every pilot from index 2 on gets the
	/// same full-version text instead of its own requirement, while indexes 0 and 1 stay empty in
	/// both modes.
	/// </summary>
	public bool DEMO;
	public bool ADS= false;
    //número total de planetas.
    [HideInInspector]
    public int TotalPlanetas = 4;
    //número de planeta en el que se esté.
    [HideInInspector]
    public int PlanetaActual;
    //nombre del nivel actual.
    [HideInInspector]
    public string NivelActual;
    //escena anterior, utilizado para que los botones retry y back sepan a qué escena volver.
    [HideInInspector]
    public string EscenaAnterior;
    //arreglo con los nombres de los ṕlanetas.
    [HideInInspector]
    public string[] PLANETAS;
    //Arreglo con los nombres de los pilotos disponibles en el selector de personajes
    [HideInInspector]
    public string[] NOMBRESPILOTOS;
    //Arreglo con los requisitos de cada personaje.
    [HideInInspector]
    public string[] REQUISITOS;
    [HideInInspector]
    public int PlanetaDesbloqueado;
    //Arreglo con los precios correspondientes en los personajes que no se desbloquean conseguido sonidos.
    [HideInInspector]
    public float[] PRECIOS;
    /// <summary>
    /// Filled from the saved PlayerName key only when that key exists; the new-player branch writes
    /// no name, so for a new player this stays null.
    /// </summary>
    [HideInInspector]
    public string NombreUsuario;
    /// <summary>
    /// One string per planet index, each a comma-separated list that starts with a comma, so
    /// splitting it on commas gives an empty entry 0 and the level names at entries 1 to 15 (1 to 4
    /// for index 0), matching the level numbers used in the PnNm keys.
    /// </summary>
    [HideInInspector]
    public string[] NombreNiveles;
    /// <summary>
    /// Leaderboard ID lists for planets 1, 2 and 3, built in Start with the same leading-comma
    /// layout as NombreNiveles and then saved to PlayerPrefs; they are private, so PlayerPrefs is
    /// the only place this class exposes them, and planet 0 has no list.
    /// </summary>
    private string IDLeaderboards1;
    private string IDLeaderboards2;
    private string IDLeaderboards3;
    /// <summary>
    /// Points awarded per finishing position, indexed by the position number itself; index 0 holds
    /// 0 so positions 1 to 10 can be used directly without subtracting one.
    /// </summary>
    [HideInInspector]
    public int[] PtsPos;
    [HideInInspector]
    public int PortraitUsuario;
    /// <summary>
    /// Scratch buffer of 12 strings reused for every seeded level: entries 1 to 10 hold
    /// 'time,number,name' rows for positions 1 to 10 and entry 11 holds a row with empty fields;
    /// entry 0 is never written. It is created only in the new-player branch, so it stays null for
    /// returning players.
    /// </summary>
    private string[] datos;
    /// <summary>
    /// Planet and Level are used only to build PPrefsKey while seeding; Level is set to 1 at the
    /// start of each planet and incremented before each following level.
    /// </summary>
    private int Planet;
    private int Level;
    /// <summary>
    /// Holds 'P' + planet + 'N' + level, for example P2N7 for planet 2, level 7; every seeded row
    /// is saved under HighScore_ + this key + _Pos + position.
    /// </summary>
    private string PPrefsKey;
    /// <summary>
    /// Running total and last random step used by TiempoIncrementa; each generated level sets
    /// TiempoCorredor to its fixed first-place time before any call, so the totals never leak from
    /// one level into the next.
    /// </summary>
    private float TiempoCorredor;
    private float deltaTiempoCorredor;
        #endregion


    /// <summary>
    /// Awake runs before Start, so the invariant culture is in place before Start formats any time
    /// with ToString; setting CurrentCulture affects only the calling thread, which is the main
    /// thread that also runs Start and Update.
    /// </summary>
    void Awake()
    {
        // Times and positions are kept as comma-separated text, so numbers are written and read
        // with a decimal point whatever the device's language.
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
    }

    void Start()
    {
        //INCREMENTAR UNA VEZ CADA JUGADOR QUE INICÍA EL JUEGO.
        if (PlayerPrefs.HasKey("Played"))
        {
            // The launch count is read, incremented and written back only when the Played key
            // already exists; this method never creates the key, so without it nothing is counted.
            int Played = PlayerPrefs.GetInt("Played");
            Played++;
            PlayerPrefs.SetInt("Played", Played);
        }
        //Evita que el objeto se destruya al cambiar de escena.
        DontDestroyOnLoad(gameObject);
        // Music, effects and vibration settings are stored as the strings 'true' or 'false' rather
        // than ints, and each is written only when missing, so a choice the player has saved is
        // kept across launches.
        if (!PlayerPrefs.HasKey("Musica"))
        {
            PlayerPrefs.SetString("Musica", "true");
        }
        if (!PlayerPrefs.HasKey("SFX"))
        {
            PlayerPrefs.SetString("SFX", "true");
        }
        if (!PlayerPrefs.HasKey("Vibrar"))
        {
            PlayerPrefs.SetString("Vibrar", "true");
        }
        //fija los cuadros por segundo a 60
        Application.targetFrameRate = 60;

        //Se especifican los nombres de los planetas que hay en el juego.
        PLANETAS = new string[TotalPlanetas + 1];
        // With TotalPlanetas at 4 the array has five slots; indexes 0 to 3 are filled here and
        // index 4 stays null.
        PLANETAS[0] = "Flight School";
        PLANETAS[1] = "Kepler";
        PLANETAS[2] = "Natur";
        PLANETAS[3] = "Ygnus";
        ///los nombres de los planetas se guardan en palyerPrefs.
        PlayerPrefs.SetString("planeta1", "Kepler");
        // Only planets 1 to 3 are saved by name, under keys planeta1 to planeta3; the name at
        // index 0 lives only in PLANETAS.
        PlayerPrefs.SetString("planeta2", "Natur");
        PlayerPrefs.SetString("planeta3", "Ygnus");
        //Para saber cuantos planetas existen al cambiar de escena, se necesita el número de planetas, el TotalPlanet es el número de planetas.
        PlayerPrefs.SetInt("TotalPlanetas", TotalPlanetas);
        //Se especifican los nombres de los niveles de cada planeta, separados por comas.
        NombreNiveles = new string[TotalPlanetas + 1];
        // Each name is appended with a leading comma, so after a comma split entry n is level n;
        // for example splitting index 0 gives five entries, an empty one and then the four lesson
        // names.
        NombreNiveles[0]  = ",Lesson 1: Going Up!";
        NombreNiveles[0] += ",Lesson 2: First Gear!";
        NombreNiveles[0] += ",Lesson 3: Controlled Fall";
        NombreNiveles[0] += ",Lesson 4: Parking!";

        // Fifteen names, one per seeded level P1N1 to P1N15 further down, in the same order.
        NombreNiveles[1]  = ",Kepler entry";
        NombreNiveles[1] += ",Kepler entry 2";
        NombreNiveles[1] += ",Short circuit";
        NombreNiveles[1] += ",Stairway";
        NombreNiveles[1] += ",Low fuel";
        NombreNiveles[1] += ",Kepler mines";
        NombreNiveles[1] += ",Kepler City";
        NombreNiveles[1] += ",Getting harder";
        NombreNiveles[1] += ",Two Ways";
        NombreNiveles[1] += ",Compactor";
        NombreNiveles[1] += ",Three Ways";
        NombreNiveles[1] += ",The Abyss";
        NombreNiveles[1] += ",Snail Level";
        NombreNiveles[1] += ",Minefield";
        NombreNiveles[1] += ",Marathon";

        // Fifteen names for planet 2, in the order of keys P2N1 to P2N15.
        NombreNiveles[2]  = ",Rolling temple";
        NombreNiveles[2] += ",Zigzag temple!";
        NombreNiveles[2] += ",Natur Entry";
        NombreNiveles[2] += ",Natur Entry 2";
        NombreNiveles[2] += ",Down and up and down";
        NombreNiveles[2] += ",Box storage";
        NombreNiveles[2] += ",Door in the middle";
        NombreNiveles[2] += ",Deep Jungle";
        NombreNiveles[2] += ",Smashing totems";
        NombreNiveles[2] += ",Dungeon temple";
        NombreNiveles[2] += ",Far door";
        NombreNiveles[2] += ",Chaotic level!";
        NombreNiveles[2] += ",Rolling temple 2";
        NombreNiveles[2] += ",Deep temple";
        NombreNiveles[2] += ",Natur pyramid";

        // Fifteen names for planet 3, in the order of keys P3N1 to P3N15.
        NombreNiveles[3]  = ",Entering the mine";
        NombreNiveles[3] += ",Lava inc";
        NombreNiveles[3] += ",Warehouse";
        NombreNiveles[3] += ",Crushing machine";
        NombreNiveles[3] += ",The Quarry";
        NombreNiveles[3] += ",Stalactites";
        NombreNiveles[3] += ",Factory chimneys";
        NombreNiveles[3] += ",Refinery";
        NombreNiveles[3] += ",Refinery 2";
        NombreNiveles[3] += ",Decathlon";
        NombreNiveles[3] += ",Factory";
        NombreNiveles[3] += ",The Cave";
        NombreNiveles[3] += ",Deep mine!";
        NombreNiveles[3] += ",Foundry level";
        NombreNiveles[3] += ",Giant Volcano";
        //Se le asignan los nombres a los leaderboards de cada nivel.
        IDLeaderboards1  = ",LEADERBOARD_ID_P1_01";
        // Fifteen IDs per planet in level order, so after a comma split the ID for level n sits at
        // entry n, the same layout as NombreNiveles.
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_02";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_03";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_04";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_05";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_06";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_07";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_08";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_09";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_10";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_11";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_12";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_13";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_14";
        IDLeaderboards1 += ",LEADERBOARD_ID_P1_15";

        IDLeaderboards2  = ",LEADERBOARD_ID_P2_01";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_02";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_03";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_04";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_05";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_06";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_07";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_08";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_09";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_10";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_11";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_12";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_13";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_14";
        IDLeaderboards2 += ",LEADERBOARD_ID_P2_15";

        IDLeaderboards3  = ",LEADERBOARD_ID_P3_01";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_02";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_03";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_04";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_05";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_06";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_07";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_08";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_09";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_10";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_11";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_12";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_13";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_14";
        IDLeaderboards3 += ",LEADERBOARD_ID_P3_15";

        // The three lists are rewritten on every launch, so any change to the ID text above
        // reaches saved data the next time the game starts.
        PlayerPrefs.SetString("IDLeaderboards1",IDLeaderboards1);
        PlayerPrefs.SetString("IDLeaderboards2", IDLeaderboards2);
        PlayerPrefs.SetString("IDLeaderboards3", IDLeaderboards3);
        //Se especifica la cantidad de personajes que hay en el juego.
        PlayerPrefs.SetInt("CantidadPlatos", 22);
        //Se asignan los nombres de los personajes a un arreglo.
        NOMBRESPILOTOS = new string[22];
        // NOMBRESPILOTOS, REQUISITOS and PRECIOS are parallel arrays of 22, so one index is the
        // same pilot in all three; the 22 matches the CantidadPlatos count saved just above, and
        // changing one size without the others would misalign them or throw on indexing.
        NOMBRESPILOTOS[0] = "Cosmo";
        NOMBRESPILOTOS[1] = "Betty Boost";
        NOMBRESPILOTOS[2] = "Mr. Spark";
        NOMBRESPILOTOS[3] = "Manny Eyes";
        NOMBRESPILOTOS[4] = "Travis";
        NOMBRESPILOTOS[5] = "Clutch Richards";
        NOMBRESPILOTOS[6] = "James";
        NOMBRESPILOTOS[7] = "Eve Gears";
        NOMBRESPILOTOS[8] = "Axletl";
        NOMBRESPILOTOS[9] = "Skinny Boy";
        NOMBRESPILOTOS[10] = "The Pilot";
        NOMBRESPILOTOS[11] = "Big Joe";
        NOMBRESPILOTOS[12] = "Bubbles";
        NOMBRESPILOTOS[13] = "Muffler";
        NOMBRESPILOTOS[14] = "Tereshkova";
        NOMBRESPILOTOS[15] = "Panhard II";
        NOMBRESPILOTOS[16] = "MC Queen";
        NOMBRESPILOTOS[17] = "Blue Man";
        NOMBRESPILOTOS[18] = "Zeta";
        NOMBRESPILOTOS[19] = "Nacho";
        NOMBRESPILOTOS[20] = "Jules";
        NOMBRESPILOTOS[21] = "The Spy";
        //SE especifican los requisitos de cada personaje.
        REQUISITOS = new string[22];
        //Si el juego es DEMO, los requisitos son distintos
        if (!DEMO)
        {
            // Indexes 0 and 1 get empty requirement texts and, below, a price of 0; they are also
            // the two pilots the new-player branch saves as 't' in the pilot string.
            REQUISITOS[0] = string.Empty;
            REQUISITOS[1] = string.Empty;
            // Requirement texts are plain display strings; nothing in this class checks them or
            // unlocks a pilot from them.
            REQUISITOS[2] = "Best time in Level 3 of planet Kepler";
            REQUISITOS[3] = "Finish Level 5 of planet Kepler without using a Fuel platform";
            REQUISITOS[4] = "Get in rewards";
            REQUISITOS[5] = "Finish Level 8 of planet Kepler without using a Fuel platform";
            REQUISITOS[6] = "Find it somewhere in planet Kepler";
            REQUISITOS[7] = "Finish Level 5 of planet Natur without using a Fuel platform";
            REQUISITOS[8] = "Find it somewhere in planet Kepler";
            REQUISITOS[9] = "Break all yellow lights on Level 13 of planet Natur";
            REQUISITOS[10] = "Best time in Level 11 of planet Natur";
            REQUISITOS[11] = "Find it somewhere in planet Natur";
            REQUISITOS[12] = "Finish Level 8 of planet Natur without using a Fuel platform";
            REQUISITOS[13] = "Find it somewhere in planet Natur";
            REQUISITOS[14] = "Best time in Level 5 of planet Ignus without using a checkpoint";
            REQUISITOS[15] = "Best time in Level 11 of planet Ignus without using a checkpoint";
            REQUISITOS[16] = "Best time in Level 15 of planet Kepler";
            REQUISITOS[17] = "Best time in Level 15 of planet Natur";
            REQUISITOS[18] = "Best time in Level 15 of planet Ignus";
            REQUISITOS[19] = "Break all red lights on Level 12 of planet Ignus";
            REQUISITOS[20] = "Find it somewhere in planet Ignus";
            REQUISITOS[21] = "Find it somewhere in planet Ignus";
        }
        else
        {
            REQUISITOS[0] = string.Empty;
            REQUISITOS[1] = string.Empty;
            // The loop covers indexes 2 to 21 inclusive, every pilot after the two free ones, so
            // all twenty get the same text.
            for (int i = 2; i <= 21; i++)
            {
                REQUISITOS[i] = "Get the full version";
            }
        }
        //Se especifican los precios de cada personaje.
        PRECIOS = new float[22];
        // Prices are floats indexed like NOMBRESPILOTOS; for example PRECIOS[8] is the price of
        // the pilot named at NOMBRESPILOTOS[8].
        PRECIOS[0] = 0;
        PRECIOS[1] = 0;
        PRECIOS[2] = 1100;
        PRECIOS[3] = 1500;
        PRECIOS[4] = 6500;
        PRECIOS[5] = 3100;
        PRECIOS[6] = 4100;
        PRECIOS[7] = 4900;
        PRECIOS[8] = 8000;
        PRECIOS[9] = 15000;
        PRECIOS[10] = 9000;
        PRECIOS[11] = 10000;
        PRECIOS[12] = 11000;
        PRECIOS[13] = 14000;
        PRECIOS[14] = 15000;
        PRECIOS[15] = 15500;
        PRECIOS[16] = 16000;
        PRECIOS[17] = 21000;
        PRECIOS[18] = 22000;
        PRECIOS[19] = 25000;
        PRECIOS[20] = 26000;
        PRECIOS[21] = 27007;
        //Se especifican los puntos por posición.
        PtsPos = new int[11];
        // Eleven slots so positions 1 to 10 index directly: position 1 gives 25, position 3 gives
        // 15 and position 10 gives 1, while index 0 is a zero placeholder.
        PtsPos[0] = 0; PtsPos[1] = 25; PtsPos[2] = 18; PtsPos[3] = 15; PtsPos[4] = 12; PtsPos[5] = 10; PtsPos[6] = 8;
        PtsPos[7] = 6; PtsPos[8] = 4; PtsPos[9] = 2; PtsPos[10] = 1;
        //No importa que jugadores son nuevos o viejos, los que mantienen sus escenas guardadas o no,
        //el programa agregará los niveles en blanco que no estén guardados en playerprefs.
        //Cargar HighScore
        //En esta sección se rellenan con 0 en caso de que los PlayerPrefs estén vacíos.
        //Primero se revisa si el personaje ya tiene un nombre, el personaje ya tiene un nombre quiere decir que ya jugó con anterioridad.
        if (PlayerPrefs.HasKey("PlayerName"))
        {
            NombreUsuario = PlayerPrefs.GetString("PlayerName");
        }
        //Si no tiene un nombre específico, se siginifica que el personaje es nuevo.
        else
        {
            //Se le otorgan los registro al personaje.
            PlayerPrefs.SetString("Reward_A", "false");
            // The three reward flags are stored as 'false' strings, while Rewards is a separate
            // int counter starting at 0.
            PlayerPrefs.SetString("Reward_B", "false");
            PlayerPrefs.SetString("Reward_C", "false");
            PlayerPrefs.SetInt("Rewards", 0);
            //EL juego viene con HighScores predeterminados, solo por venir con el juego.
			string nivelesP0;
            // Each level string has one more character than its planet has levels: the loop runs i
            // = 2, 3, 4, adding three 'f' to 'ff' for five characters and four levels, while the
            // planet 1 to 3 loops add fourteen to reach sixteen characters for fifteen levels.
            nivelesP0 = "ff";
            for (int i = 2; i <= 4; i++)
            {
                nivelesP0 = nivelesP0 + "f";
            }
            PlayerPrefs.SetString("P0", nivelesP0);
            string nivelesP1;
            nivelesP1 = "tt";
            for (int i = 2; i <= 15; i++)
            {
                nivelesP1 = nivelesP1 + "f";
            }
            // Only P1 starts with two 't' characters; every character of P0, P2 and P3 is 'f'.
            PlayerPrefs.SetString("P1", nivelesP1);
            string nivelesP2;
            nivelesP2 = "ff";
            for (int i = 2; i <= 15; i++)
            {
                nivelesP2 = nivelesP2 + "f";
            }
            PlayerPrefs.SetString("P2", nivelesP2);
            string nivelesP3;
            nivelesP3 = "ff";
            for (int i = 2; i <= 15; i++)
            {
                nivelesP3 = nivelesP3 + "f";
            }
            PlayerPrefs.SetString("P3", nivelesP3);
            // These logs go to the Unity console only and do not change any saved value.
            Debug.Log("P1: " + nivelesP1);
			Debug.Log("P2: " + nivelesP2);
			Debug.Log("P3: " + nivelesP3);
            // namePos is an empty string, so every seeded row ends in a bare trailing comma; for
            // example first place of P1N1 is saved as '08.71,16,'.
            string namePos = string.Empty;
			 datos = new string[12];
			// Position 11 is stored with empty fields as ',,' and, because datos[11] is never
			// reassigned and each save loop runs to 11, every level gets this same row under
			// _Pos11.
			datos[11] = ",," +namePos;
			
//NIVELES DEL PRIMER PLANETA.
            Planet = 1;
            //Cada nivel esta conformado de 10 lugares (segun las posiciones).
			Level = 1;
			// Levels 1 to 15 of planet 1 and 1 to 7 of planet 2 are seeded the same way: a fixed
			// first-place time, then each later position adds a random 0.05 to 3.09 seconds, so
			// times rise from position 1 to 10 but differ from one new install to the next.
			TiempoCorredor = 8.71f;
			deltaTiempoCorredor = 0;
            // Position 1 formats TiempoCorredor directly instead of calling TiempoIncrementa, so
            // the fixed time is kept exactly; every call below adds a new random step before
            // formatting.
            datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			// The calls run in statement order, each one building on the total left by the one
			// before, so moving or removing a line changes every later time in this level.
			datos[2] = TiempoIncrementa() + ",14," + namePos;
			datos[3] = TiempoIncrementa() + ",2," + namePos;
			datos[4] = TiempoIncrementa() + ",13," + namePos;
			datos[5] = TiempoIncrementa() + ",7," + namePos;
			datos[6] = TiempoIncrementa() + ",12," + namePos;
			datos[7] = TiempoIncrementa() + ",8," + namePos;
			datos[8] = TiempoIncrementa() + ",3," + namePos;
			datos[9] = TiempoIncrementa() + ",5," + namePos;
			datos[10] = TiempoIncrementa() + ",11," + namePos;
			//La Key se forma por el número de planeta seguido de la "N" de nivel y del número de nivel.
            PPrefsKey = "P" + Planet + "N" + Level;
            //Con el ciclo for, se logra ingresar todos los puestos de cada nivel.
			for (int i = 1; i <= 11; i++)
            {
                //Pos1 significa posición 1.
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			// Level++ moves the key to the next level while datos is overwritten entry by entry;
			// each block assigns entries 1 to 10, so only entry 11 carries over unchanged.
			Level++;
			TiempoCorredor = 11.44f;
			// Resetting deltaTiempoCorredor has no effect on the times, since TiempoIncrementa
			// overwrites it on its first call; only the new TiempoCorredor value decides where
			// this level starts.
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",13," + namePos;
			datos[3] = TiempoIncrementa() + ",14," + namePos;
			datos[4] = TiempoIncrementa() + ",2," + namePos;
			datos[5] = TiempoIncrementa() + ",3," + namePos;
			datos[6] = TiempoIncrementa() + ",7," + namePos;
			datos[7] = TiempoIncrementa() + ",8," + namePos;
			datos[8] = TiempoIncrementa() + ",11," + namePos;
			datos[9] = TiempoIncrementa() + ",6," + namePos;
			datos[10] = TiempoIncrementa() + ",12," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// This level's first place is saved as '15.02,2,', with the fixed time padded to two
			// integer digits by the format.
			TiempoCorredor = 15.02f;
			deltaTiempoCorredor = 0;
            datos[1] = TiempoCorredor.ToString("00.00") + ",2," + namePos;
			datos[2] = TiempoIncrementa() + ",14," + namePos;
			datos[3] = TiempoIncrementa() + ",16," + namePos;
			datos[4] = TiempoIncrementa() + ",13," + namePos;
			datos[5] = TiempoIncrementa() + ",7," + namePos;
			datos[6] = TiempoIncrementa() + ",4," + namePos;
			datos[7] = TiempoIncrementa() + ",9," + namePos;
			datos[8] = TiempoIncrementa() + ",5," + namePos;
			datos[9] = TiempoIncrementa() + ",6," + namePos;
			datos[10] = TiempoIncrementa() + ",3," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// With 31.08 as first place, a first random step of 1.50 would save position 2 as
			// '32.58,5,'.
			TiempoCorredor = 31.08f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",5," + namePos;
			datos[3] = TiempoIncrementa() + ",14," + namePos;
			datos[4] = TiempoIncrementa() + ",3," + namePos;
			datos[5] = TiempoIncrementa() + ",6," + namePos;
			datos[6] = TiempoIncrementa() + ",9," + namePos;
			datos[7] = TiempoIncrementa() + ",10," + namePos;
			datos[8] = TiempoIncrementa() + ",2," + namePos;
			datos[9] = TiempoIncrementa() + ",13," + namePos;
			datos[10] = TiempoIncrementa() + ",12," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// A first-place time of 65.44 plus nine steps of at most 3.09 each can reach about
			// 93.25 at position 10.
			TiempoCorredor = 65.44f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",3," + namePos;
			datos[2] = TiempoIncrementa() + ",16," + namePos;
			datos[3] = TiempoIncrementa() + ",14," + namePos;
			datos[4] = TiempoIncrementa() + ",4," + namePos;
			datos[5] = TiempoIncrementa() + ",11," + namePos;
			datos[6] = TiempoIncrementa() + ",9," + namePos;
			datos[7] = TiempoIncrementa() + ",7," + namePos;
			datos[8] = TiempoIncrementa() + ",2," + namePos;
			datos[9] = TiempoIncrementa() + ",13," + namePos;
			datos[10] = TiempoIncrementa() + ",5," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 34.31f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",13," + namePos;
			datos[2] = TiempoIncrementa() + ",16," + namePos;
			datos[3] = TiempoIncrementa() + ",7," + namePos;
			datos[4] = TiempoIncrementa() + ",9," + namePos;
			datos[5] = TiempoIncrementa() + ",5," + namePos;
			datos[6] = TiempoIncrementa() + ",6," + namePos;
			datos[7] = TiempoIncrementa() + ",14," + namePos;
			datos[8] = TiempoIncrementa() + ",2," + namePos;
			datos[9] = TiempoIncrementa() + ",4," + namePos;
			datos[10] = TiempoIncrementa() + ",11," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 63.26f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",7," + namePos;
			datos[3] = TiempoIncrementa() + ",8," + namePos;
			datos[4] = TiempoIncrementa() + ",3," + namePos;
			datos[5] = TiempoIncrementa() + ",5," + namePos;
			datos[6] = TiempoIncrementa() + ",14," + namePos;
			datos[7] = TiempoIncrementa() + ",13," + namePos;
			datos[8] = TiempoIncrementa() + ",11," + namePos;
			datos[9] = TiempoIncrementa() + ",2," + namePos;
			datos[10] = TiempoIncrementa() + ",12," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 58.88f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",5," + namePos;
			datos[2] = TiempoIncrementa() + ",10," + namePos;
			datos[3] = TiempoIncrementa() + ",16," + namePos;
			datos[4] = TiempoIncrementa() + ",6," + namePos;
			datos[5] = TiempoIncrementa() + ",9," + namePos;
			datos[6] = TiempoIncrementa() + ",7," + namePos;
			datos[7] = TiempoIncrementa() + ",14," + namePos;
			datos[8] = TiempoIncrementa() + ",12," + namePos;
			datos[9] = TiempoIncrementa() + ",2," + namePos;
			datos[10] = TiempoIncrementa() + ",13," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 66.37f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",14," + namePos;
			datos[3] = TiempoIncrementa() + ",13," + namePos;
			datos[4] = TiempoIncrementa() + ",7," + namePos;
			datos[5] = TiempoIncrementa() + ",5," + namePos;
			datos[6] = TiempoIncrementa() + ",8," + namePos;
			datos[7] = TiempoIncrementa() + ",2," + namePos;
			datos[8] = TiempoIncrementa() + ",3," + namePos;
			datos[9] = TiempoIncrementa() + ",11," + namePos;
			datos[10] = TiempoIncrementa() + ",12," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 48.87f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",13," + namePos;
			datos[3] = TiempoIncrementa() + ",14," + namePos;
			datos[4] = TiempoIncrementa() + ",11," + namePos;
			datos[5] = TiempoIncrementa() + ",12," + namePos;
			datos[6] = TiempoIncrementa() + ",5," + namePos;
			datos[7] = TiempoIncrementa() + ",7," + namePos;
			datos[8] = TiempoIncrementa() + ",2," + namePos;
			datos[9] = TiempoIncrementa() + ",3," + namePos;
			datos[10] = TiempoIncrementa() + ",6," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 35.92f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",12," + namePos;
			datos[3] = TiempoIncrementa() + ",13," + namePos;
			datos[4] = TiempoIncrementa() + ",7," + namePos;
			datos[5] = TiempoIncrementa() + ",14," + namePos;
			datos[6] = TiempoIncrementa() + ",2," + namePos;
			datos[7] = TiempoIncrementa() + ",3," + namePos;
			datos[8] = TiempoIncrementa() + ",9," + namePos;
			datos[9] = TiempoIncrementa() + ",6," + namePos;
			datos[10] = TiempoIncrementa() + ",5," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 86.93f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",14," + namePos;
			datos[3] = TiempoIncrementa() + ",7," + namePos;
			datos[4] = TiempoIncrementa() + ",11," + namePos;
			datos[5] = TiempoIncrementa() + ",13," + namePos;
			datos[6] = TiempoIncrementa() + ",5," + namePos;
			datos[7] = TiempoIncrementa() + ",6," + namePos;
			datos[8] = TiempoIncrementa() + ",3," + namePos;
			datos[9] = TiempoIncrementa() + ",9," + namePos;
			datos[10] = TiempoIncrementa() + ",8," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 86.77f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",13," + namePos;
			datos[2] = TiempoIncrementa() + ",16," + namePos;
			datos[3] = TiempoIncrementa() + ",14," + namePos;
			datos[4] = TiempoIncrementa() + ",8," + namePos;
			datos[5] = TiempoIncrementa() + ",3," + namePos;
			datos[6] = TiempoIncrementa() + ",2," + namePos;
			datos[7] = TiempoIncrementa() + ",5," + namePos;
			datos[8] = TiempoIncrementa() + ",6," + namePos;
			datos[9] = TiempoIncrementa() + ",11," + namePos;
			datos[10] = TiempoIncrementa() + ",12," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 75.43f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",14," + namePos;
			datos[2] = TiempoIncrementa() + ",16," + namePos;
			datos[3] = TiempoIncrementa() + ",10," + namePos;
			datos[4] = TiempoIncrementa() + ",13," + namePos;
			datos[5] = TiempoIncrementa() + ",11," + namePos;
			datos[6] = TiempoIncrementa() + ",5," + namePos;
			datos[7] = TiempoIncrementa() + ",9," + namePos;
			datos[8] = TiempoIncrementa() + ",3," + namePos;
			datos[9] = TiempoIncrementa() + ",12," + namePos;
			datos[10] = TiempoIncrementa() + ",6," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// The '00.00' format pads to at least two integer digits but never cuts longer ones,
			// so this level starts at '171.02' and can grow by up to 27.81 over the nine random
			// steps.
			TiempoCorredor = 171.02f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",16," + namePos;
			datos[2] = TiempoIncrementa() + ",14," + namePos;
			datos[3] = TiempoIncrementa() + ",13," + namePos;
			datos[4] = TiempoIncrementa() + ",7," + namePos;
			datos[5] = TiempoIncrementa() + ",10," + namePos;
			datos[6] = TiempoIncrementa() + ",8," + namePos;
			datos[7] = TiempoIncrementa() + ",5," + namePos;
			datos[8] = TiempoIncrementa() + ",12," + namePos;
			datos[9] = TiempoIncrementa() + ",6," + namePos;
			datos[10] = TiempoIncrementa() + ",11," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			//NIVELES DEL PLANETA 2.
			Planet = 2;
			// Level restarts at 1 for each planet so keys restart at P2N1; Planet was set to 2 on
			// the line above and must be set before PPrefsKey is built.
			Level = 1;
			// Planet 2's first seven levels still use generated times, starting here from 25.75.
			TiempoCorredor = 25.75f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",17," + namePos;
			datos[2] = TiempoIncrementa() + ",15," + namePos;
			datos[3] = TiempoIncrementa() + ",12," + namePos;
			datos[4] = TiempoIncrementa() + ",8," + namePos;
			datos[5] = TiempoIncrementa() + ",7," + namePos;
			datos[6] = TiempoIncrementa() + ",3," + namePos;
			datos[7] = TiempoIncrementa() + ",4," + namePos;
			datos[8] = TiempoIncrementa() + ",6," + namePos;
			datos[9] = TiempoIncrementa() + ",11," + namePos;
			datos[10] = TiempoIncrementa() + ",13," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 16.91f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",15," + namePos;
			datos[2] = TiempoIncrementa() + ",17," + namePos;
			datos[3] = TiempoIncrementa() + ",8," + namePos;
			datos[4] = TiempoIncrementa() + ",12," + namePos;
			datos[5] = TiempoIncrementa() + ",13," + namePos;
			datos[6] = TiempoIncrementa() + ",6," + namePos;
			datos[7] = TiempoIncrementa() + ",3," + namePos;
			datos[8] = TiempoIncrementa() + ",2," + namePos;
			datos[9] = TiempoIncrementa() + ",7," + namePos;
			datos[10] = TiempoIncrementa() + ",11," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 31.66f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",17," + namePos;
			datos[2] = TiempoIncrementa() + ",7," + namePos;
			datos[3] = TiempoIncrementa() + ",14," + namePos;
			datos[4] = TiempoIncrementa() + ",15," + namePos;
			datos[5] = TiempoIncrementa() + ",11," + namePos;
			datos[6] = TiempoIncrementa() + ",3," + namePos;
			datos[7] = TiempoIncrementa() + ",9," + namePos;
			datos[8] = TiempoIncrementa() + ",6," + namePos;
			datos[9] = TiempoIncrementa() + ",5," + namePos;
			datos[10] = TiempoIncrementa() + ",2," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 42.16f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",17," + namePos;
			datos[2] = TiempoIncrementa() + ",4," + namePos;
			datos[3] = TiempoIncrementa() + ",18," + namePos;
			datos[4] = TiempoIncrementa() + ",16," + namePos;
			datos[5] = TiempoIncrementa() + ",15," + namePos;
			datos[6] = TiempoIncrementa() + ",13," + namePos;
			datos[7] = TiempoIncrementa() + ",14," + namePos;
			datos[8] = TiempoIncrementa() + ",11," + namePos;
			datos[9] = TiempoIncrementa() + ",10," + namePos;
			datos[10] = TiempoIncrementa() + ",12," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 42.25f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",7," + namePos;
			datos[2] = TiempoIncrementa() + ",15," + namePos;
			datos[3] = TiempoIncrementa() + ",8," + namePos;
			datos[4] = TiempoIncrementa() + ",17," + namePos;
			datos[5] = TiempoIncrementa() + ",14," + namePos;
			datos[6] = TiempoIncrementa() + ",3," + namePos;
			datos[7] = TiempoIncrementa() + ",10," + namePos;
			datos[8] = TiempoIncrementa() + ",12," + namePos;
			datos[9] = TiempoIncrementa() + ",11," + namePos;
			datos[10] = TiempoIncrementa() + ",5," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 43.44f;
			deltaTiempoCorredor = 0;
			datos[1] = TiempoCorredor.ToString("00.00") + ",17," + namePos;
			datos[2] = TiempoIncrementa() + ",7," + namePos;
			datos[3] = TiempoIncrementa() + ",12," + namePos;
			datos[4] = TiempoIncrementa() + ",9," + namePos;
			datos[5] = TiempoIncrementa() + ",14," + namePos;
			datos[6] = TiempoIncrementa() + ",6," + namePos;
			datos[7] = TiempoIncrementa() + ",11," + namePos;
			datos[8] = TiempoIncrementa() + ",2," + namePos;
			datos[9] = TiempoIncrementa() + ",3," + namePos;
			datos[10] = TiempoIncrementa() + ",13," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			TiempoCorredor = 39.48f;
			deltaTiempoCorredor = 0;
			// This is the last level built with TiempoIncrementa; from P2N8 on, rows are fixed
			// text.
			datos[1] = TiempoCorredor.ToString("00.00") + ",17," + namePos;
			datos[2] = TiempoIncrementa() + ",13," + namePos;
			datos[3] = TiempoIncrementa() + ",14," + namePos;
			datos[4] = TiempoIncrementa() + ",5," + namePos;
			datos[5] = TiempoIncrementa() + ",8," + namePos;
			datos[6] = TiempoIncrementa() + ",12," + namePos;
			datos[7] = TiempoIncrementa() + ",9," + namePos;
			datos[8] = TiempoIncrementa() + ",11," + namePos;
			datos[9] = TiempoIncrementa() + ",2," + namePos;
			datos[10] = TiempoIncrementa() + ",6," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// From here, and for all of planet 3, times are fixed strings rather than generated
			// ones, so TiempoCorredor is no longer used and every new install gets identical rows.
			datos[1] = "50.50,10," + namePos;
			datos[2] = "51.70,14," + namePos;
			datos[3] = "63.88,17," + namePos;
			datos[4] = "65.99,13," + namePos;
			datos[5] = "75.01,8," + namePos;
			datos[6] = "76.01,7," + namePos;
			datos[7] = "77.11,9," + namePos;
			datos[8] = "80.88,3," + namePos;
			datos[9] = "80.91,12," + namePos;
			datos[10] = "80.95,11," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "47.99,17," + namePos;
			datos[2] = "48.19,15," + namePos;
			datos[3] = "49.95,10," + namePos;
			datos[4] = "50.33,8," + namePos;
			datos[5] = "51.29,12," + namePos;
			datos[6] = "51.12,9," + namePos;
			datos[7] = "52.11,5," + namePos;
			datos[8] = "53.91,7," + namePos;
			datos[9] = "55.22,3," + namePos;
			datos[10] = "58.89,6," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "35.88,17," + namePos;
			datos[2] = "35.90,10," + namePos;
			datos[3] = "36.99,15," + namePos;
			datos[4] = "43.27,13," + namePos;
			datos[5] = "45.23,14," + namePos;
			datos[6] = "45.28,12," + namePos;
			datos[7] = "45.29,5," + namePos;
			datos[8] = "45.50,3," + namePos;
			datos[9] = "46.75,8," + namePos;
			datos[10] = "50.85,11," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "57.00,10," + namePos;
			datos[2] = "58.01,17," + namePos;
			datos[3] = "59.02,15," + namePos;
			datos[4] = "60.11,12," + namePos;
			datos[5] = "61.18,5," + namePos;
			datos[6] = "65.22,8," + namePos;
			datos[7] = "65.25,7," + namePos;
			datos[8] = "71.01,14," + namePos;
			datos[9] = "82.00,11," + namePos;
			datos[10] = "83.99,3," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "27.07,15," + namePos;
			datos[2] = "28.08,17," + namePos;
			datos[3] = "29.11,8," + namePos;
			datos[4] = "30.21,5," + namePos;
			datos[5] = "31.25,7," + namePos;
			datos[6] = "32.30,12," + namePos;
			datos[7] = "33.00,3," + namePos;
			datos[8] = "34.01,11," + namePos;
			datos[9] = "35.88,14," + namePos;
			datos[10] = "35.99,13," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "58.47,17," + namePos;
			datos[2] = "59.11,15," + namePos;
			datos[3] = "60.22,13," + namePos;
			datos[4] = "61.01,12," + namePos;
			datos[5] = "65.88,5," + namePos;
			datos[6] = "66.99,8," + namePos;
			datos[7] = "40.91,6," + namePos;
			datos[8] = "75.00,3," + namePos;
			datos[9] = "81.00,2," + namePos;
			datos[10] = "85.01,7," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "34.02,17," + namePos;
			datos[2] = "35.08,15," + namePos;
			datos[3] = "38.12,12," + namePos;
			datos[4] = "39.82,5," + namePos;
			datos[5] = "40.82,8," + namePos;
			datos[6] = "45.25,4," + namePos;
			datos[7] = "55.22,11," + namePos;
			datos[8] = "65.52,3," + namePos;
			datos[9] = "78.82,14," + namePos;
			datos[10] = "89.92,6," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// Fixed times are stored exactly as typed, so they can have three integer digits, as
			// in '137.65,17,'.
			datos[1] = "137.65,17," + namePos;
			datos[2] = "138.85,10," + namePos;
			datos[3] = "145.95,15," + namePos;
			datos[4] = "150.15,14," + namePos;
			datos[5] = "151.11,12," + namePos;
			datos[6] = "175.05,7," + namePos;
			datos[7] = "185.02,13," + namePos;
			datos[8] = "190.89,4," + namePos;
			datos[9] = "193.91,8," + namePos;
			datos[10] = "192.00,6," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			//NIVELES DEL PLANETA 3
			Planet = 3;
			// Planet 3 levels reuse the same key pattern, P3N1 to P3N15, and the same eleven-row
			// layout.
			Level = 1;
			datos[1] = "15.90,18," + namePos;
			datos[2] = "16.08,16," + namePos;
			datos[3] = "18.96,13," + namePos;
			datos[4] = "19.22,4," + namePos;
			datos[5] = "20.11,15," + namePos;
			datos[6] = "21.99,8," + namePos;
			datos[7] = "22.90,7," + namePos;
			datos[8] = "23.30,2," + namePos;
			datos[9] = "25.88,11," + namePos;
			datos[10] = "28.96,14," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// Fixed strings skip the '00.00' format, so this row is saved as '9.84,18,' with one
			// integer digit, where a generated time of the same value would read '09.84'.
			datos[1] = "9.84,18," + namePos;
			datos[2] = "9.88,13," + namePos;
			datos[3] = "9.95,16," + namePos;
			datos[4] = "10.55,4," + namePos;
			datos[5] = "11.00,11," + namePos;
			datos[6] = "11.21,8," + namePos;
			datos[7] = "11.22,14," + namePos;
			datos[8] = "12.08,7," + namePos;
			datos[9] = "12.11,3," + namePos;
			datos[10] = "12.88,2," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "35.90,18," + namePos;
			datos[2] = "36.10,15," + namePos;
			datos[3] = "37.81,13," + namePos;
			datos[4] = "38.23,16," + namePos;
			datos[5] = "39.58,14," + namePos;
			datos[6] = "45.55,8," + namePos;
			datos[7] = "46.99,4," + namePos;
			datos[8] = "47.96,3," + namePos;
			datos[9] = "48.00,11," + namePos;
			datos[10] = "48.88,4," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "46.48,18," + namePos;
			datos[2] = "47.99,14," + namePos;
			datos[3] = "48.88,8," + namePos;
			datos[4] = "49.11,4," + namePos;
			datos[5] = "50.23,13," + namePos;
			datos[6] = "51.25,11," + namePos;
			datos[7] = "52.55,2," + namePos;
			datos[8] = "53.88,5," + namePos;
			datos[9] = "54.91,7," + namePos;
			datos[10] = "55.92,15," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "65.11,14," + namePos;
			datos[2] = "66.22,18," + namePos;
			datos[3] = "75.81,17," + namePos;
			datos[4] = "81.22,8," + namePos;
			datos[5] = "82.88,7," + namePos;
			datos[6] = "85.91,11," + namePos;
			datos[7] = "86.55,3," + namePos;
			datos[8] = "91.22,5," + namePos;
			datos[9] = "92.80,2," + namePos;
			datos[10] = "93.00,13," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "86.53,14," + namePos;
			datos[2] = "87.00,18," + namePos;
			datos[3] = "88.01,17," + namePos;
			datos[4] = "89.02,16," + namePos;
			datos[5] = "93.89,7," + namePos;
			datos[6] = "95.88,8," + namePos;
			datos[7] = "96.55,4," + namePos;
			datos[8] = "97.15,13," + namePos;
			datos[9] = "98.12,11," + namePos;
			datos[10] = "98.11,2," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "82.93,18," + namePos;
			datos[2] = "83.03,10," + namePos;
			datos[3] = "85.91,7," + namePos;
			datos[4] = "86.93,6," + namePos;
			datos[5] = "87.03,3," + namePos;
			datos[6] = "88.93,8," + namePos;
			datos[7] = "88.00,9," + namePos;
			datos[8] = "89.22,14," + namePos;
			datos[9] = "90.20,5," + namePos;
			datos[10] = "95.93,4," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "60.91,18," + namePos;
			datos[2] = "61.01,9," + namePos;
			datos[3] = "62.22,14," + namePos;
			datos[4] = "65.25,11," + namePos;
			datos[5] = "75.55,7," + namePos;
			datos[6] = "81.88,2," + namePos;
			datos[7] = "82.91,3," + namePos;
			datos[8] = "85.00,15," + namePos;
			datos[9] = "88.32,13," + namePos;
			datos[10] = "88.89,11," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "59.33,16," + namePos;
			datos[2] = "60.31,17," + namePos;
			datos[3] = "61.83,18," + namePos;
			datos[4] = "65.39,13," + namePos;
			datos[5] = "75.23,14," + namePos;
			datos[6] = "85.22,7," + namePos;
			datos[7] = "90.55,15," + namePos;
			datos[8] = "91.89,6," + namePos;
			datos[9] = "95.00,11," + namePos;
			// A fixed row of '100.01,8,' shows that position 10 here has a wider time field than
			// position 1, since fixed text has no set width.
			datos[10] = "100.01,8," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "90.98,18," + namePos;
			datos[2] = "95.18,15," + namePos;
			datos[3] = "98.00,3," + namePos;
			datos[4] = "101.21,2," + namePos;
			datos[5] = "102.89,11," + namePos;
			datos[6] = "105.01,5," + namePos;
			datos[7] = "108.55,13," + namePos;
			datos[8] = "109.51,8," + namePos;
			datos[9] = "115.25,7," + namePos;
			datos[10] = "122.98,6," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "65.38,18," + namePos;
			datos[2] = "66.18,6," + namePos;
			datos[3] = "67.88,7," + namePos;
			datos[4] = "75.58,2," + namePos;
			datos[5] = "80.28,3," + namePos;
			datos[6] = "81.22,4," + namePos;
			datos[7] = "82.00,5," + namePos;
			datos[8] = "83.08,13," + namePos;
			datos[9] = "85.22,14," + namePos;
			datos[10] = "88.98,14," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "108.36,13," + namePos;
			datos[2] = "109.11,18," + namePos;
			datos[3] = "111.12,14," + namePos;
			datos[4] = "115.55,7," + namePos;
			datos[5] = "120.25,6," + namePos;
			datos[6] = "125.85,15," + namePos;
			datos[7] = "125.95,11," + namePos;
			datos[8] = "126.00,4," + namePos;
			datos[9] = "126.22,5," + namePos;
			datos[10] = "130.99,8," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "98.21,18," + namePos;
			datos[2] = "99.11,7," + namePos;
			datos[3] = "100.32,14," + namePos;
			datos[4] = "101.88,2," + namePos;
			datos[5] = "102.55,13," + namePos;
			datos[6] = "105.15,15," + namePos;
			datos[7] = "105.20,11," + namePos;
			datos[8] = "105.22,4," + namePos;
			datos[9] = "111.88,9," + namePos;
			datos[10] = "111.99,3," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			datos[1] = "71.88,18," + namePos;
			datos[2] = "72.85,7," + namePos;
			datos[3] = "75.95,16," + namePos;
			datos[4] = "71.00,11," + namePos;
			datos[5] = "80.15,14," + namePos;
			datos[6] = "81.55,10," + namePos;
			datos[7] = "85.21,13," + namePos;
			datos[8] = "90.82,14," + namePos;
			datos[9] = "91.30,15," + namePos;
			datos[10] = "95.95,4," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			Level++;
			// This is the last seeded level, P3N15; after its save loop all 45 planet levels have
			// eleven HighScore rows each.
			datos[1] = "169.31,18," + namePos;
			datos[2] = "175.81,17," + namePos;
			datos[3] = "178.00,14," + namePos;
			datos[4] = "185.55,7," + namePos;
			datos[5] = "186.15,16," + namePos;
			datos[6] = "188.81,4," + namePos;
			datos[7] = "193.12,13," + namePos;
			datos[8] = "195.22,10," + namePos;
			datos[9] = "196.89,15," + namePos;
			datos[10] = "198.93,8," + namePos;
			PPrefsKey = "P" + Planet + "N" + Level;
			for (int i = 1; i <= 11; i++)
            {
                PlayerPrefs.SetString("HighScore_" + PPrefsKey + "_Pos" + i, datos[i]);
            }
			
			
			// NivelActual is saved as the text P1N1, the same 'P' + planet + 'N' + level form as
			// PPrefsKey, pointing at level 1 of planet 1.
			PlayerPrefs.SetString("NivelActual", "P1N1");
			// Builds one character per pilot from NOMBRESPILOTOS.Length, so with 22 pilots the
			// string is 'tt' followed by twenty 'f', and character i lines up with pilot i in the
			// parallel arrays.
			string firstpilots = string.Empty;
            for (int i = 0; i < NOMBRESPILOTOS.Length; i++)
            {
                //Solo los dos primeros personajes están desbloqueados al iniciar.
                if (i < 2)
                {
                    firstpilots = firstpilots + "t";
                }
                else
                {
                    firstpilots = firstpilots + "f";
                }
            }
            PlayerPrefs.SetString("Pilotos", firstpilots);
        }
        if (TodoAbierto)
        {
            // Both branches of the condition append 't', so the saved string is 22 't' characters,
            // one per pilot.
            string todosPilotos = string.Empty;
            for (int i = 0; i < NOMBRESPILOTOS.Length; i++)
            {
                //Todos los personajes quedan desbloqueados.
                if (i < 2)
                {
                    todosPilotos = todosPilotos + "t";
                }
                else
                {
                    todosPilotos = todosPilotos + "t";
                }
            }
            PlayerPrefs.SetString("Pilotos", todosPilotos);
            string nivelesP0;
            // P0 is rebuilt as five 'f' while P1 to P3 become sixteen 't' each, the same lengths
            // as the strings the new-player branch writes.
            nivelesP0 = "ff";
            for (int i = 2; i <= 4; i++)
            {
                nivelesP0 = nivelesP0 + "f";
            }
            PlayerPrefs.SetString("P0", nivelesP0);
            string nivelesP1;
            nivelesP1 = "tt";
            for (int i = 2; i <= 15; i++)
            {
                nivelesP1 = nivelesP1 + "t";
            }
            PlayerPrefs.SetString("P1", nivelesP1);
            string nivelesP2;
            nivelesP2 = "tt";
            for (int i = 2; i <= 15; i++)
            {
                nivelesP2 = nivelesP2 + "t";
            }
            PlayerPrefs.SetString("P2", nivelesP2);
            string nivelesP3;
            nivelesP3 = "tt";
            for (int i = 2; i <= 15; i++)
            {
                nivelesP3 = nivelesP3 + "t";
            }
            PlayerPrefs.SetString("P3", nivelesP3);
        }
    }

    /// <summary>
    /// Adds a random step of 0.05 to 3.09 to TiempoCorredor, keeps that step in deltaTiempoCorredor
    /// and returns the new total as text; for example a total of 8.71 plus a step of 0.40 returns
    /// '09.11'. Each call changes shared state, so calls must run in position order after
    /// TiempoCorredor holds the level's first-place time.
    /// </summary>
    string TiempoIncrementa()
    {
        // Unity's float Random.Range can return either bound, so a step always lies between 0.05
        // and 3.09 inclusive and times never fall from one position to the next.
        deltaTiempoCorredor = Random.Range(0.05f, 3.09f);
        TiempoCorredor += deltaTiempoCorredor;
        // Formatting uses the invariant culture set in Awake, so the separator is always a point
        // and the comma stays free to split fields.
        return TiempoCorredor.ToString("00.00");
    }

    /// <summary>
    /// Checks every frame for Escape, which Unity also reports for the Android back button, and
    /// acts only when the active scene is named MenuPrincipal; in other scenes the key does nothing
    /// here.
    /// </summary>
    void Update()
    {
        //Si se oprime el boton atrás salir del juego
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //Si es la pantalla del menú principal se saldrá del juego
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MenuPrincipal")
            {
                // Application.Quit is ignored when running inside the Unity Editor, so this path
                // only closes built players.
                Application.Quit();
            }
        }
    }
}

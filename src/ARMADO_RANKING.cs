/*
 * Fills a ten-row race ranking for the level stored in PlayerPrefs under NivelActual, from locally
 * saved high scores or from a Google Play Games leaderboard. Start resolves the scene objects into
 * dictionaries keyed by row number and shows the local view first. The public RANKING_LOCAL,
 * RANKING_GOOGLE and RANKING_GOOGLE_NUEVO methods switch views. Google scores and profiles are
 * fetched once, kept in lists indexed by score position and flagged by YaCargue, so later switches
 * between the all and friends views rebuild the table from memory. Row portraits, sprites and the
 * loader animation run as coroutines, which RANKING_LOCAL stops before it redraws.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ARMADO_RANKING : MonoBehaviour {

     Text TextoNombreNivel;
     /// <summary>
     /// Cut from NivelActual in Start: PntNum is the character at index 1 and lvlNum the characters
     /// from index 3 on, one or two of them. Pnt and Lvl add the P and N prefixes that form
     /// PlayerPrefs keys.
     /// </summary>
     string PntNum;
     string lvlNum;
     string Pnt;
     string Lvl;

    Variables MisVariables;
    int MiPersonajeActual;

    //GOOGLE
    string IDLeaderBoardActual;
    /// <summary>
    /// Keyed HighScore_&lt;Pnt&gt;&lt;Lvl&gt;_Pos&lt;n&gt;, holding the raw comma-separated local
    /// entry for rows 1 to 10.
    /// </summary>
    Dictionary<string, string> dictionaryHighScores = new Dictionary<string, string>();
    /// <summary>
    /// Keyed DatosPos&lt;n&gt;; each value is that entry split on commas: time in seconds, index
    /// into NOMBRESPILOTOS and the sprite list, then a stored name.
    /// </summary>
    Dictionary<string, string[]> dictionaryDatosPos = new Dictionary<string, string[]>();
    /// <summary>
    /// Keys Nombre1 to Nombre10 and Tiempo1 to Tiempo10, one name text and one time text per
    /// display row.
    /// </summary>
    Dictionary<string, Text> dictionaryTexts = new Dictionary<string, Text>();
    Dictionary<string, SpriteRenderer> dictionaryPortraits = new Dictionary<string, SpriteRenderer>();
    /// <summary>
    /// Filled only for rows whose RawImage_&lt;n&gt; object is found, but RANKING_LOCAL and the
    /// Google table look up all ten keys, so each row needs one.
    /// </summary>
    Dictionary<string, RawImage> dictionaryPortraitsRaw = new Dictionary<string, RawImage>();
    /// <summary>
    /// userIds and TiemposGoogle run in parallel: index k holds the k-th score from LoadScores,
    /// with its value later formatted by FormatGoogleTime as milliseconds.
    /// </summary>
    List<string> userIds = new List<string>();
    List<string> userNames = new List<string>();
    List<float> TiemposGoogle = new List<float>();
    List<Texture2D> Portraits = new List<Texture2D>();
    List<Sprite> PortraitsSprite = new List<Sprite>();

    /// <summary>
    /// Profiles from LoadUsers, read at the same index as userIds when rows are drawn.
    /// </summary>
    List<UnityEngine.SocialPlatforms.IUserProfile> PlayersRanked = new List<UnityEngine.SocialPlatforms.IUserProfile>();
    GameObject BtLOCAL;
    GameObject BtGP;
    GameObject BtGPFriends;
    GameObject BtGPAll;

    EventSystem eventSystem;

    Text TituloRanking;
    // Use this for initialization
    void Start () {
        BtLOCAL = GameObject.Find("ButtonRkgLocal");
        BtGP = GameObject.Find("ButtonRkgGoogle");
        BtGPFriends = GameObject.Find("ButtonRkgGoogleFriends");
        BtGPAll = GameObject.Find("ButtonRkgGoogleAll");
        // LoaderSmall is the object rotated by Loading; it starts hidden.
        LoaderSmall = GameObject.Find("LoaderSmall").GetComponent<RectTransform>();

        loadingData = false;
        LoaderSmall.gameObject.SetActive(loadingData);
        // Without a signed-in Google user the three online buttons are hidden, so only the local
        // view can be reached.
        if (!((GooglePlayGames.PlayGamesPlatform)Social.Active).localUser.authenticated) {
            BtGP.SetActive(false);
            BtGPFriends.SetActive(false);
            BtGPAll.SetActive(false);
        }
            
        TituloRanking = GameObject.Find("TITULORANKING").GetComponent<Text>();
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        eventSystem.SetSelectedGameObject(BtLOCAL);
        ColorBt(BtLOCAL.GetComponent<Button>(), true);
        ColorBt(BtGP.GetComponent<Button>(), false);


        PlayerPrefs.SetFloat("checkpoint_x", 0);
        PlayerPrefs.SetFloat("checkpoint_y", 0);
        PlayerPrefs.SetFloat("TiempoCheckpoint", 0);

        if (GameObject.Find("_VARIABLES") != null) {
            MisVariables = GameObject.Find("_VARIABLES").GetComponent<Variables>();
        }
            

        // NivelActual is read by character position. P2N12 gives PntNum 2 and lvlNum 12, because
        // index 4 is appended only when the string is longer than four, so Pnt is P2 and Lvl is
        // N12. P1N3 gives P1 and N3.
        PntNum = "" + PlayerPrefs.GetString("NivelActual")[1];
        Pnt = "P" + PntNum;
        lvlNum = "" + PlayerPrefs.GetString("NivelActual")[3];
        if (PlayerPrefs.GetString("NivelActual").Length >4) {
            lvlNum = lvlNum + "" + PlayerPrefs.GetString("NivelActual")[4];
        }
        Lvl = "N" + lvlNum;

        TextoNombreNivel = GameObject.Find("LevelNameTxt").GetComponent<Text>();
        // The title joins a PLANETAS entry, the level number and a NombreNiveles entry. The
        // comma-separated list for the planet is indexed by lvlNum directly, so level 3 takes
        // element 3 of the split.
        TextoNombreNivel.text = MisVariables.PLANETAS[int.Parse(PlayerPrefs.GetString("NivelActual")[1].ToString())] + " - " + lvlNum + " - " + MisVariables.NombreNiveles[int.Parse(PntNum)].Split(',')[int.Parse(lvlNum)];

        // Row objects are found by name with suffixes 1 to 10; a missing object makes GetComponent
        // throw, so the scene must contain every row.
        for (int i = 1; i <= 10; i++)  {
            dictionaryTexts["Nombre" + i] = GameObject.Find("NombreCompetidor" + i + "Txt").GetComponent<Text>();
        }
        for (int i = 1; i <= 10; i++) {
            dictionaryTexts["Tiempo" + i] = GameObject.Find("Tiempo" + i + "Txt").GetComponent<Text>();
        }
        for (int i = 1; i <= 10; i++) {
            dictionaryPortraits["Portrait" + i] = GameObject.Find("Piloto_chico_" + i).GetComponent<SpriteRenderer>();
            if (GameObject.Find("RawImage_" + i) != null)
            {
                dictionaryPortraitsRaw["PortraitRaw" + i] = GameObject.Find("RawImage_" + i).GetComponent<RawImage>();
            }
        }

        // Index of the current player's portrait, used as the sprite index for the player's own
        // local rows.
        MiPersonajeActual = PlayerPrefs.GetInt("PlayerPortrait");
        RANKING_LOCAL();

        

    }

    void Update () {

    }

    /// <summary>
    /// Runs while loadingData is true. The Google callbacks or RANKING_LOCAL clear it, and then
    /// this hides the loader.
    /// </summary>
    IEnumerator Loading()
    {
        float angle = 0;
        loadingData = true;
        LoaderSmall.gameObject.SetActive(loadingData);


        while (loadingData)
        {
            // angle falls by 10 each frame, but the rotation is set only on multiples of 30, so
            // the loader steps 30 degrees every third frame: 0, -30, -60 and on.
            if (angle % 30 == 0)
            {
                LoaderSmall.rotation = Quaternion.Euler(0,0,angle);
            }
            angle += -10;
            yield return null;
        }
        LoaderSmall.gameObject.SetActive(false);
    }

    public void RANKING_GOOGLE()
    {
        // After a finished load, YaCargue makes this reuse the cached lists rather than query the
        // service again.
        if (YaCargue)
        {
            RANKING_GOOGLE_ARMO(false);
        }
        else
        {
            BorroRanking();
            // The leaderboard ID comes from a comma-separated PlayerPrefs list per planet, indexed
            // by lvlNum like the level names: for P2N12 it is element 12 of IDLeaderboards2.
            IDLeaderBoardActual = PlayerPrefs.GetString("IDLeaderboards" + PntNum).Split(',')[int.Parse(lvlNum)];
            Debug.Log("IDLeaderBoardActual: " + IDLeaderBoardActual);
            if (((GooglePlayGames.PlayGamesPlatform)Social.Active).localUser.authenticated)
            {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).LoadScores(IDLeaderBoardActual, (UnityEngine.SocialPlatforms.IScore[] scores) =>
                {
                    // With no scores nothing is cached and YaCargue stays false, so the next call
                    // queries again; the table stays as BorroRanking left it.
                    if (scores.Length > 0)
                    {
                        Debug.Log("Got " + scores.Length + " scores");

                        userIds.Clear();
                        TiemposGoogle.Clear();

                        foreach (UnityEngine.SocialPlatforms.IScore score in scores)
                        {
                            Debug.Log("date: " + score.date.ToString());
                            userIds.Add(score.userID);
                            // score.value goes through a string to become a float.
                            float tiempoAux = float.Parse("" + score.value);
                            TiemposGoogle.Add(tiempoAux);
                        }

                        // Profiles are requested for the IDs in score order, and the table is
                        // drawn only once they arrive, because each row takes its name from
                        // PlayersRanked.
                        Social.LoadUsers(userIds.ToArray(), (UnityEngine.SocialPlatforms.IUserProfile[] users) =>
                        {
                            // Keeps one profile per score, since the table walks the scores past
                            // row 10 when the friends view skips players.
                            PlayersRanked.Clear();

                            int contador = 0;
                            foreach (UnityEngine.SocialPlatforms.IUserProfile user in users)
                            {
                                if (contador < userIds.Count)
                                {
                                    PlayersRanked.Add(user);
                                    contador++;
                                }
                            }

                            Debug.Log("**********CARGUE GOOGLE!!********");
                            // Set before drawing, so every later call goes straight to
                            // RANKING_GOOGLE_ARMO.
                            YaCargue = true;
                            RANKING_GOOGLE_ARMO(false);
                        });
                    }
                });
            }
           
        }
        
    }
    bool YaCargue;
    bool loadingData;

    RectTransform LoaderSmall;
    /// <summary>
    /// Same load as RANKING_GOOGLE, but it runs the loader animation while waiting and passes
    /// friends on to choose the friends or the all-players view.
    /// </summary>
    public void RANKING_GOOGLE_NUEVO(bool friends)
    {
        if (YaCargue)
        {
            RANKING_GOOGLE_ARMO(friends);
        }
        else {
            BorroRanking();
            IDLeaderBoardActual = PlayerPrefs.GetString("IDLeaderboards" + PntNum).Split(',')[int.Parse(lvlNum)];
            Debug.Log("IDLeaderBoardActual: " + IDLeaderBoardActual);
            if (((GooglePlayGames.PlayGamesPlatform)Social.Active).localUser.authenticated)
            {
                // The loader starts only when a request is sent; both callback branches clear
                // loadingData to end it.
                StartCoroutine(Loading());
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).LoadScores(IDLeaderBoardActual, (UnityEngine.SocialPlatforms.IScore[] scores) =>
                {
                    // An empty result stops the spinner; there is no table to build.
                    if (scores.Length > 0)
                    {
                        Debug.Log("Got " + scores.Length + " scores");

                        userIds.Clear();
                        TiemposGoogle.Clear();

                        foreach (UnityEngine.SocialPlatforms.IScore score in scores)
                        {
                            userIds.Add(score.userID);
                            float tiempoAux = float.Parse("" + score.value);
                            TiemposGoogle.Add(tiempoAux);
                        }

                        Social.LoadUsers(userIds.ToArray(), (UnityEngine.SocialPlatforms.IUserProfile[] users) =>
                        {
                            PlayersRanked.Clear();
                            int contador = 0;
                            foreach (UnityEngine.SocialPlatforms.IUserProfile user in users)
                            {
                                // Every returned profile is kept here, with no cap at
                                // userIds.Count.
                                PlayersRanked.Add(user);
                                contador++;
                            
                            }

                            loadingData = false;

                            Debug.Log("**********CARGUE GOOGLE!!********");
                            YaCargue = true;
                            RANKING_GOOGLE_ARMO(friends);
                        });
                    }
                    else
                    {
                        loadingData = false;
                    }
                });
            }


        }

    }

   

    /// <summary>
    /// i walks score positions while contadorRak is the next free display row. The local user's
    /// score always gets a row, highlighted at half alpha. In the friends view other players who
    /// are not friends are skipped, so contadorRak can fall behind i.
    /// </summary>
    void RANKING_GOOGLE_ARMO(bool friends)
    {
        Debug.Log("RANKING_ARMO_GOOGLE(friends):" + friends);
        if (((GooglePlayGames.PlayGamesPlatform)Social.Active).localUser.authenticated)
        {
            if (userIds.Count>0) {
               
                // Clears names, times, portraits and row highlights before redrawing.
                BorroRanking();

                if (friends)
                {
                    

                    eventSystem.SetSelectedGameObject(BtGPFriends);
                    ColorBt(BtLOCAL.GetComponent<Button>(), false);
                    ColorBt(BtGPAll.GetComponent<Button>(), false);
                    ColorBt(BtGPFriends.GetComponent<Button>(), true);
                    TituloRanking.text = "Friends Ranking";
                }
                else
                {
                    eventSystem.SetSelectedGameObject(BtGPAll);
                    ColorBt(BtLOCAL.GetComponent<Button>(), false);
                    ColorBt(BtGPAll.GetComponent<Button>(), true);
                    ColorBt(BtGPFriends.GetComponent<Button>(), false);
                    TituloRanking.text = "Galaxy Ranking";
                }
                Debug.Log("EMPIEZO RANK GOOGLE!!");
                // MaxRake is at least 10, so short lists still visit all ten rows to blank them.
                // With 4 scores in the all view, rows 1 to 4 are filled and i = 5 to 10 blanks
                // rows 5 to 10. With 10 or more scores the loop ends at the last score, so rows
                // the friends view leaves unfilled keep BorroRanking's blank text.
                int MaxRake;
                if (userIds.Count < 10)
                {
                    MaxRake = 10;
                }
                else
                {
                    MaxRake = userIds.Count;
                }
                int contadorRak = 1;
                for (int i = 1; i <= MaxRake; i++)
                {
                    // Stops once ten rows are filled, even if scores remain.
                    if (contadorRak < 11)
                    {
                        if (i <= userIds.Count)
                        {
                            if (userIds[i - 1] == Social.localUser.id)
                            {

                                // Alpha 0.5 on the Lista image marks the local user's row;
                                // BorroRanking has already set every row to 0.
                                Color colorFila = GameObject.Find("Lista" + contadorRak).GetComponent<Image>().color;
                                colorFila.a = 0.5f;
                                GameObject.Find("Lista" + contadorRak).GetComponent<Image>().color = colorFila;

                                dictionaryTexts["Nombre" + contadorRak].text = PlayersRanked[i - 1].userName.ToString();
                                dictionaryTexts["Tiempo" + contadorRak].text = FormatGoogleTime(TiemposGoogle[i - 1]);
                                // Both coroutines write the display row contadorRak; i picks the score.
                                StartCoroutine(PortraitGoogle(i, contadorRak));
                                StartCoroutine(PHPGetPlato(userIds[i - 1], contadorRak));
                                contadorRak++;
                            }
                            else if (friends)
                            {
                                if (PlayersRanked[i - 1].isFriend)
                                {
                                    dictionaryTexts["Nombre" + contadorRak].text = PlayersRanked[i - 1].userName.ToString();
                                    dictionaryTexts["Tiempo" + contadorRak].text = FormatGoogleTime(TiemposGoogle[i - 1]);
                                    StartCoroutine(PortraitGoogle(i, contadorRak));
                                    StartCoroutine(PHPGetPlato(userIds[i - 1], contadorRak));
                                    contadorRak++;
                                }
                                else {
                                    Debug.Log("NO AMIGO!!");
                                }
                            }
                            else
                            {
                                dictionaryTexts["Nombre" + contadorRak].text = PlayersRanked[i - 1].userName.ToString();
                                dictionaryTexts["Tiempo" + contadorRak].text = FormatGoogleTime(TiemposGoogle[i - 1]);
                                StartCoroutine(PortraitGoogle(i, contadorRak));
                                StartCoroutine(PHPGetPlato(userIds[i - 1], contadorRak));
                                contadorRak++;
                            }

                        }
                        else
                        {
                            // i is past the last score, so this row is emptied and its RawImage
                            // hidden.
                            dictionaryPortraits["Portrait" + contadorRak].sprite = null;
                            dictionaryTexts["Nombre" + contadorRak].text = string.Empty;
                            dictionaryTexts["Tiempo" + contadorRak].text = string.Empty;
                            dictionaryPortraitsRaw["PortraitRaw" + contadorRak].enabled = false;

                            contadorRak++;
                        }
                    }
                    else
                    {
                       break;
                    }



                }
            
            }else{
                Debug.Log("No scores loaded");
            }
        }
    }

    /// <summary>
    /// posicionR is the 1-based score position and fila the display row. It hides the row's
    /// RawImage and checks every frame until the profile image is set, then shows it. It keeps
    /// waiting until then or until StopAllCoroutines in RANKING_LOCAL ends it.
    /// </summary>
    IEnumerator PortraitGoogle(int posicionR, int fila)
    {
        dictionaryPortraitsRaw["PortraitRaw" + fila].enabled = false;
        while (PlayersRanked[posicionR-1].image==null)
        {
            yield return null;
        }
        dictionaryPortraitsRaw["PortraitRaw" + fila].enabled = true;
        dictionaryPortraitsRaw["PortraitRaw" + fila].texture = PlayersRanked[posicionR - 1].image;
    }


    /// <summary>
    /// Marks a tab on or off by copying the button's own pressed color (on) or disabled color (off)
    /// into its normal and highlighted colors. ColorBlock is a struct, so a copy is edited and then
    /// assigned back to BTN.colors.
    /// </summary>
    void ColorBt(Button BTN, bool BtON)
    {
        ColorBlock btnColor = BTN.colors;
        Color ColorON = BTN.colors.pressedColor;
        Color ColorOFF = BTN.colors.disabledColor;
        if (BtON)
        {
            btnColor.normalColor = ColorON;
            btnColor.highlightedColor = ColorON;
        }
        else
        {
            btnColor.normalColor = ColorOFF;
            btnColor.highlightedColor = ColorOFF;
        }
        BTN.colors = btnColor;
    }


    public void RANKING_LOCAL()
    {

        eventSystem.SetSelectedGameObject(BtLOCAL);
        ColorBt(BtLOCAL.GetComponent<Button>(), true);
        ColorBt(BtGPFriends.GetComponent<Button>(), false);
        ColorBt(BtGPAll.GetComponent<Button>(), false);
        TituloRanking.text = "Local Ranking";
        // Portraits and ships still loading for the online rows must not land on the local ones.
        StopAllCoroutines();
        // Ends the loader for a Google request that may still be pending; its coroutine was just
        // stopped, so the loader is hidden here.
        loadingData = false;
        LoaderSmall.gameObject.SetActive(loadingData);
        for (int i = 1; i <= 10; i++)
        {

            dictionaryHighScores["HighScore_" + Pnt + Lvl + "_Pos" + i] = PlayerPrefs.GetString("HighScore_" + Pnt + Lvl + "_Pos" + i);
            // Each entry must hold at least three comma-separated fields, or the [2] lookup below
            // throws.
            dictionaryDatosPos["DatosPos" + i] = dictionaryHighScores["HighScore_" + Pnt + Lvl + "_Pos" + i].Split(',');
            dictionaryPortraitsRaw["PortraitRaw" + i].enabled = false;
        }

        for (int i = 1; i <= 10; i++)
        {
            
           // A non-empty name field marks the player's own score: the row is highlighted at half
           // alpha and the sprite comes from MiPersonajeActual, not from the entry.
           if (dictionaryDatosPos["DatosPos" + i][2] != string.Empty)
                {
                    dictionaryTexts["Nombre" + i].text = dictionaryDatosPos["DatosPos" + i][2];
                    if (i > 3)
                    {
                        Color colorFila = GameObject.Find("Lista" + i).GetComponent<Image>().color;
                        colorFila.a = 0.5f;
                        GameObject.Find("Lista" + i).GetComponent<Image>().color = colorFila;
                    }
                    else
                    {
                        Color colorFila = GameObject.Find("Lista" + i).GetComponent<Image>().color;
                        colorFila.a = 0.5f;
                        GameObject.Find("Lista" + i).GetComponent<Image>().color = colorFila;
                    }

                dictionaryPortraits["Portrait" + i].sprite = Resources.LoadAll<Sprite>("PlatosChicos/Plato")[MiPersonajeActual];
                
            }
            else
            {

                // With no name, the index in field 1 picks both the NOMBRESPILOTOS name and the
                // sprite, and the row stays unhighlighted. For example, 83.5,2, shows
                // NOMBRESPILOTOS[2] with time 01:23:50.
                Color colorFila = GameObject.Find("Lista" + i).GetComponent<Image>().color;
                colorFila.a = 0;
                GameObject.Find("Lista" + i).GetComponent<Image>().color = colorFila;


                dictionaryTexts["Nombre" + i].text = MisVariables.NOMBRESPILOTOS[int.Parse(dictionaryDatosPos["DatosPos" + i][1])];


                dictionaryPortraits["Portrait" + i].sprite = Resources.LoadAll<Sprite>("PlatosChicos/Plato")[int.Parse(dictionaryDatosPos["DatosPos" + i][1])];

            }
            dictionaryTexts["Tiempo" + i].text = FormatTimer(float.Parse(dictionaryDatosPos["DatosPos" + i][0]));
        }
        Debug.Log("POS 11?: " + PlayerPrefs.GetString("HighScore_" + Pnt + Lvl + "_Pos11"));
    }

    /// <summary>
    /// Resets all ten rows to the Piloto_chico_10 sprite with a single-space name and time, then
    /// clears the highlights; RawImages are left as they are.
    /// </summary>
    void BorroRanking()
    {
        for (int i = 1; i <= 10; i++)
        {
            dictionaryPortraits["Portrait" + i].sprite = Resources.Load<Sprite>("Piloto_chico_10");
            dictionaryTexts["Nombre" + i].text = " ";
            dictionaryTexts["Tiempo" + i].text = " ";
        }

        BorroColorRanking();
    }

    void BorroColorRanking()
    {
        for (int i = 1; i <= 10; i++)
        {
            Color colorFila = GameObject.Find("Lista" + i).GetComponent<Image>().color;
            colorFila.a = 0;
            GameObject.Find("Lista" + i).GetComponent<Image>().color = colorFila;
        }
    }


    /// <summary>
    /// Seconds to mm:ss:cc. For example, 75.456 becomes 01:15:46, and 75.996 becomes 01:16:00.
    /// </summary>
    string FormatTimer(float tiempo)
    {
        // Rounding to hundredths first keeps float error out of the centiseconds: 83.5 gives 1
        // minute, 23 seconds and round(0.5 × 100) = 50.
        tiempo = Mathf.Round(tiempo * 100) / 100;
        float minutes = Mathf.Floor(tiempo / 60);
        float seconds = Mathf.Floor(tiempo % 60);
        float dsegundos = Mathf.Round((tiempo - (minutes * 60) - seconds) * 100);
        string formattedTime = minutes.ToString("00") + ":" + seconds.ToString("00") + ":" + dsegundos.ToString("00");

        return formattedTime;
    }

    /// <summary>
    /// Milliseconds to mm:ss:cc. For example, 75456 gives 01:15:46. The centiseconds are rounded,
    /// so 75996 gives 01:16:00.
    /// </summary>
    string FormatGoogleTime(float GoogleTime)
    {
        // Rounding to 10 ms before splitting lets a carry reach the seconds. 75456 becomes 75460,
        // so 7546 % 100 = 46 centiseconds, floor(75.46 % 60) = 15 seconds and floor(1.26) = 1
        // minute.
        GoogleTime = Mathf.Round(GoogleTime / 10) * 10;
        float dsegundos = Mathf.Round(((GoogleTime / 10) % 100));
        float seconds = Mathf.Floor((GoogleTime / 1000) % 60);
        float minutes = Mathf.Floor((GoogleTime / 60000));
        string formattedTime = minutes.ToString("00") + ":" + seconds.ToString("00") + ":" + dsegundos.ToString("00");

        return formattedTime;
    }

    /// <summary>
    /// Sets a row's sprite from a web lookup by user ID. plato_generico shows while waiting, then
    /// the reply text is parsed as an index into PlatosChicos/Plato. A reply of No Id. or a request
    /// error falls back to index 0. _Pos is the display row, not the score position.
    /// </summary>
    public IEnumerator PHPGetPlato(string _UserId, int _Pos)
    {
        int PlatoDefault = 0;
        dictionaryPortraits["Portrait" + _Pos].sprite = Resources.Load<Sprite>("PlatosChicos/plato_generico");

        WWW www = new WWW("http://games.example/spacerally/CheckPlato.php?UserId=" + _UserId);

        // Checked every frame until the request finishes or reports an error.
        while (!www.isDone && string.IsNullOrEmpty(www.error))
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            if (www.text != "No Id.")
            {
                int pilotoCargado = int.Parse(www.text);
                dictionaryPortraits["Portrait" + _Pos].sprite = Resources.LoadAll<Sprite>("PlatosChicos/Plato")[pilotoCargado];
            }
            else
            {
                dictionaryPortraits["Portrait" + _Pos].sprite = Resources.LoadAll<Sprite>("PlatosChicos/Plato")[PlatoDefault];
            }

        }
        else
        {
            dictionaryPortraits["Portrait" + _Pos].sprite = Resources.LoadAll<Sprite>("PlatosChicos/Plato")[PlatoDefault];
            Debug.LogWarning(www.error);
        }
    }

}

/*
 * Flies a player lander through a Unity 2D level and records the result in PlayerPrefs. Start
 * reads the planet and level digits from the scene name, finds HUD and effect objects by name and
 * restores the checkpoint time. While the level controller is not paused, Update turns buttons or
 * keys into thruster forces and fuel use. Trigger and collision callbacks move the string state
 * EstadoPlato between pads and flight, and decide damage, refuelling and checkpoints. Finishing
 * runs LLEGASTE, which ranks the time, unlocks content and raises fin for Update; losing the last
 * life sets muerto, and Update then starts the Muerte coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlatoScript : MonoBehaviour
{
    //BOOLS
    bool DEMO = false;
    /// <summary>
    /// DEMO and ADS stay false unless a _VARIABLES object exists, in which case Start copies both
    /// from its Variables component. DEMO changes how HabilitoSigNivel opens levels and how Muerte
    /// continues. ADS picks the continue path when no checkpoint is stored.
    /// </summary>
    bool ADS = false;
    //MOTOR
    [Header("MOTOR")]
    public float FuerzaPropulsor;
    /// <summary>
    /// Current fuel. Its Inspector value becomes combustibleMaximo in Start. The HUD bar, flame
    /// size and engine volume read it against 100 units.
    /// </summary>
    public float combustible;
    /// <summary>
    /// consumoLateral is taken each frame by either side thruster and consumoCentral by the main
    /// thruster, both scaled by Time.deltaTime * retoqueFPS.
    /// </summary>
    public float consumoLateral;
    public float consumoCentral;
    /// <summary>
    /// Tank size, copied from combustible in Start; refuelling and FUEL_Emergencia clamp to it.
    /// </summary>
    [HideInInspector]
    public float combustibleMaximo;
    /// <summary>
    /// Lives left. Starting at 1, the first perdesVida outside the Ranking state takes it to 0 and
    /// sets muerto.
    /// </summary>
    int vidas = 1;
    /// <summary>
    /// Brake charges, shown as "x&lt;count&gt;" in CargasFrenoText. FrenoEmergencia spends one, and
    /// CargandoCombustible refills them to 3.
    /// </summary>
    int cantFrenos = 3;
    /// <summary>
    /// True from a brake until the TimerFreno ring has refilled; while true, FrenoEmergencia does
    /// nothing.
    /// </summary>
    bool frenoUsado = false;
    //HUD
    Text CargasFrenoText;
    /// <summary>
    /// Best time: the first field of the Pos1 ranking entry, shown through FormatTimer.
    /// </summary>
    float MejorTiempo = 0;
    /// <summary>
    /// Seconds spent in the level. Start seeds it from TiempoCheckpoint, so a restart after a
    /// checkpoint keeps the clock; Update adds Time.deltaTime while flying or refuelling.
    /// </summary>
    [HideInInspector]
    public float TiempoNivel = 0;
    Text TimerText;
    Text MejorTiempoText;
    /// <summary>
    /// PlayerPrefs key of the top ranking slot, "HighScore_&lt;scene&gt;_Pos1". It stays unset on
    /// school levels (escuelita).
    /// </summary>
    string highScoreKey;
    /// <summary>
    /// On-screen button state set by FuncionBtIzq and FuncionBtDer; both true together means main
    /// thrust.
    /// </summary>
    [HideInInspector]
    public bool btIzq,btDer;
    public GUIStyle textStyle;
    /// <summary>
    /// Time parsed from one ranking slot while LLEGASTE walks the table.
    /// </summary>
    float HighScoreLevel;
    /// <summary>
    /// datoGuardado holds a raw ranking entry in the form "time,portrait,name".
    /// </summary>
    string MiNivelActual, datoGuardado;
    /// <summary>
    /// POSICIONRANKING is the slot the new time took, from 1 to 11, or 12 when it ranked nowhere.
    /// ViejaPOSICIONRANKING is the last slot that holds a name.
    /// </summary>
    int POSICIONRANKING, ViejaPOSICIONRANKING;
    //Modelos
    GameObject patas, modelo;
    /// <summary>
    /// Yaw in degrees applied to the model each frame. Side thrusters lean it toward -10 or 10;
    /// idle or main thrust eases it back to 0.
    /// </summary>
    float modelo_giroY;
    //ESTADOS
    string EstadoPlato;   
    /// <summary>
    /// jugando turns true one second after start through Arranco. cargando is set while resting on
    /// a refuel pad, and fin asks the next Update to show the result. empezaste turns true on the
    /// first thrust or brake and gates the timer and finish logic. electrocutado picks the crash
    /// effect in Muerte.
    /// </summary>
    bool controlHabilitado, jugando = false, cargando = false, fin = false, invencible = false,empezaste = false, electrocutado=false;
    /// <summary>
    /// muerto is a one-shot request read by Update. muriendo marks that Muerte has begun and blocks
    /// a second run. llegada marks that LLEGASTE has run.
    /// </summary>
    [HideInInspector]
    public bool muerto = false, llegada = false, muriendo = false;
    /// <summary>
    /// True while inside a refuel trigger whose name lacks "chica"; only then does resting on that
    /// pad save a checkpoint.
    /// </summary>
    bool EntroCheckpoint = false;
	/// <summary>
	/// Centre of the plat_META trigger; the lander is pulled toward it on the round finish.
	/// </summary>
	Vector2 PosFinalMETA;
    /// <summary>
    /// Invincibility lasts tiempoInvencible seconds from SoyInvencible. TimerCajaExplota is the
    /// time after which a touched box breaks, set TiempoCajaExplota seconds after contact begins.
    /// </summary>
    float tiempoInvencible = 1;
    float timerInvencible, TiempoCajaExplota = 1, TimerCajaExplota;
    //CONTROL DE NIVEL
    ControlNiveles ControlNiveles;
    //HUD
    Image BarraFuel,TimerFreno,BTFreno;
    /// <summary>
    /// Velocity, rotation and angular velocity are saved on the first paused frame and written back
    /// when play resumes.
    /// </summary>
    Vector2 vel_vieja;
    float rot_vieja,vel_angular_vieja;
    //PARTICULAS ESTELAS
    ParticleSystem fuegoCentro,fuegoIzquierda,fuegoDerecha;
    //BTNS ILUMINACION VOLANDO
    Image PulgarDer, PulgarIzq;
    //DISPLAY NAVE
    Animator LowFuel, LowFuelBar, fuegoCentroSprite, fuegoIzquierdaSprite, fuegoDerechaSprite, fuegoNitroSprite;
    //INSTANCIAS
    [Header("ANIMS")]
    public Transform astillasCont, NaveExplosion, MinaExplosion, HumoPropulsores, Tiznado, Electrocutado;
    /// <summary>
    /// Colour of the lightning trap that hit the lander, passed to the electrocution effect in
    /// Muerte.
    /// </summary>
    Color colorRayo;
    /// <summary>
    /// Debris prefab spawned several times by Muerte.
    /// </summary>
    public Transform PiezasExplosion;
    //ANIMACIONES PATAS
    Animator AnimPatas;
    //RECARGA
    GameObject MiRecarga;
    //SONIDOS
    [Header("SONIDOS")]
    public AudioClip ExplosionAudioClip, RocketAudioClip, RocketSmallAudioClip;
    /// <summary>
    /// AudioSource added in Start for engine sound. It is stopped whenever no thruster fires and on
    /// pause.
    /// </summary>
    AudioSource Turbina;
    GameObject Musica;
	MusicaHabilitada ScriptBoolMusica;
    GameObject Sonidos;
  

    /// <summary>
    /// True for scenes whose second character is '0'. These levels hide the timer, skip the ranking
    /// and show a lesson popup on finish.
    /// </summary>
    bool escuelita = false;
    /// <summary>
    /// Play Games leaderboard ID for this level, picked in Start.
    /// </summary>
    string IDLeaderBoardActual;
    /// <summary>
    /// Planet and level digits from the scene name, for example "2" and "13" for "P2N13". The
    /// unlock checks compare against these strings.
    /// </summary>
    string PntNum, lvlNum;
    /// <summary>
    /// TotalLuces* count the lamps of each sprite name found in Start, and RotasLuces* count those
    /// broken. A match between the two triggers the unlocks in ChckRequisitoLucesPlatoNuevo.
    /// </summary>
    int TotalLucesRojas, TotalLucesAmarillas, RotasLucesRojas, RotasLucesAmarillas;
    /// <summary>
    /// "P"+PntNum and "N"+lvlNum; LLEGASTE joins them to read ranking keys.
    /// </summary>
    [HideInInspector]
    public string Pnt, Lvl;
    string NombreEscena;
    /// <summary>
    /// Reference frame rate. Forces, fuel use and lerps are multiplied by Time.deltaTime *
    /// retoqueFPS, so per-frame amounts equal the set values at 70 fps and stay steady per second
    /// at other rates. At 35 fps the factor is 2, so each frame burns twice the fuel.
    /// </summary>
    float retoqueFPS = 70;
    public static bool timeStarted = false;
    
	// Use this for initialization
	void Start ()
    {
        // Scene names are read by position: character 1 is the planet digit, and characters 3 and,
        // if present, 4 form the level number. "P2N13" gives PntNum "2", lvlNum "13", Pnt "P2" and
        // Lvl "N13". A name shorter than four characters throws here.
        NombreEscena = SceneManager.GetActiveScene().name;
        DEMO = false;
        ADS = false;
        if (GameObject.Find("_VARIABLES") != null)
        {
            DEMO = GameObject.Find("_VARIABLES").GetComponent<Variables>().DEMO;
            ADS = GameObject.Find("_VARIABLES").GetComponent<Variables>().ADS;
        }
        // With ads on, a banner and an interstitial are requested from the _VARIABLES object
        // before play.
        if (ADS)
        {
            GameObject.Find("_VARIABLES").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
            GameObject.Find("_VARIABLES").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
        }
        if (NombreEscena[1] == '0')
            escuelita = true;

        // Engine sound plays through its own AudioSource at half volume. The thrusters swap its
        // clip between RocketAudioClip and RocketSmallAudioClip.
        Turbina = gameObject.AddComponent<AudioSource>();
        Turbina.clip = RocketAudioClip;
        Turbina.volume = 0.5f;
        if (!escuelita)
            highScoreKey = "HighScore_" + NombreEscena + "_Pos1";
        PntNum = "" + NombreEscena[1];
        Pnt = "P" + PntNum;
        lvlNum = "" + NombreEscena[3];
        if (NombreEscena.Length > 4)
            lvlNum += "" + NombreEscena[4];
        Lvl = "N" + lvlNum;
        Musica = GameObject.Find("_MUSIC");
        ScriptBoolMusica = Musica.GetComponent<MusicaHabilitada>();
        Sonidos = GameObject.Find("_SFX");
        EstadoPlato = "EnSalida";
        fin = false;
        // Taken before any fuel is spent, so the Inspector value of combustible becomes the tank
        // size.
        combustibleMaximo = combustible;
        ControlNiveles = GameObject.Find("_Scripts").GetComponent<ControlNiveles>();
        BarraFuel = GameObject.Find("FUEL_bar").GetComponent<Image>();
        TimerFreno = GameObject.Find("FRENO_frenteCarga").GetComponent<Image>();
        BTFreno = GameObject.Find("BT_FRENO").GetComponent<Image>();
        CargasFrenoText = GameObject.Find("FrenoCargas").GetComponentInChildren<Text>();
        CargasFrenoText.text = "x" + cantFrenos;
        actualizoVidas();
        // Low drag and a gravity scale of 0.2 give the floaty handling. The round finish later
        // sets gravity to 0.
        GetComponent<Rigidbody2D>().drag = 0.1f;
        GetComponent<Rigidbody2D>().angularDrag = 0.1f;
        GetComponent<Rigidbody2D>().gravityScale = 0.2f;
        patas = GameObject.Find("PATAS");
        // The leg Animator is the child Animator on an object named PATAS. AnimPatas stays null if
        // there is none, and the trigger-enter handlers check for that.
        foreach (Animator anim in GetComponentsInChildren<Animator>())
        {
            if (anim.gameObject.name == "PATAS")
            {
                AnimPatas = anim;
            }
        }
        modelo = GameObject.Find("MODELO");
        modelo_giroY = 0;
        fuegoCentroSprite = GameObject.Find("FUEGO_CENTRO_sprite").GetComponent<Animator>();
        fuegoIzquierdaSprite = GameObject.Find("FUEGO_IZQUIERDA_sprite").GetComponent<Animator>();
        fuegoDerechaSprite = GameObject.Find("FUEGO_DERECHA_sprite").GetComponent<Animator>();
        fuegoNitroSprite = GameObject.Find("NITRO_sprite").GetComponent<Animator>();
        // The nitro flame animator stays off until the first brake.
        fuegoNitroSprite.enabled = false;
        fuegoCentroSprite.SetBool("propulsor", false);
        fuegoIzquierdaSprite.SetBool("propulsor", false);
        fuegoDerechaSprite.SetBool("propulsor", false);
        PulgarDer = GameObject.Find("PulgarDer").GetComponent<Image>();
        PulgarIzq = GameObject.Find("PulgarIzq").GetComponent<Image>();
        LowFuel = GameObject.Find("LowFuel").GetComponent<Animator>();
        LowFuelBar = GameObject.Find("FUEL_back").GetComponent<Animator>();
        PulgarDer.enabled = false;
        PulgarIzq.enabled = false;
        TimerText = GameObject.Find("timerGUI").GetComponent<Text>();
        MejorTiempoText = GameObject.Find("bestTime").GetComponent<Text>();
        if (!escuelita)
        {
            // A stored entry is "time,portrait,name", and only the time is parsed. An empty entry
            // makes float.Parse throw, so the level's Pos1 key must hold a time before play.
            MejorTiempo = float.Parse(PlayerPrefs.GetString(highScoreKey).Split(',')[0]);
            MejorTiempoText.text = FormatTimer(MejorTiempo);
        }
        else
        {
            TimerText.enabled = false;
            MejorTiempoText.enabled = false;
            GameObject.Find("CopaOro").SetActive(false);
        }
        controlHabilitado = true;
        muerto = false;
        jugando = false;
        cargando = false;
        llegada = false;
        muriendo = false;
        invencible = false;
        empezaste = false;
        electrocutado = false;
        btDer = false;
        btIzq = false;
        // Resumes the clock from the last checkpoint; GetFloat returns 0 when the key is unset.
        TiempoNivel = PlayerPrefs.GetFloat("TiempoCheckpoint");
        TotalLucesRojas = 0;
        TotalLucesAmarillas = 0;
        RotasLucesRojas = 0;
        RotasLucesAmarillas = 0;
        // Lamps are split into two totals by sprite name. The same name tests in OnTriggerEnter2D
        // count the broken ones.
        foreach (GameObject o in GameObject.FindGameObjectsWithTag("LAMPARITA"))
        {
            if (o.name.Contains("planeta01_atlas_entorno_78"))
            {
                TotalLucesAmarillas++;
            }
            else if (o.name.Contains("planeta01_atlas_entorno_79"))
            {
                TotalLucesRojas++;
            }
        }
        MiNivelActual = NombreEscena;
        PlayerPrefs.SetString("NivelActual", MiNivelActual);
        // A planet's leaderboard IDs are one comma-separated string indexed by level number. For
        // "P2N13" this picks element 13 of IDLeaderboards2.
        IDLeaderBoardActual = PlayerPrefs.GetString("IDLeaderboards" + MiNivelActual[1]).Split(',')[int.Parse(lvlNum)];
    }
    //ENTRADAS -----------------------
    public void FuncionBtIzq(bool estado)
    {
        // Sets the flag that Update reads; true means the button is held.
        btIzq = estado;
    }
    public void FuncionBtDer(bool estado)
    {
        btDer = estado;
    }
    //ENTRADAS -----------------------
    // Update is called once per frame
    void Update()
    {
        // Everything below runs only while ControlNiveles is not paused. The else branch freezes
        // the body.
        if (ControlNiveles.pausa == false)
        {
            // fin is raised after arrival by LLEGASTE or DesbloqueoPLATOnum. It is cleared here,
            // so the achievement check and the result popup run once for each time it is raised.
            if (fin)
            {
                ChkAchievement();
                ControlNiveles.CongratsPopup(FormatTimer(TiempoNivel), POSICIONRANKING);
                GetComponent<Rigidbody2D>().Sleep();
                fin = false;
            }
            // Until jugando is set, a one-second Arranco coroutine is started each frame; the
            // first one to finish lets controls and timers run.
            if (!jugando)
                StartCoroutine(Arranco());
            else
            {
                // The brake cooldown advances on every playing frame, including while dying.
                actualizoTimerFreno();
                if(!muriendo)  
                {
                    if (!cargando)
                    {
                        // After a pause the body is asleep. Waking it and writing back the saved
                        // motion lets the lander carry on where it stopped, and music restarts if
                        // it is enabled.
                        if (GetComponent<Rigidbody2D>().IsSleeping())
                        {
                            GetComponent<Rigidbody2D>().WakeUp();
                            if (ScriptBoolMusica.Habilitada && !Musica.GetComponent<AudioSource>().isPlaying)
                            {
                                Musica.GetComponent<AudioSource>().Play();
                            }
                            
                            GetComponent<Rigidbody2D>().velocity = vel_vieja;
                            GetComponent<Rigidbody2D>().rotation = rot_vieja;
                            GetComponent<Rigidbody2D>().angularVelocity = vel_angular_vieja;
                        }
                    }
                } 
                // CONTROLES ACELERACION
                if (modelo && controlHabilitado)
                {
                    //CHECKEO ACELERACION  -----------------------------------------  
                    if (Application.isMobilePlatform)
                    {
                        // CONTROL MOBILE  -----------------------------------------                      
                        if(btIzq && btDer)
                        {
                            //UP
                            PulgarDer.enabled = true;
                            PulgarIzq.enabled = true;
                            // Both buttons together fire the main thruster. With no fuel the
                            // branch only lights the thumb icons, and actualizoBarraCombustible
                            // then idles the thrusters.
                            if (combustible > 0)
                            {
                                propulsorArriba();
                            }
                        }
                        else if(btIzq)
                        {
                            //Left
                            PulgarIzq.enabled = true;
                            PulgarDer.enabled = false;
                            if (combustible > 0)
                            {
                                // The left control calls propulsorIzquierda, which pushes toward
                                // +x and turns the lander clockwise.
                                propulsorIzquierda();
                            }
                        }
                        else if(btDer)
                        {
                            //right
                            PulgarIzq.enabled = false;
                            PulgarDer.enabled = true;
                            if (combustible > 0)
                            {
                                propulsorDerecha();
                            }
                        }
                        else
                        {
                            PulgarIzq.enabled = false;
                            PulgarDer.enabled = false;
                            // With no button held, the thrusters idle: spin is damped and the
                            // model's yaw eases back.
                            propulsorNinguno();
                        }
                    }
                    else // CONTROL PC OLD  -----------------------------------------
                    {
                        // HABILITO FRENO --------
                        if (Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("Fire1"))
                        {
                            // On desktop, Space or Fire1 brakes on the press frame only. The
                            // thrust tests below accept the arrows, the on-screen flags,
                            // Fire4/Fire5 or the Trigger1/Trigger2 axes. The both-sides test comes
                            // first, so holding the pair means main thrust rather than one side.
                            FrenoEmergencia();
                        }
                        // HABILITO FRENO --------
                        if ((Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow)) || (btIzq && btDer) || (Input.GetButton("Fire4") && Input.GetButton("Fire5")) || (Input.GetAxis("Trigger1")!=0 && Input.GetAxis("Trigger2")!=0))
                        {
                            //UP
                            PulgarDer.enabled = true;
                            PulgarIzq.enabled = true;
                            if (combustible > 0)
                            {
                                propulsorArriba();
                            }
                        }
                        else if (Input.GetKey(KeyCode.LeftArrow) || btIzq || Input.GetButton("Fire4") || Input.GetAxis("Trigger1") != 0)
                        {
                            //Left
                            PulgarIzq.enabled = true;
                            PulgarDer.enabled = false;                            
                            if (combustible > 0)
                            {
                                propulsorIzquierda();
                            }
                        }
                        else if (Input.GetKey(KeyCode.RightArrow) || btDer || Input.GetButton("Fire5") || Input.GetAxis("Trigger2") != 0)
                        {
                            //right
                            PulgarIzq.enabled = false;
                            PulgarDer.enabled = true;
                            if (combustible > 0)
                            {
                                propulsorDerecha();
                            }
                        }
                        else
                        {
                            PulgarIzq.enabled = false;
                            PulgarDer.enabled = false;
                            propulsorNinguno();
                        }
                    }
                    // Applies the eased yaw to the model's local rotation on every frame that
                    // controls are enabled.
                    modelo.transform.localRotation = Quaternion.Euler(0, modelo_giroY, 0);
                }
                // Muerte clears muerto before its first yield, so the sleep and the coroutine
                // start happen on a single frame.
                if(muerto )
                {
                    GetComponent<Rigidbody2D>().Sleep();
                    StartCoroutine(Muerte());
                }
                // Finish, refuel and timer logic wait for empezaste, so the clock does not run on
                // the pad before the first input.
                if (!muriendo && empezaste)
                {
                    // On the round finish the body loses velocity and gravity and moves 10% of the
                    // remaining gap toward PosFinalMETA each frame, while its rotation eases to 0.
                    // LLEGASTE acts only on the first such frame.
                    if (EstadoPlato == "EnLlegadaREDONDA")
                    {
                        controlHabilitado = false;
                        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        GetComponent<Rigidbody2D>().gravityScale = 0;
                        GetComponent<Rigidbody2D>().position = Vector2.Lerp(GetComponent<Rigidbody2D>().position, PosFinalMETA, 0.1f);
                        GetComponent<Rigidbody2D>().rotation = Mathf.Lerp(GetComponent<Rigidbody2D>().rotation, 0, 0.1f);
                        rot_vieja = 0;

                        fuegoCentroSprite.SetBool("propulsor", false);
                        fuegoIzquierdaSprite.SetBool("propulsor", false);
                        fuegoDerechaSprite.SetBool("propulsor", false);
                        LLEGASTE();
                    }
                    // Refuelling time still counts toward the level time.
                    if (cargando)
                    {
                        TiempoNivel += Time.deltaTime;
                        CargandoCombustible();
                    }
                    else if (llegada)
                    {
                        // After arrival on a normal pad, controls lock and velocity moves 20% of
                        // the way to zero each frame.
                        controlHabilitado = false;
                        modelo.SetActive(true);
                        propulsorNinguno();
                        GetComponent<Rigidbody2D>().velocity = Vector2.Lerp(GetComponent<Rigidbody2D>().velocity, new Vector2(0,0), 0.2f);
                    }
                    else
                    {
                        TiempoNivel += Time.deltaTime;
                        // Invincibility ends on the first frame at or after timerInvencible and
                        // leaves the model shown; until then parpadeando blinks it.
                        if (invencible == true)
                        {
                            if (Time.time >= timerInvencible)
                            {
                                invencible = false;
                                modelo.SetActive(true);
                            }
                            else
                                parpadeando();
                        }
                    }


                }
                else
                {
                    // Before the first input, or while dying, the thrusters are kept idle.
                    propulsorNinguno();
                }
                //GUI -----------------------
                TimerText.text = FormatTimer(TiempoNivel);
                //GUI -----------------------
                actualizoBarraCombustible();
            }
            // Rotation is wrapped into -180..180 so the landing test Mathf.Abs(rotation) > 20
            // measures tilt rather than full turns; 350 becomes -10.
            if(GetComponent<Rigidbody2D>().rotation>180)
            {
                GetComponent<Rigidbody2D>().rotation -= 360;
            }
            if (GetComponent<Rigidbody2D>().rotation < -180)
            {
                GetComponent<Rigidbody2D>().rotation += 360;
            }
        }
        else //PAUSADO!
        {
            // Motion is captured only on the first paused frame. Once the body sleeps, IsAwake is
            // false and the saved values are left alone.
            if (GetComponent<Rigidbody2D>().IsAwake())
            {

                //SONIDO
                Turbina.Stop();
                vel_vieja = GetComponent<Rigidbody2D>().velocity;
                rot_vieja = GetComponent<Rigidbody2D>().rotation;
                vel_angular_vieja = GetComponent<Rigidbody2D>().angularVelocity;
                GetComponent<Rigidbody2D>().Sleep();
            }
        }
    }
    /// <summary>
    /// Main thruster. It applies a force along the lander's own up, damps spin, eases the yaw to 0
    /// and lights the centre flame. Engine volume follows fuel within 0.4..0.9: 20 units give 0.4,
    /// 60 give 0.6 and 100 give 0.9. A side flame that was lit leaves a smoke puff as it is
    /// switched off, so puffs appear only on the frame a thruster stops.
    /// </summary>
    void propulsorArriba()
    {
        empezaste = true;
        GetComponent<Rigidbody2D>().AddRelativeForce(Vector2.up * FuerzaPropulsor * Time.deltaTime * retoqueFPS);
        GetComponent<Rigidbody2D>().angularVelocity = Mathf.Lerp(GetComponent<Rigidbody2D>().angularVelocity, 0, 0.1f * Time.deltaTime * retoqueFPS);
        modelo_giroY = Mathf.Lerp(modelo_giroY, 0, 0.05f * Time.deltaTime * retoqueFPS);
        fuegoCentroSprite.SetBool("propulsor", true);
        if(Sonidos.GetComponent<SonidosHabilitados>().Habilitado)
        {
            Turbina.clip = RocketAudioClip;
            if(!Turbina.isPlaying)
            {
                Turbina.PlayOneShot(RocketAudioClip, Mathf.Clamp(combustible / 100,0.4f,0.9f));
            }
        }
        if (fuegoIzquierdaSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoIzquierdaSprite.transform.position, fuegoIzquierdaSprite.transform.rotation);
        }
        fuegoIzquierdaSprite.SetBool("propulsor", false);
        if (fuegoDerechaSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoDerechaSprite.transform.position, fuegoDerechaSprite.transform.rotation);
        }
        fuegoDerechaSprite.SetBool("propulsor", false);
        // One frame's use can take fuel below zero, because callers test combustible > 0 only
        // before the call.
        combustibleSumo(-consumoCentral * Time.deltaTime * retoqueFPS);
    }
    /// <summary>
    /// Left control. It applies a world-space force toward +x at half thrust and a torque of
    /// -FuerzaPropulsor/10, so the lander drifts right and turns clockwise. The yaw leans toward
    /// -10, and fuel drops by consumoLateral.
    /// </summary>
    void propulsorIzquierda()
    {
        empezaste = true;
        GetComponent<Rigidbody2D>().AddForce(Vector2.right * ((FuerzaPropulsor/2)) * Time.deltaTime * retoqueFPS);
        GetComponent<Rigidbody2D>().AddTorque(-FuerzaPropulsor/10 * Time.deltaTime * retoqueFPS);
        modelo_giroY = Mathf.Lerp(modelo_giroY, -10f, 0.2f * Time.deltaTime * retoqueFPS);
        if (Sonidos.GetComponent<SonidosHabilitados>().Habilitado)
        {
            Turbina.clip = RocketSmallAudioClip;
            if (!Turbina.isPlaying)
            {
                Turbina.PlayOneShot(RocketSmallAudioClip, Mathf.Clamp(combustible / 100, 0.4f, 0.9f));
            }
        }
        if (fuegoCentroSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoCentroSprite.transform.position, fuegoCentroSprite.transform.rotation);
        }
        fuegoCentroSprite.SetBool("propulsor", false);
        fuegoIzquierdaSprite.SetBool("propulsor", true);
        if (fuegoDerechaSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoDerechaSprite.transform.position, fuegoDerechaSprite.transform.rotation);
        }
        fuegoDerechaSprite.SetBool("propulsor", false);
        combustibleSumo(-consumoLateral * Time.deltaTime * retoqueFPS);
    }
    /// <summary>
    /// Mirror of propulsorIzquierda: force toward -x, positive torque and yaw toward 10.
    /// </summary>
    void propulsorDerecha()
    {
        empezaste = true;
        GetComponent<Rigidbody2D>().AddForce(Vector2.right * ((-FuerzaPropulsor/2)) * Time.deltaTime * retoqueFPS);
        GetComponent<Rigidbody2D>().AddTorque(FuerzaPropulsor/10 * Time.deltaTime * retoqueFPS);
        modelo_giroY = Mathf.Lerp(modelo_giroY, 10f, 0.2f * Time.deltaTime * retoqueFPS);
        if (Sonidos.GetComponent<SonidosHabilitados>().Habilitado)
        {
            Turbina.clip = RocketSmallAudioClip;
            if (!Turbina.isPlaying)
            {
                Turbina.PlayOneShot(RocketSmallAudioClip, Mathf.Clamp(combustible / 100, 0.4f, 0.9f));
            }
        }
        if (fuegoCentroSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoCentroSprite.transform.position, fuegoCentroSprite.transform.rotation);
        }
        fuegoCentroSprite.SetBool("propulsor", false);
        if (fuegoIzquierdaSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoIzquierdaSprite.transform.position, fuegoIzquierdaSprite.transform.rotation);
        }
        fuegoIzquierdaSprite.SetBool("propulsor", false);
        fuegoDerechaSprite.SetBool("propulsor", true);
        
        combustibleSumo(-consumoLateral * Time.deltaTime * retoqueFPS);
    }
    /// <summary>
    /// Idle state: spin is damped 10% per reference frame, the yaw eases to 0 and the engine sound
    /// stops. Each flame still lit leaves a smoke puff as it goes out.
    /// </summary>
    void propulsorNinguno()
    {
        
        GetComponent<Rigidbody2D>().angularVelocity = Mathf.Lerp(GetComponent<Rigidbody2D>().angularVelocity, 0, 0.1f * Time.deltaTime * retoqueFPS);
        Vector2 aux = GetComponent<Rigidbody2D>().velocity;
        aux.Set(GetComponent<Rigidbody2D>().velocity.x*0.5f, GetComponent<Rigidbody2D>().velocity.y);
        modelo_giroY = Mathf.Lerp(modelo_giroY, 0f, 0.1f * Time.deltaTime * retoqueFPS);
        if (Turbina.isPlaying)
        {
            Turbina.Stop();
        }
        if (fuegoCentroSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoCentroSprite.transform.position, fuegoCentroSprite.transform.rotation);
        }
        fuegoCentroSprite.SetBool("propulsor", false);
        if (fuegoIzquierdaSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoIzquierdaSprite.transform.position, fuegoIzquierdaSprite.transform.rotation);
        }
        fuegoIzquierdaSprite.SetBool("propulsor", false);
        if (fuegoDerechaSprite.GetBool("propulsor"))
        {
            Instantiate(HumoPropulsores, fuegoDerechaSprite.transform.position, fuegoDerechaSprite.transform.rotation);
        }
        
        fuegoDerechaSprite.SetBool("propulsor", false);
    }
    /// <summary>
    /// Thruster fuel use arrives here as negative amounts.
    /// </summary>
    void combustibleSumo(float amount)
    {
        combustible += amount;
    }
    /// <summary>
    /// Runs on every playing frame. At zero or less fuel it forces the idle state; the low-fuel
    /// warning shows only when fuel is between 0 and 30.
    /// </summary>
    void actualizoBarraCombustible()
    {
        if (combustible>0)
        {
            if (combustible < 30)
            {
                LowFuel.SetBool("Visible", true);
                LowFuelBar.SetBool("LowFuel", true);
            }
            else
            {
                LowFuel.SetBool("Visible", false);
                LowFuelBar.SetBool("LowFuel", false);
            }
        }
        else
        {
            propulsorNinguno();
            
        }

        // The bar, colour and flame size read fuel against 100 units, not against
        // combustibleMaximo.
        float fuelPorcentaje = combustible / 100;
        BarraFuel.fillAmount = Mathf.Lerp(BarraFuel.fillAmount, fuelPorcentaje, 0.1f);
        // Red stays at 1. Green is fuel/50 - 0.3 and blue is fuel/50 + 0.3, each clamped to 0..1:
        // 10 units give (1,0,0.5), 50 give (1,0.7,1) and 100 give white. Fill and colour each move
        // 10% of the way per frame.
        Color fuelGUI = new Color(1, (Mathf.Clamp((combustible/50)-0.3f,0,1)), (Mathf.Clamp((combustible / 50)+0.3f, 0, 1)), 1);
        BarraFuel.color = Color.Lerp(BarraFuel.color, fuelGUI, 0.1f);

        // Centre flame scale follows fuel within 0.4..0.7, and the side flames use half of it, so
        // 0.35 when the tank is full.
        fuegoCentroSprite.transform.localScale = new Vector2(Mathf.Clamp(fuelPorcentaje, 0.4f, 0.7f), Mathf.Clamp(fuelPorcentaje, 0.4f, 0.7f));
        fuegoIzquierdaSprite.transform.localScale = new Vector2(Mathf.Clamp(fuelPorcentaje, 0.4f, 0.7f) / 2, Mathf.Clamp(fuelPorcentaje, 0.4f, 0.7f) / 2);
        fuegoDerechaSprite.transform.localScale = new Vector2(Mathf.Clamp(fuelPorcentaje, 0.4f, 0.7f) / 2, Mathf.Clamp(fuelPorcentaje, 0.4f, 0.7f) / 2);

    }
    /// <summary>
    /// Emergency brake. It does nothing after arrival, during cooldown or with no charges left. It
    /// zeroes spin, adds one impulse of twice FuerzaPropulsor along the lander's up, empties
    /// TimerFreno to start the cooldown, turns the button red and plays the nitro flame with a
    /// tinted, enlarged smoke puff. It also sets empezaste, which starts the clock.
    /// </summary>
    public void FrenoEmergencia()
    {
        if (!llegada)
        {
            empezaste = true;
            if (!frenoUsado)
            {
                if (cantFrenos > 0)
                {
                    frenoUsado = true;
                    TimerFreno.fillAmount = 0;
                    GetComponent<Rigidbody2D>().angularVelocity = 0;
                    GetComponent<Rigidbody2D>().AddRelativeForce(Vector2.up * (FuerzaPropulsor * 2), ForceMode2D.Impulse);
                    BTFreno.color = Color.red;
                    cantFrenos--;
                    CargasFrenoText.text = "x" + cantFrenos;
                    fuegoNitroSprite.enabled = true;
                    fuegoNitroSprite.Play("NITRO", 0, 0);
                    Transform instaNitro = Instantiate(HumoPropulsores, fuegoNitroSprite.gameObject.transform.position, fuegoNitroSprite.gameObject.transform.rotation);
                    instaNitro.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.8f, 1, 0.4f);
                    instaNitro.localScale = new Vector2(1.5f,1.5f);
                }
            }
        }
    }
    /// <summary>
    /// Refills the cooldown ring by 0.005 per frame, about 200 frames after a brake. Image keeps
    /// fillAmount within 0..1, so the ring reaches exactly 1 and frenoUsado clears. The button
    /// fades back to white only when the brake is ready and charges remain.
    /// </summary>
    void actualizoTimerFreno()
    {
        if (frenoUsado)
        {
            if (TimerFreno.fillAmount < 1)
            {
                TimerFreno.fillAmount += 0.005f;
            }
            if (TimerFreno.fillAmount == 1)
            {
                frenoUsado = false;
            }
        }
        if (TimerFreno.fillAmount == 1 && cantFrenos > 0)
        {
            BTFreno.color = Color.Lerp(BTFreno.color, Color.white, 0.1f);
        }
    }
    void actualizoVidas()
    {

    }
    /// <summary>
    /// Trades a life for 40 fuel, capped at combustibleMaximo, and flashes the bar green. With
    /// vidas at 1, the perdesVida call takes the last life and sets muerto.
    /// </summary>
    public void FUEL_Emergencia()
    {
        if(!llegada)
        {
            if (vidas > 0)
            {
                perdesVida();
                combustible += 40;
                if (combustible > combustibleMaximo)
                {
                    combustible = combustibleMaximo;
                }
                BarraFuel.color = Color.green;
            }
        }
    }
    /// <summary>
    /// Sets jugando after one second of scaled time.
    /// </summary>
    IEnumerator Arranco()
    {
        yield return new WaitForSeconds(1);
        jugando = true;
    }
    /// <summary>
    /// Shows or hides the first four MeshRenderers under the legs object; it throws if there are
    /// fewer than four.
    /// </summary>
    void PatasMesh(bool PataEnable)
    {
        patas.GetComponentsInChildren<MeshRenderer>()[0].enabled = PataEnable;
        patas.GetComponentsInChildren<MeshRenderer>()[1].enabled = PataEnable;
        patas.GetComponentsInChildren<MeshRenderer>()[2].enabled = PataEnable;
        patas.GetComponentsInChildren<MeshRenderer>()[3].enabled = PataEnable;
    }
    void OnTriggerEnter2D(Collider2D trig)
    {
        //TRIGGERS CRASHES
        if (trig.gameObject.tag == "SALIDA")
        {
            // EstadoPlato takes the values EnSalida, EnRecarga, EnLlegada, EnLlegadaREDONDA,
            // Volando, Ranking and FinEscuelita. Entering the launch pad resets the stored
            // checkpoint to (0,0), which the rest of the code reads as no checkpoint; a pad placed
            // exactly at the origin reads the same way.
            EstadoPlato = "EnSalida";
            PlayerPrefs.SetFloat("checkpoint_x", 0);
            PlayerPrefs.SetFloat("checkpoint_y", 0);
            // The BoxCollider2D is enabled only over a pad, and the legs extend with it;
            // OnTriggerExit2D turns both off again.
            GetComponent<BoxCollider2D>().enabled = true;
            if (AnimPatas != null)
            {
                AnimPatas.SetBool("SacoPatas", true);
            }
        }
        if (trig.gameObject.tag == "RECARGA")
        {
            EstadoPlato = "EnRecarga";
            // Kept so the refuel and checkpoint code in OnCollisionStay2D can reach this pad's
            // components.
            MiRecarga = trig.gameObject;
            GetComponent<BoxCollider2D>().enabled = true;
            if (AnimPatas != null)
            {
                AnimPatas.SetBool("SacoPatas", true);
            }
            // Pads whose name contains "chica" refuel but never become checkpoints.
            if (!trig.gameObject.name.Contains("chica"))
            {
                EntroCheckpoint = true;
            }
        }
        if (trig.gameObject.tag == "LLEGADA")
        {
            // The object named plat_META is the round finish. Its centre is stored for the pull in
            // Update, and its Animator gets fin.
            if (trig.gameObject.name == "plat_META")
            {
                PosFinalMETA = trig.gameObject.transform.position;
                EstadoPlato = "EnLlegadaREDONDA";
                trig.gameObject.GetComponent<Animator>().SetBool("fin", true);
            }
            else
            {
                EstadoPlato = "EnLlegada";
                GetComponent<BoxCollider2D>().enabled = true;
                if (AnimPatas != null)
                {
                    AnimPatas.SetBool("SacoPatas", true);
                }
            }
        }
        //TRIGGERS HAZZARDS
        if (trig.gameObject.tag == "LAVA")
        {
            // Touching lava stops it rising and costs a life.
            trig.transform.parent.GetComponent<TrampaLava>().VelocidadSubida = 0;
            perdesVida();
        }
        else if (trig.gameObject.tag == "ELEVADOR")
        {
            trig.gameObject.GetComponentInParent<Animator>().SetBool("Activo", true);
        }
        else if(trig.gameObject.tag=="MINA")
        {
            trig.GetComponent<MinaExplota>().Counter();
        }
        else if(trig.gameObject.tag == "TURBINA" || trig.gameObject.tag == "BARRIL" || trig.gameObject.tag == "BARRILEXPLOTANDO" || trig.gameObject.tag == "BARRILEXPLOTADO")
        {

        }
        else if(trig.gameObject.tag == "LAMPARITA")
        {
            // Breaking a lamp increments the matching counter and checks the all-broken unlock.
            // Its collider, sprite and any direct child named Glow are then switched off, so each
            // lamp counts once.
            if (trig.gameObject.name.Contains("planeta01_atlas_entorno_78"))
            {
                RotasLucesAmarillas++;
                ChckRequisitoLucesPlatoNuevo();
            }
            else if (trig.gameObject.name.Contains("planeta01_atlas_entorno_79"))
            {
                RotasLucesRojas++;
                ChckRequisitoLucesPlatoNuevo();
            }
            trig.GetComponent<PlaySFXPropio>().PLAYmeVol(1);
            trig.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            trig.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            foreach (Transform tisTransform in trig.gameObject.GetComponentInChildren<Transform>())
            {
                if (tisTransform.name == "Glow")
                {
                    tisTransform.gameObject.SetActive(false);
                }
            }
        }
    }
    void OnTriggerExit2D(Collider2D trig)
    {
        // Leaving any pad returns the state to Volando, clears the checkpoint flag and retracts
        // the legs.
        if (trig.gameObject.tag == "SALIDA" || trig.gameObject.tag == "RECARGA" || trig.gameObject.tag == "LLEGADA")
        {
            EstadoPlato = "Volando";
            EntroCheckpoint = false;
            GetComponent<BoxCollider2D>().enabled = false;
            AnimPatas.SetBool("SacoPatas", false);
        }
        // Leaving a button releases it and retracts the legs.
        if (trig.gameObject.tag == "BOTON")
        {
            trig.gameObject.GetComponentInParent<Animator>().SetBool("Apreto", false);
            GetComponent<BoxCollider2D>().enabled = false;
            AnimPatas.SetBool("SacoPatas", false);
        }
    }
    void OnTriggerStay2D(Collider2D trig)
    {
        // Repeats the enter bookkeeping on every physics step, so the pad touched last sets
        // MiRecarga and the finish state.
        if(trig.gameObject.tag == "RECARGA")
        {
            MiRecarga = trig.gameObject;
        }
        if (trig.gameObject.tag == "LLEGADA")
        {
            if (trig.gameObject.name == "plat_META")
            {
                PosFinalMETA = trig.gameObject.transform.position;
                EstadoPlato = "EnLlegadaREDONDA";
            }
            else
            {
                EstadoPlato = "EnLlegada";
            }
        }
        else if (trig.gameObject.tag == "MINA" || trig.gameObject.tag == "MINATOPA")
        {
            // A mine whose exploto flag is set costs one life for each blast. The flag is cleared
            // at once, and invincibility starts.
            if (trig.GetComponent<MinaExplota>().exploto)
            {
                trig.GetComponent<MinaExplota>().Counter();
                trig.GetComponent<MinaExplota>().exploto = false;
                perdesVida();

                SoyInvencible();
            }

        }
        else if (trig.gameObject.tag == "TURBINA")
        {

            // Turbine lift uses only the vertical gap. The force along the turbine's up is
            // Altura*2 divided by the gap clamped to 2..10. With Altura 10, a gap of 4 gives 5, a
            // gap of 1 gives 10 and a gap of 20 gives 2.
            float dist = Vector2.Distance(new Vector2(0, gameObject.GetComponent<Rigidbody2D>().position.y), new Vector2(0, trig.gameObject.transform.position.y));
            float alt = trig.gameObject.GetComponentInParent<alturaTurbina>().Altura;
            GetComponent<Rigidbody2D>().AddForce(trig.gameObject.transform.up * alt *2 / Mathf.Clamp(dist,2,10));
        }
        else if (trig.gameObject.tag == "TRAMPA_RAYO")
        {
            // Lightning hurts only when the lander is not invincible. The hit sets electrocutado
            // and keeps the trap's colour for the crash effect.
            if (invencible == false)
            {
                perdesVida();
                electrocutado = true;

                colorRayo = trig.GetComponent<SpriteRenderer>().color;

                SoyInvencible();
            }
        }
    }
    void OnCollisionStay2D(Collision2D coll)
    {
        // Refuelling starts only when the body rests on the pad collider while EstadoPlato is
        // EnRecarga. The pad's swapSprite state shows that it is in use.
        if (EstadoPlato == "EnRecarga" && coll.gameObject.tag == "RECARGA")
        {
            cargando = true;
            MiRecarga.GetComponent<swapSprite>().estado = true;
            if (EntroCheckpoint)
            {
                // A new checkpoint is saved when its x or y differs from the stored one. The level
                // time is stored with it so a restart resumes the clock.
                if (MiRecarga.transform.position.x != PlayerPrefs.GetFloat("checkpoint_x") || MiRecarga.transform.position.y != PlayerPrefs.GetFloat("checkpoint_y"))
                {
                    PlayerPrefs.SetFloat("checkpoint_x", MiRecarga.transform.position.x);
                    PlayerPrefs.SetFloat("checkpoint_y", MiRecarga.transform.position.y);
                    PlayerPrefs.SetFloat("TiempoCheckpoint", TiempoNivel);
                }
                // The Checkpoint trigger is set on every stay step while resting on a checkpoint
                // pad.
                coll.gameObject.GetComponent<Animator>().SetTrigger("Checkpoint");
            }
        }
        else if (EstadoPlato == "EnLlegada" && coll.gameObject.tag == "LLEGADA")
        {
        }
        // A box still touched after TimerCajaExplota breaks: splinters spawn, a CAJA_SECRETO
        // checks its unlock and the box is destroyed. Boxes therefore break either on a hard hit
        // in OnCollisionEnter2D or after one second of contact.
        if (coll.gameObject.tag == "CAJAS")
        {
            if (Time.time > TimerCajaExplota)
            {
                Instantiate(astillasCont, coll.transform.position, coll.transform.rotation);
                if (coll.gameObject.name == "CAJA_SECRETO")
                {
                    ChckRequisitoCajaPlatoNuevo();
                }
                Destroy(coll.gameObject);
            }
        } 
        else if(coll.gameObject.tag == "BOTON")
        {
            // Buttons stay pressed while touched; OnTriggerExit2D releases them.
            coll.gameObject.GetComponentInParent<Animator>().SetBool("Apreto", true);
        }
        else
        {
			Muerte();
        }
        
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Any object with a MiSonido plays its clip on first contact, before the tag checks.
        if (coll.gameObject.GetComponent<MiSonido>() != null)
        {
            AudioClip miclip = coll.gameObject.GetComponent<MiSonido>().CLIP;
            ScriptSFX.SFX.PLAY(miclip);

        }
        // Splinters get a push of 5% of the lander's velocity at each contact point.
        if (coll.gameObject.name == "astillas")
        {
            foreach (ContactPoint2D contact in coll.contacts)
            {
                coll.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(GetComponent<Rigidbody2D>().velocity.x * 0.05f, GetComponent<Rigidbody2D>().velocity.y * 0.05f), contact.point);
            }            
        }
        else if(coll.gameObject.tag == "CAJAS")
        {
            // Starts the one-second contact timer only when no earlier one is still running, so
            // repeated touches do not delay it.
            if (TimerCajaExplota < Time.time)
            {
                TimerCajaExplota = Time.time + TiempoCajaExplota;
            }
            // A hit with relative speed above 5 breaks the box at once and costs 10% of the
            // lander's speed.
            if (coll.relativeVelocity.magnitude > 5)
            {
                GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity * 0.9f;
                Instantiate(astillasCont, coll.transform.position, coll.transform.rotation);
                if (coll.gameObject.name == "CAJA_SECRETO")
                {
                    ChckRequisitoCajaPlatoNuevo();
                }
                Destroy(coll.gameObject);
            }
        }
        else if (coll.gameObject.tag == "ROCAS")
        {

        }        
        else if(coll.gameObject.tag == "BOTON")
        {
            coll.gameObject.GetComponentInParent<Animator>().SetBool("Apreto", true);
        }
        else if (coll.gameObject.tag == "MINA")
        {
            // Mine contact costs a life, starts invincibility and detonates the mine.
            perdesVida();
            SoyInvencible();
            coll.gameObject.GetComponent<MinaExplota>().ExplotoMina();
        }
        else if(coll.gameObject.tag == "MINATOPA")
        {
            coll.gameObject.GetComponent<MinaExplota>().Counter();
        }
        else if(coll.gameObject.tag == "LIMITE" || coll.gameObject.tag == "GOMAS")
        {

        }
        else if (coll.gameObject.tag == "CONITO")
        {
            // Cones react only to hits faster than 2.
            if (coll.relativeVelocity.magnitude > 2)
            {
                coll.gameObject.GetComponent<ConitoScript>().Choque();
            }
        }
        else if (coll.gameObject.tag == "BARRIL")
        {
            coll.gameObject.GetComponent<ExplotoBarril>().Exploto();
            foreach (ContactPoint2D contact in coll.contacts)
            {
                // A barrel pushes the lander away from the centre of the barrel's render bounds,
                // by 100 times the offset at each contact; plants below use 40.
                GetComponent<Rigidbody2D>().AddForceAtPosition((GetComponent<Rigidbody2D>().transform.position - coll.transform.GetComponent<Renderer>().bounds.center)*100, contact.point);
            }
        }
        else if(coll.gameObject.tag == "BARRILEXPLOTADO" || coll.gameObject.tag == "BARRILEXPLOTANDO")
        {

        }
        else if (coll.gameObject.tag == "PLANTA")
        {
            coll.gameObject.GetComponent<ExplotoPlanta>().Exploto();
            foreach (ContactPoint2D contact in coll.contacts)
            {
                GetComponent<Rigidbody2D>().AddForceAtPosition((GetComponent<Rigidbody2D>().transform.position - coll.transform.GetComponent<Renderer>().bounds.center) * 40, contact.point);
            }
        }
        else if(coll.gameObject.tag == "PLANTAEXPLOTADO" || coll.gameObject.tag == "PLANTAEXPLOTANDO")
        {

        }
        else if (coll.gameObject.tag == "COMPACTADORA")
        {
            perdesVida();
            SoyInvencible();
        }
        else if (coll.gameObject.tag == "MONEDITA")
        {
            // Coins add their ValorMoneda to Currency and are destroyed.
            float valormone = coll.gameObject.GetComponent<Moneda>().ValorMoneda;
            Currency.Curr.SpaceCredit(valormone);
            Destroy(coll.gameObject);
        }
        else if (EstadoPlato == "Volando")
        {
            // The order of the chain matters: every tag above is handled first, and any other
            // contact while Volando costs a life.
            perdesVida();
        }
        else if (Mathf.Abs(GetComponent<Rigidbody2D>().rotation) > 20 || coll.relativeVelocity.magnitude > 3)
        {
            // On a pad, touching down tilted over 20 degrees or faster than 3 counts as a crash;
            // 15 degrees at speed 2 passes. A safe touch on the launch or refuel pad does nothing,
            // and on a normal finish pad it starts that pad's fin animation and LLEGASTE.
            SoyInvencible();
            perdesVida();
        }
        else if(EstadoPlato == "EnSalida")
        {

        }
        else if(EstadoPlato == "EnRecarga")
        {

        }
        else if(EstadoPlato == "EnLlegada")
        {
            coll.gameObject.GetComponent<Animator>().SetBool("fin", true);
            LLEGASTE();
            
        }else if(EstadoPlato == "Ranking")
        {

        }
        else
        {
            // Any state not listed above, including EnLlegadaREDONDA and FinEscuelita, costs a
            // life here.
            perdesVida();
        }
    }   
    void OnCollisionExit2D(Collision2D coll)
    {
        // Lifting off the pad stops refuelling, even if the tank is not full.
        if(coll.gameObject.tag == "RECARGA")
        {
            cargando = false;
            MiRecarga.GetComponent<swapSprite>().estado = false;
        }
    }
    /// <summary>
    /// Adds 0.5 fuel per frame, not scaled by time, while below the cap, and refills brake charges
    /// to 3. At or above the cap it stops refuelling and clamps. From 20 fuel with a cap of 100
    /// this takes 160 frames.
    /// </summary>
    void CargandoCombustible()
    {
        if (combustible < combustibleMaximo)
        {
            combustible += 0.5f;
            MiRecarga.GetComponent<FUEL>().cargando = true;
            if (cantFrenos < 3)
            {
                cantFrenos = 3;
            }
            CargasFrenoText.text = "x" + cantFrenos;
        }
        if (combustible >= combustibleMaximo)
        {
            cargando = false;
            MiRecarga.GetComponent<FUEL>().cargando = false;
            combustible = combustibleMaximo;
        }
    }
    /// <summary>
    /// Once LLEGASTE has set Ranking, hits no longer count. At zero lives muerto is raised for
    /// Update.
    /// </summary>
    void perdesVida()
    {
        if (EstadoPlato != "Ranking")
        {
            vidas--;
            if (vidas > 0)
            {
                invencible = true;
            }
            else
            {
                
                muerto = true;
            }
        }
    }
    /// <summary>
    /// Starts the blink window: invencible stays true until tiempoInvencible seconds from now.
    /// </summary>
    void SoyInvencible() {
        invencible = true;
        timerInvencible = Time.time + tiempoInvencible;
    }
    /// <summary>
    /// Blinks during invincibility by testing ten thresholds 0.1 of tiempoInvencible apart. With a
    /// one-second window the model is hidden from 0 to 0.1 s, shown from 0.1 to 0.2 s, and so on,
    /// and stays shown after 0.9 s. The SacoPatas value read first is written back to the legs
    /// after the toggling.
    /// </summary>
    void parpadeando()
    {
        bool RecibirPatas = GetComponentInChildren<Animator>().GetBool("SacoPatas");
        if (Time.time > (timerInvencible - tiempoInvencible))
        {
            modelo.SetActive(false);
            PatasMesh(false);
            if (Time.time > (timerInvencible - tiempoInvencible*0.9))
            {
                modelo.SetActive(true);
                PatasMesh(true);
                if (Time.time > (timerInvencible - tiempoInvencible*0.8))
                {
                    modelo.SetActive(false);
                    PatasMesh(false);
                    if (Time.time > (timerInvencible - tiempoInvencible * 0.7))
                    {
                        modelo.SetActive(true);
                        PatasMesh(true);
                        if (Time.time > (timerInvencible - tiempoInvencible * 0.6))
                        {
                            modelo.SetActive(false);
                            PatasMesh(false);
                            if (Time.time > (timerInvencible - tiempoInvencible * 0.5))
                            {
                                modelo.SetActive(true);
                                PatasMesh(true);
                                if (Time.time > (timerInvencible - tiempoInvencible * 0.4))
                                {
                                    modelo.SetActive(false);
                                    PatasMesh(false);
                                    if (Time.time > (timerInvencible - tiempoInvencible * 0.3))
                                    {
                                        modelo.SetActive(true);
                                        PatasMesh(true);
                                        if (Time.time > (timerInvencible - tiempoInvencible * 0.2))
                                        {
                                            modelo.SetActive(false);
                                            PatasMesh(false);
                                            if (Time.time > (timerInvencible - tiempoInvencible * 0.1))
                                            {
                                                modelo.SetActive(true);
                                                PatasMesh(true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        AnimPatas.SetBool("SacoPatas", RecibirPatas);
    }
    /// <summary>
    /// Runs once per level because of the llegada guard. It stops rising lava and clears the
    /// low-fuel bar.
    /// </summary>
    void LLEGASTE()
    {
        if(!llegada)
        {
            llegada = true;
            if (GameObject.Find("TRAMPA_LAVA") != null)
            {
                GameObject.Find("TRAMPA_LAVA").GetComponent<TrampaLava>().VelocidadSubida = 0;
            }
            // EstadoPlato stays FinEscuelita only on school levels that end at PosFinalMETA; other
            // levels set Ranking just after.
            if (GetComponent<Rigidbody2D>().position == PosFinalMETA)
            {
                EstadoPlato = "FinEscuelita";
            }
            //APAGO LOWFUEL
            LowFuelBar.SetBool("LowFuel", false);

            
            if (!escuelita)
            {
                // Ranking stops perdesVida from taking further lives.
                EstadoPlato = "Ranking";
                //ENVIO DE DATOS A GOOGLEPLAYGAMES
                if(((PlayGamesPlatform)Social.Active).localUser.authenticated)
                {
                    // Social.Active must be a PlayGamesPlatform, or the cast above throws. The
                    // time is sent in milliseconds, so 83.456 s reports 83456. Whatever the
                    // callback's result, it asks SQLPHPHandler to save.
                    long tiempoGPG = (long)Mathf.Round(TiempoNivel*1000);
                    Social.ReportScore(tiempoGPG, IDLeaderBoardActual, (bool success) =>
                    {
                        Debug.Log("***GRABE GOOGLEPLAY***");
                        GameObject.Find("_VARIABLES").GetComponent<SQLPHPHandler>().PHPSavePlato();
                    });
                }
                //ENVIO DE DATOS A GOOGLEPLAYGAMES

                POSICIONRANKING = 12;
                ViejaPOSICIONRANKING = 11;
                
                // The scan leaves ViejaPOSICIONRANKING at the highest slot from 1 to 11 whose
                // third field, the name, is non-empty, or at 11 if none is. Every slot needs at
                // least three comma-separated fields.
                for (int i = 1; i <= 11; i++)
                {
                    datoGuardado = PlayerPrefs.GetString("HighScore_" + MiNivelActual + "_Pos" + i);
                    for (int j = 1; j <= 11; j++)
                    {
                        if (PlayerPrefs.GetString("HighScore_" + Pnt + Lvl + "_Pos" + j).Split(',')[2] != string.Empty)
                        {
                            ViejaPOSICIONRANKING = j;
                        }
                    }
                }
                // Walks the slots from the top. An empty time counts as 2e17 seconds, so any run
                // beats it. At the first slot the new time beats, the entries from that slot down
                // move one place and the new "time,portrait,name" entry goes in. With
                // ViejaPOSICIONRANKING 3 and a time that beats slot 2, slot 3 takes the old slot 2
                // and slot 2 takes the new entry.
                for (int i = 1; i <= ViejaPOSICIONRANKING; i++)
                {
                    datoGuardado = PlayerPrefs.GetString("HighScore_" + MiNivelActual + "_Pos" + i);
                    if (datoGuardado.Split(',')[0].Length > 0)
                    {
                        HighScoreLevel = float.Parse(datoGuardado.Split(',')[0]);
                    }
                    else
                    {
                        HighScoreLevel = 2 * Mathf.Pow(10, 17);
                    }
                    if (TiempoNivel < HighScoreLevel)
                    {
                        for (int k = ViejaPOSICIONRANKING; k >= i; k--)
                        {
                            PlayerPrefs.SetString("HighScore_" + MiNivelActual + "_Pos" + k, PlayerPrefs.GetString("HighScore_" + MiNivelActual + "_Pos" + (k - 1)));
                        }                        
                        string datoAGuardar = TiempoNivel + "," + PlayerPrefs.GetInt("PlayerPortrait") + "," + PlayerPrefs.GetString("PlayerName");
                        PlayerPrefs.SetString("HighScore_" + MiNivelActual + "_Pos" + i, datoAGuardar);

                        POSICIONRANKING = i;
                        break;
                    }
                    
                }
                // Unlocks run before the result. ChckRequisitoPlatoNuevo returns true only after
                // DesbloqueoPLATOnum has raised fin, so fin ends up true either way.
                HabilitoSigNivel();
                if (!ChckRequisitoPlatoNuevo())
                {
                    fin = true;
                }
                // Reads slot 1 again, so the HUD shows the new best if this run took it.
                MejorTiempo = float.Parse(PlayerPrefs.GetString(highScoreKey).Split(',')[0]);
                MejorTiempoText.text = FormatTimer(MejorTiempo);
            }
            else
            {
                // School levels skip the ranking and show the lesson popup with its four ticks
                // instead.
                GameObject.Find("TxtNivelEscuela").GetComponent<Text>().text = "Lesson " + NombreEscena[3] +" APPROVED";
                GameObject.Find("PopUpEscuela").GetComponent<Animator>().SetTrigger("Visible");
                GameObject.Find("Tick1").GetComponent<AccionTick>().checkTick();
                GameObject.Find("Tick2").GetComponent<AccionTick>().checkTick();
                GameObject.Find("Tick3").GetComponent<AccionTick>().checkTick();
                GameObject.Find("Tick4").GetComponent<AccionTick>().checkTick();
                HabilitoSigNivel();
            }
        }
    }
    /// <summary>
    /// Crash sequence, guarded by muriendo so it runs once. It clears muerto, hides the HUD, stops
    /// the music and lava, empties fuel and lives, plays the explosion with camera shake and
    /// replaces the model with an electrocution or soot effect.
    /// </summary>
    IEnumerator Muerte()
    {
        if (!muriendo)
        {
            muerto = false;
            muriendo = true;
            //MUERO / APAGO COSAS
            ControlNiveles.GUIout();
            Currency.Curr.StartCoroutine("Salgo");
			Musica.GetComponent<AudioSource>().Stop();
            if (GameObject.Find("TRAMPA_LAVA") != null)
            {
                GameObject.Find("TRAMPA_LAVA").GetComponent<TrampaLava>().VelocidadSubida = 0;
            }
            combustible = 0;
            vidas = 0;
            
            ScriptSFX.SFX.PLAY(ExplosionAudioClip);
            Camera.main.GetComponent<camScript>().Tiemblo += 0.5f;
            Instantiate(NaveExplosion, transform.position, transform.rotation);
            if (electrocutado)
            {
                Transform instaElectrocutado = Instantiate(Electrocutado, transform.position, Quaternion.identity);
                instaElectrocutado.GetComponentInChildren<macacoElectrocutado>().MiColor = colorRayo;
            }
            else
            {
                Instantiate(Tiznado, transform.position, Quaternion.identity);
            }
            Destroy(modelo);
            Destroy(patas);
            Destroy(GameObject.Find("LINEA"));
            GetComponent<Rigidbody2D>().isKinematic = true;
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            //INSTANCIO DIVERSOS PEDACITOS DE NAVE DESTRUIDA
            int CantPiezas = Random.Range(4, 8);
            // Random.Range with ints excludes 8 and gives 4 to 7, and this loop is inclusive, so 5
            // to 8 pieces spawn; only the last has joda set.
            for (int i = 0;i <= CantPiezas;i++)
            {
                Transform instaPieza = Instantiate(PiezasExplosion, transform.position, Quaternion.identity);
                if ( i == CantPiezas)
                {
                    instaPieza.GetComponentInChildren<PiezasExplo>().joda = true;
                }
            }
            LowFuel.SetBool("Visible", false);
            LowFuelBar.SetBool("LowFuel", false);
            // After 1.5 s of scaled time, the next step depends on mode and checkpoint. Outside
            // DEMO with no checkpoint, the scene reloads, or with ADS the demo continue dialog
            // opens. With a checkpoint, ContinueOrNot is shown. DEMO always uses
            // ContinueOrNotDemo.
            yield return new WaitForSeconds(1.5f);

            if (!DEMO)
            {
                if (PlayerPrefs.GetFloat("checkpoint_x") == 0 && PlayerPrefs.GetFloat("checkpoint_y") == 0)
                {
                    if (!ADS)
                    {
                        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                    }
                    else
                    {
                        ControlNiveles.ContinueOrNotDemo();
                    }
                }
                else
                {
                    ControlNiveles.ContinueOrNot();
                }
            }
            else
            {
                ControlNiveles.ContinueOrNotDemo();
            }
        }
    }
    /// <summary>
    /// Formats seconds as minutes:seconds:hundredths, cutting off each part. 75.5 gives 1, 15 and
    /// 50, shown as "01:15:50".
    /// </summary>
    string FormatTimer(float tiempo)
    {
        float minutos = Mathf.Floor(tiempo / 60);
        float segundos = Mathf.Floor(tiempo % 60);
        float centesimas = Mathf.Floor((tiempo - minutos*60 - segundos) * 100);
        string resultado = minutos.ToString("00")+":"+segundos.ToString("00")+":"+centesimas.ToString("00");

        return resultado;
    }
    /// <summary>
    /// Opens the next level in the planet's flag string "P&lt;planet&gt;", where the character at
    /// index n is 't' once level n is open, and points NivelActual at it.
    /// </summary>
    void HabilitoSigNivel()
    {
        string numPlaneta = "" + NombreEscena[1];
        string numNivel = "" + NombreEscena[3];
        if(NombreEscena.Length>4)
        {
            numNivel+= NombreEscena[4];
        }
        string pilotista = PlayerPrefs.GetString("P" + numPlaneta);
        
        int sigNivel = int.Parse(numNivel) + 1;
        if (!DEMO)
        {
            // When the next index is past the string, the planet is done and the current level
            // moves to level 1 of the next planet, if there is one.
            if (sigNivel < pilotista.Length)
            {
                // For "P1N3", sigNivel is 4: character 4 becomes 't' and NivelActual becomes
                // "P1N4".
                pilotista = pilotista.Remove(sigNivel, 1);
                pilotista = pilotista.Insert(sigNivel, "t");
                PlayerPrefs.SetString("P" + numPlaneta, pilotista);
                PlayerPrefs.SetString("NivelActual", "P" + numPlaneta + "N" + sigNivel);
            }
            else if (int.Parse(numPlaneta) + 1 < PlayerPrefs.GetInt("TotalPlanetas"))
            {
                int sigPlaneta = int.Parse(numPlaneta) + 1;
                MiNivelActual = "P" + sigPlaneta + "N1";
                PlayerPrefs.SetString("NivelActual", MiNivelActual);
            }
        }
        else
        {
            // DEMO opens levels of planet 1 only, up to level 5. Finishing level 5 moves to P2N1
            // and opens the first two flags of P2.
            if (numPlaneta == "1")
            {
                if (sigNivel < 6)
                {
                    pilotista = pilotista.Remove(sigNivel, 1);
                    pilotista = pilotista.Insert(sigNivel, "t");
                    PlayerPrefs.SetString("P" + numPlaneta, pilotista);
                    PlayerPrefs.SetString("NivelActual", "P" + numPlaneta + "N" + sigNivel);
                }
                else
                {
                    MiNivelActual = "P2N1";
                    PlayerPrefs.SetString("NivelActual", MiNivelActual);
                    pilotista = PlayerPrefs.GetString("P2");
                    pilotista = pilotista.Remove(0, 2);
                    pilotista = pilotista.Insert(0, "tt");
                    PlayerPrefs.SetString("P2", pilotista);
                }
            }
        }
        // Finishing school level 4 opens the first two flags of the next planet and shows its
        // popup.
        if (escuelita)
        {
            if (numNivel == "4")
            {
                int sigPlaneta = int.Parse(numPlaneta) + 1;
                string pilotista2 = PlayerPrefs.GetString("P" + sigPlaneta);
                pilotista2 = pilotista2.Remove(0, 2);
                pilotista2 = pilotista2.Insert(0, "tt");
                PlayerPrefs.SetString("P" + sigPlaneta, pilotista2);
                ControlNiveles.NewPlanetPopup(sigPlaneta);
            }
        }
        else
        {
            // Finishing level 10 of a normal planet opens the next planet only while its first
            // flag is still 'f'. That first opening also grants 500 credits.
            if (numNivel == "10")
            {
                int sigPlaneta = int.Parse(numPlaneta) + 1;
                if (sigPlaneta < PlayerPrefs.GetInt("TotalPlanetas"))
                {
                    string pilotistaPE = PlayerPrefs.GetString("P" + sigPlaneta);
                    if (pilotistaPE[0] == 'f')
                    {
                        pilotistaPE = pilotistaPE.Remove(0, 2);
                        pilotistaPE = pilotistaPE.Insert(0, "tt");
                        PlayerPrefs.SetString("P" + sigPlaneta, pilotistaPE);
                        ControlNiveles.NewPlanetPopup(sigPlaneta);
                        Currency.Curr.SpaceCredit(500);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Called when a CAJA_SECRETO breaks. Only certain planet and level pairs unlock an entry; for
    /// example, planet 1 level 4 unlocks entry 6 of Pilotos.
    /// </summary>
    void ChckRequisitoCajaPlatoNuevo()
    {
        if (PntNum == "1")
        {
            if (lvlNum == "4")
            {
                DesbloqueoPLATOnum(6);
            }
            if (lvlNum == "8")
            {
                DesbloqueoPLATOnum(8);
            }
        }
        if(PntNum == "2")
        {
            if (lvlNum == "6")
            {
                DesbloqueoPLATOnum(11);
            }
            if (lvlNum == "13")
            {
                DesbloqueoPLATOnum(13);
            }
        }
        if(PntNum == "3")
        {
            if (lvlNum == "7")
            {
                DesbloqueoPLATOnum(21);
            }
            if (lvlNum == "13")
            {
                DesbloqueoPLATOnum(20);
            }
        }

    }
    /// <summary>
    /// Runs after each lamp breaks. An unlock happens on the break that brings a counter level with
    /// its total, and only on the listed levels.
    /// </summary>
    void ChckRequisitoLucesPlatoNuevo()
    {
        if(RotasLucesAmarillas == TotalLucesAmarillas)
        {
            if(PntNum == "2" && lvlNum == "13")
            {
                DesbloqueoPLATOnum(9);
            }
        }
        if (RotasLucesRojas == TotalLucesRojas)
        {
            if (PntNum == "3" && lvlNum == "12")
            {
                DesbloqueoPLATOnum(19);
            }
        }
    }
    /// <summary>
    /// Checks the unlocks earned on arrival. Some need first place in the ranking, some need a run
    /// finished with no stored checkpoint, and planet 3 levels 5 and 11 need both. Returns whether
    /// any unlock was attempted, new or not.
    /// </summary>
    bool ChckRequisitoPlatoNuevo()
    {
        bool conCheckpoint = true, desbloqueo = false;
        // conCheckpoint ends up false when no checkpoint is stored. The unlocks below that
        // test !conCheckpoint therefore need a run with no checkpoint saved.
        if(PlayerPrefs.GetFloat("checkpoint_x") == 0 && PlayerPrefs.GetFloat("checkpoint_y") == 0)
        {
            conCheckpoint = false;
        }
        if (POSICIONRANKING == 1)
        {
            if (PntNum == "1")
            {                
                if (lvlNum == "3")
                {
                    DesbloqueoPLATOnum(2);
                    desbloqueo = true;
                }
                else if (lvlNum == "15")
                {
                    DesbloqueoPLATOnum(16);
                    desbloqueo = true;
                }
            }
            else if (PntNum == "2")
            {
                if (lvlNum == "11")
                {
                    DesbloqueoPLATOnum(10);
                    desbloqueo = true;
                }
                else if (lvlNum == "15")
                {
                    DesbloqueoPLATOnum(17);
                    desbloqueo = true;
                }
            }
            if (PntNum == "3")
            {
                if (!conCheckpoint)
                {
                    if (lvlNum == "5")
                    {
                        DesbloqueoPLATOnum(14);
                        desbloqueo = true;
                    }
                    else if (lvlNum == "11")
                    {
                        DesbloqueoPLATOnum(15);
                        desbloqueo = true;
                    }
                }
                else if(lvlNum=="15")
                {
                    DesbloqueoPLATOnum(18);
                    desbloqueo = true;
                }
            }
        }
        if (!conCheckpoint)
        {
            if (PntNum == "1")
            {
                if (lvlNum == "8")
                {
                    DesbloqueoPLATOnum(5);
                    desbloqueo = true;
                }
                else if (lvlNum == "5")
                {
                    DesbloqueoPLATOnum(3);
                    desbloqueo = true;
                }
            }
            if (PntNum == "2")
            {
                if (lvlNum == "5")
                {
                    DesbloqueoPLATOnum(7);
                    desbloqueo = true;
                }
                else if (lvlNum == "8")
                {
                    DesbloqueoPLATOnum(12);
                    desbloqueo = true;
                }
            }
        }
        return desbloqueo;
    }
    /// <summary>
    /// Pilotos is a flag string in which the character at index n is 't' once entry n is unlocked.
    /// A new unlock sets it, stores NuevoPortrait and NUEVO_PLATO and shows the popup. In both
    /// branches fin is raised only after arrival.
    /// </summary>
    public void DesbloqueoPLATOnum(int NumPlato)
    {
        string plato = PlayerPrefs.GetString("Pilotos");
        if (plato[NumPlato] == 'f')
        {
            plato = plato.Remove(NumPlato, 1);
            plato = plato.Insert(NumPlato, "t");
            PlayerPrefs.SetString("Pilotos", plato);
            PlayerPrefs.SetInt("NuevoPortrait", NumPlato);
            PlayerPrefs.SetInt("NUEVO_PLATO", 1);
            ControlNiveles.MuestroPlatoNuevo();
            if (llegada)
            {
                fin = true;
            }
        }
        else
        {
            if (llegada)
            {
                fin = true;
            }
        }
    }
    /// <summary>
    /// Counts a medal for any top-three finish and reports an achievement when the running total is
    /// exactly 1, 5, 10, 20 or 40. A finish outside the top three reports the achievement for the
    /// current total again.
    /// </summary>
    void ChkAchievement()
    {
        print("\n***********CHK_ACHIEVEMENT!!!!!*********\n");
        if (!PlayerPrefs.HasKey("Medals"))
        {
            PlayerPrefs.SetInt("Medals",0);
        }
        int medallas = PlayerPrefs.GetInt("Medals");
        if (POSICIONRANKING <= 3)
        {
            medallas++;
            PlayerPrefs.SetInt("Medals",medallas);
        }
        switch (medallas)
        {
            case 1:
                MandoAchievement("ACHIEVEMENT_ID_1");
                break;
            case 5:
                MandoAchievement("ACHIEVEMENT_ID_5");
                break;
            case 10:
                MandoAchievement("ACHIEVEMENT_ID_10");
                break;
            case 20:
                MandoAchievement("ACHIEVEMENT_ID_20");
                break;
            case 40:
                MandoAchievement("ACHIEVEMENT_ID_40");
                break;
        }
    }
    /// <summary>
    /// Reports full progress only when the local Play Games user is signed in. Social.Active must
    /// be a PlayGamesPlatform, or the cast throws.
    /// </summary>
    void MandoAchievement(string AchId)
    {
        if (((PlayGamesPlatform)Social.Active).localUser.authenticated)
        {
            Social.ReportProgress(AchId, 100.0f, (bool succes) => {
                if (succes)
                {
                    Debug.Log("***GOOGLE ACHIEVEMENT!***");
                }
                else
                {
                    Debug.Log("***ERROR en google achievementes***");
                }
            });
        }
    }
    /// <summary>
    /// Opens the Play Games leaderboard UI for this level's ID.
    /// </summary>
    public void MuestroRanking()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(IDLeaderBoardActual);
    }
}

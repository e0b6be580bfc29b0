/*
 * Keeps the player's credit balance in the static SpaceCredits, saves it to PlayerPrefs under
 * "SpaceCredits", and drives its on-screen counter. Start registers the instance in Curr, loads or
 * seeds the balance and caches the text elements, after which other scripts change the balance
 * through Curr.SpaceCredit. Each accepted change starts AnimCredits, which counts the shown number
 * toward the new total and spawns a floating amount image. On each scene load the counter slides
 * in or out through Entro or Salgo.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Currency : MonoBehaviour {

    /// <summary>
    /// Static, so the balance is shared across scenes and instances; it is written back to
    /// PlayerPrefs after each accepted change.
    /// </summary>
    public static float SpaceCredits;

    /// <summary>
    /// Assigned in Start; other scripts reach the balance methods through it, so that Start must
    /// have run first.
    /// </summary>
    public static Currency Curr;

    public GameObject ImgTxt;
    Transform MiCanvas;
    Text CreditsTxt;
    Text CreditsAddedTxt;
    Vector2 ImgSize;
    Vector2 AmountPos;

    /// <summary>
    /// Anchored X of the counter when on screen (PosDentroX) and when parked off screen
    /// (PosFueraX).
    /// </summary>
    float PosDentroX = -110;
    float PosFueraX = 200;

    // Use this for initialization
    void Start()
    {
        Curr = this;

        CreditsTxt = GameObject.Find("CreditsTxt").GetComponent<Text>();
        CreditsAddedTxt = GameObject.Find("CreditsAddedTxt").GetComponent<Text>();
        MiCanvas = this.transform.FindChild("Canvas").transform;

        // Resting scale of the counter, which AnimCredits enlarges by 1.5 and eases back to.
        ImgSize = CreditsTxt.rectTransform.localScale;
        AmountPos = CreditsAddedTxt.rectTransform.anchoredPosition;

        CreditsAddedTxt.color = new Color(1, 1, 1, 0);

        if (PlayerPrefs.HasKey("SpaceCredits"))
        {
            SpaceCredits = PlayerPrefs.GetFloat("SpaceCredits");
        }
        else
        {
            SpaceCredits = 100;
            PlayerPrefs.SetFloat("SpaceCredits", SpaceCredits);
        }

        CreditsTxt.text = SpaceCredits.ToString();

        // The counter starts hidden everywhere except the main menu scene, where it appears at
        // once without sliding.
        GameObject.Find("CreditsTxt").SetActive(false);
        if (SceneManager.GetActiveScene().name == "MenuPrincipal")
        {
            CreditsTxt.gameObject.SetActive(true);
        }
    }

    void OnLevelWasLoaded(int level)
    {
        
        // Slides the counter in for the main menu, the plate selection scene and any scene whose
        // name contains "N" other than "RANKING"; every other scene slides it out.
        if (SceneManager.GetActiveScene().name == "MenuPrincipal" 
            || SceneManager.GetActiveScene().name == "MenuSeleccionPlato"
            || (SceneManager.GetActiveScene().name.Contains("N") && SceneManager.GetActiveScene().name != "RANKING") 
            
            )
        {
            StartCoroutine("Entro");
        }
        else
        {
            StartCoroutine("Salgo");
        }
        
    }


    IEnumerator Entro()
    {
        Vector2 posActual;
        // A hidden counter is first placed at the off-screen X so that it visibly slides in.
        if (!CreditsTxt.gameObject.activeSelf)
        {
            posActual = new Vector2(PosFueraX, CreditsTxt.rectTransform.anchoredPosition.y);
            CreditsTxt.rectTransform.anchoredPosition = posActual;
            CreditsTxt.gameObject.SetActive(true);
        }
        
        Vector2 posFinal = new Vector2(PosDentroX, CreditsTxt.rectTransform.anchoredPosition.y);
        float XActual = CreditsTxt.rectTransform.anchoredPosition.x;
        // Each frame closes 10% of the remaining gap: from 200 toward -110 the X goes 169, 141.1,
        // and so on until it rounds to -110, then it snaps exactly.
        while (Mathf.Round(XActual) != PosDentroX)
        {
            XActual = Mathf.Lerp(XActual, PosDentroX, 0.1f);
            posActual = new Vector2(XActual, CreditsTxt.rectTransform.anchoredPosition.y);

            CreditsTxt.rectTransform.anchoredPosition = posActual;
            yield return null;
        }
        CreditsTxt.rectTransform.anchoredPosition = posFinal;
    }
    public IEnumerator Salgo()
    {
        Vector2 posFinal = new Vector2(PosFueraX, CreditsTxt.rectTransform.anchoredPosition.y);
        float XActual = CreditsTxt.rectTransform.anchoredPosition.x;
        while (Mathf.Round(XActual) != PosFueraX)
        {
            XActual = Mathf.Lerp(XActual, PosFueraX, 0.1f);
            Vector2 posActual = new Vector2(XActual, CreditsTxt.rectTransform.anchoredPosition.y);

            CreditsTxt.rectTransform.anchoredPosition = posActual;
            yield return null;
        }
        CreditsTxt.rectTransform.anchoredPosition = posFinal;
        CreditsTxt.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
    }





    /// <summary>
    /// Positive amounts always go through; a negative one only if the balance stays at or above
    /// zero, so with 100 credits -100 is accepted and -150 returns false. Zero is rejected, and
    /// rejected calls change and save nothing.
    /// </summary>
    public bool SpaceCredit(float amount)
    {
        bool vale = false;
       
        if (amount > 0)
        {
            // The coroutine runs up to its first yield before the balance is updated, so
            // AnimCredits reads the old balance as its start and adds the amount itself.
            Curr.StartCoroutine("AnimCredits", amount);

            SpaceCredits += amount;
            vale = true;
        }
        else if (amount < 0 && SpaceCredits + amount >=0 )
        {
            Curr.StartCoroutine("AnimCredits", amount);

            SpaceCredits += amount;
            vale = true;
        }
        else
        {

        }
        if (vale)
        {
            PlayerPrefs.SetFloat("SpaceCredits", SpaceCredits);
        }
        return vale;
    }

    /// <summary>
    /// Same rules and effects as SpaceCredit, without reporting the result.
    /// </summary>
    public void SpaceCredit2(float amount)
    {
        bool vale = false;

        if (amount > 0)
        {
            Curr.StartCoroutine("AnimCredits", amount);

            SpaceCredits += amount;
            vale = true;
        }
        else if (amount < 0 && SpaceCredits + amount >= 0)
        {
            Curr.StartCoroutine("AnimCredits", amount);

            SpaceCredits += amount;
            vale = true;
        }
        else
        {

        }
        if (vale)
        {
            PlayerPrefs.SetFloat("SpaceCredits", SpaceCredits);
        }
    }

    /// <summary>
    /// With 100 credits and +500 the shown number goes 200, 280, 344 and so on while the enlarged
    /// text shrinks back, until it rounds to 600 and the exact total is written.
    /// </summary>
    IEnumerator AnimCredits(float amountAdded)
    {
        float CreditsNow = SpaceCredits;
        float CreditsFinal = SpaceCredits + amountAdded;

        CreditsTxt.rectTransform.localScale = ImgSize * 1.5f;
        ShowAmountImg(amountAdded);
        while (Mathf.Round(CreditsNow) != CreditsFinal)
        {
            CreditsNow = Mathf.Lerp(CreditsNow, CreditsFinal, 0.2f);
            CreditsTxt.text = Mathf.Round(CreditsNow).ToString();
            CreditsTxt.rectTransform.localScale = Vector2.Lerp(CreditsTxt.rectTransform.localScale, ImgSize, 0.2f);
            yield return null;
        }
        CreditsTxt.text = CreditsFinal.ToString();
    }
    IEnumerator ShowAmount(float amount)
    {
        Color miColor;
        CreditsAddedTxt.text = amount.ToString();
        CreditsAddedTxt.rectTransform.anchoredPosition = AmountPos;

        if (amount > 0)
        {
            miColor = Color.white;
            CreditsAddedTxt.text = "+" + amount.ToString();
        }
        else
        {
            miColor = Color.red;
            CreditsAddedTxt.text = amount.ToString();
        }
        miColor.a = 1;
        CreditsAddedTxt.color = miColor;

        Vector2 PosTxt = CreditsAddedTxt.rectTransform.anchoredPosition;
        while (Mathf.Round(miColor.a * 10) / 10 != 0)
        {
            miColor.a = Mathf.Lerp(miColor.a, 0, 0.1f);
            CreditsAddedTxt.color = miColor;
            PosTxt.y += 3;
            CreditsAddedTxt.rectTransform.anchoredPosition = PosTxt;
            yield return null;
        }
        miColor.a = 0;
        CreditsAddedTxt.color = miColor;

    }

    /// <summary>
    /// Spawns the ImgTxt prefab under the counter's canvas at half scale, 80 units above the
    /// anchor, and hands the amount to its ImgTxtCtrl.
    /// </summary>
    void ShowAmountImg(float amount)
    {
        Vector2 posIni = new Vector2(0, 80);
        ImgTxtCtrl imgTxtCtrl = Instantiate(ImgTxt).GetComponent<ImgTxtCtrl>();
        imgTxtCtrl.transform.SetParent(MiCanvas);
        imgTxtCtrl.GetComponent<RectTransform>().localScale = new Vector3(0.5f, 0.5f, 0.5f);
        imgTxtCtrl.GetComponent<RectTransform>().anchoredPosition = posIni;
        imgTxtCtrl.NumImg(amount.ToString());
        imgTxtCtrl.StartCoroutine("AnimNumImg", amount);
    }
}

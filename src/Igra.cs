/*
 * Builds and runs one round of a disc-drop game. Start sizes the board, walls and camera to the
 * drink count, lays out labelled cups and alternating peg rows, and puts the disc at a random x
 * above the top row. While the pointer is held after a press that did not land on the Panel UI,
 * and before the drop, Update slides the disc and its arrow to the touched x. Button drops the
 * disc on its first press, and Update then makes the camera chase it. Later presses show an
 * interstitial when a PlayerPrefs countdown has run out, or reload the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GoogleMobileAds.Api;

public class Igra : MonoBehaviour
{
    public GoogleAnalyticsV3 googleAnalytics;

    private string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    /// <summary>
    /// Set once an interstitial is shown, so later presses in this scene instance go straight to
    /// the reload.
    /// </summary>
    private bool adShow = false;
    private InterstitialAd interstitial;
    private AdRequest request;

    /// <summary>
    /// Fallback count used only when no DRINKS object exists; Start overwrites it otherwise.
    /// </summary>
    public int NUMBER_OF_DRINKS = 15;

    /// <summary>
    /// False until the first Button press; it gates the disc drag and the camera chase.
    /// </summary>
    private bool DROP = false;
    public Camera mainCamera;
    /// <summary>
    /// Starts true so nothing drags before the first press has been checked against the UI.
    /// </summary>
    private bool GUI_CLICK = true;
    /// <summary>
    /// Running x and y cursors for placing cups and pegs; pozicijaY keeps growing across all rows.
    /// </summary>
    private float pozicijaX;
    private float pozicijaY;

    // Use this for initialization
    void Start ()
    {
        // Counts scene starts down; a missing key reads as 0, so the first start stores -1 and an
        // ad becomes due at once.
        PlayerPrefs.SetInt("VUDrinkoCom", PlayerPrefs.GetInt("VUDrinkoCom") - 1);
        googleAnalytics.StartSession();
        // Log a screen view.
        googleAnalytics.LogScreen("DRINKO_" + Application.loadedLevelName);
        // Send all data gathered from the above commands to Google Analytics.
        googleAnalytics.DispatchHits();


        interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);


        Screen.orientation = ScreenOrientation.AutoRotation;
        GameObject.Find("Sound").GetComponent<SoundManager>().CheckZvuk();
        if (GameObject.Find("DRINKS"))
        {
            NUMBER_OF_DRINKS = GameObject.Find("DRINKS").GetComponent<DrinksObject>().GetNumberOfDrinks();
        }

        // Lets the disc pass through the board volume, so only pegs and walls stop it.
        Physics.IgnoreCollision(GameObject.Find("Tabla").GetComponent<Collider>(), GameObject.Find("DISK").GetComponent<Collider>());


        /**************** Tabla ***************/
        Vector3 skala = GameObject.Find("Tabla").transform.localScale;
        // Board spans N+2 units high and N deep; with N=15 it is scaled to 17 by 15.
        skala.y = NUMBER_OF_DRINKS + 2;
        skala.z = NUMBER_OF_DRINKS;
        GameObject.Find("Tabla").transform.localScale = skala;

        Vector3 pos = GameObject.Find("Tabla").transform.position;
        // Raising the centre by half the height (8.5 for N=15) puts its lower edge at y 0.
        pos.y = (NUMBER_OF_DRINKS + 2) / 2f;
        GameObject.Find("Tabla").transform.position = pos;


        /**************** Desna strana ***************/
        GameObject side1 = (GameObject)Instantiate(Resources.Load("Side"));
        skala = side1.transform.localScale;
        skala.y = NUMBER_OF_DRINKS + 2;
        side1.transform.localScale = skala;

        pos.x = pos.x + (NUMBER_OF_DRINKS / 2f);
        side1.transform.position = pos;


        /**************** Leva strana ***************/
        GameObject side2 = (GameObject)Instantiate(Resources.Load("Side"));
        // Reuses side1's adjusted scale, so both walls match.
        side2.transform.localScale = skala;

        pos.x = pos.x - (2 * NUMBER_OF_DRINKS / 2f);
        side2.transform.position = pos;

        /**************** Kamera ***************/
        Vector3 pozicijaKamere = mainCamera.transform.position;
        pozicijaKamere.y = skala.y / 2f;
        // Camera looks from half the height and N+7 units back: y 8.5, z -22 for N=15.
        pozicijaKamere.z = -skala.y - 5;
        mainCamera.transform.position = pozicijaKamere;


        /**************** Postavljanje GAZDE ***************/
        pozicijaX = -(NUMBER_OF_DRINKS - 1) / 2f;
        for (int i = 0; i < NUMBER_OF_DRINKS; i++)
        {
            GameObject gazda = (GameObject)Instantiate(Resources.Load("Casa"));
            // Button later finds cups by these casaN names, so the naming must stay in step with
            // it.
            gazda.name = "casa" + (i + 1);

            Vector3 g = gazda.transform.position;
            g.x = pozicijaX;
            pozicijaX++;
            gazda.transform.position = g;

            GameObject drinkName = (GameObject)Instantiate(Resources.Load("DrinkName"));
            drinkName.name = "drink";
            drinkName.transform.SetParent(gazda.transform);

            if (GameObject.Find("DRINKS"))
            {
                drinkName.GetComponent<EasyFontTextMesh>().Text = GameObject.Find("DRINKS").GetComponent<DrinksObject>().GetDrinkName(i);
            }

            // The label sits two units below its cup.
            g.y -= 2;
            drinkName.transform.position = g;
          
        }


        /**************** Postavljanje tabli i bodeva ***************/

        bool uzakRed = true;
        // N+2 rows alternate between N-1 pegs offset half a step and N pegs lined up with the
        // cups: -6.5..6.5 and -7..7 for N=15.
        for (int i = 0; i < NUMBER_OF_DRINKS + 2; i++)
        {
            /**************** Postavljanje tabli ***************/
            if (uzakRed)
            {
                pozicijaX = -NUMBER_OF_DRINKS / 2f + 1;
                for (int j = 0; j < NUMBER_OF_DRINKS - 1; j++)
                {
                    GameObject tabla = (GameObject)Instantiate(Resources.Load("Stub"));
                    tabla.transform.SetParent(GameObject.Find("Tabla").transform);
                    Vector3 posT = tabla.transform.position;
                    // Row height is added to the prefab's own spawn y, not set absolutely.
                    posT.y += pozicijaY;
                    posT.x = pozicijaX;
                    pozicijaX++;
                    tabla.transform.position = posT;
                  
                }
                uzakRed = false;
            }

            /**************** Postavljanje bodeva ***************/
            else
            {
                pozicijaX = -NUMBER_OF_DRINKS / 2f + 0.5f;
                for (int j = 0; j < NUMBER_OF_DRINKS; j++)
                {
                    GameObject bode = (GameObject)Instantiate(Resources.Load("Stub"));
                    bode.transform.SetParent(GameObject.Find("Tabla").transform);

                    Vector3 posT = bode.transform.position;
                    posT.y += pozicijaY;
                    posT.x = pozicijaX;
                    pozicijaX++;
                    bode.transform.position = posT;

                    if (j == 0)
                    {
                        // The leftmost peg of each full row gets an edge piece; the 180° turn
                        // about z around the peg moves its offset from (-0.5, -0.8, -0.5) to
                        // (+0.5, +0.8, -0.5).
                        GameObject Ivica = (GameObject)Instantiate(Resources.Load("Ivica"));
                        Vector3 posA = bode.transform.position;
                        posA.x -= 0.5f;
                        posA.y -= 0.8f;
                        posA.z -= 0.5f;
                        Ivica.transform.position = posA;
                        Ivica.transform.RotateAround(bode.transform.position, new Vector3(0f, 0f, 1.0f), 180);
                    }

                    // The rightmost peg gets the same piece without the turn.
                    if (j == NUMBER_OF_DRINKS - 1)
                    {
                        GameObject Ivica = (GameObject)Instantiate(Resources.Load("Ivica"));
                        Vector3 posA = bode.transform.position;
                        posA.x -= 0.5f;
                        posA.y -= 0.8f;
                        posA.z -= 0.5f;
                        Ivica.transform.position = posA;
                    }
                }
                uzakRed = true;
            }

            // Rows are 0.7 apart, so after N+2 rows pozicijaY is 0.7(N+2).
            pozicijaY = pozicijaY + 0.7f;

            // On the last row the disc is placed 1 above the top: y 12.9 and a random x in [-5, 5]
            // for N=15.
            if (i == NUMBER_OF_DRINKS + 1)
            {
                Debug.Log("POzic Z");
                Vector3 d = GameObject.Find("DISK").transform.position;
                d.x = Random.Range(-NUMBER_OF_DRINKS / 3f, NUMBER_OF_DRINKS / 3f);
                d.y = pozicijaY + 1f;
                GameObject.Find("DISK").transform.position = d;
            }
        }

        Vector3 pos1 = GameObject.Find("DISK").transform.position;
        pos1.y -= 0.5f;
        // The arrow marks the disc, half a unit below it.
        GameObject.Find("STRELA").transform.position = pos1;

    }
	

    /********************** GUI **********************/

    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        for (int i = 0; i < results.Count; i++)
        {
            if (results[i].gameObject.name.Equals("Panel"))
                return true;
        }
        return false;
    }

	// Update is called once per frame
	void Update ()
    {
        if(DROP)
        {
            Vector3 diskPos = GameObject.Find("DISK").transform.position;
            diskPos.y++;
            diskPos.z -= 5;

            // Each frame closes 10% of the gap to a point one up and five behind the disc, so the
            // follow speed depends on frame rate.
            mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, diskPos, 0.1f);
            mainCamera.transform.LookAt(GameObject.Find("DISK").transform.position);
        }
        

        /********************* MOUSE POSITION FOR STARTING GAME AND PUCALICA *****************/
        if (Input.GetMouseButtonDown(0))
        {
            // The result is fixed at press time and holds for the whole drag.
            if(IsPointerOverUIObject())
            {
                GUI_CLICK = true;
            }
            else
            {
                GUI_CLICK = false;
            }
        }
        

        if (Input.GetMouseButton(0) && !GUI_CLICK && !DROP)
        {
            // create a ray cast and set it to the mouses cursor position in game
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Only the hit's x is used; the disc keeps its height and depth.
            if (Physics.Raycast(ray, out hit))
            {
                Vector3 pozicija = hit.point;
                pozicija.y = GameObject.Find("DISK").transform.position.y;
                pozicija.z = GameObject.Find("DISK").transform.position.z;
                GameObject.Find("DISK").transform.position = pozicija;

                // Clamps x to the outermost cup columns: [-7, 7] for N=15.
                if (GameObject.Find("DISK").transform.position.x < -NUMBER_OF_DRINKS / 2f + 0.5f)
                {
                    Vector3 pozicijaMin = GameObject.Find("DISK").transform.position;
                    pozicijaMin.x = -NUMBER_OF_DRINKS / 2f + 0.5f;
                    GameObject.Find("DISK").transform.position = pozicijaMin;
                }
                else if (GameObject.Find("DISK").transform.position.x > NUMBER_OF_DRINKS / 2f - 0.5f)
                {
                    Vector3 pozicijaMax = GameObject.Find("DISK").transform.position;
                    pozicijaMax.x = NUMBER_OF_DRINKS / 2f - 0.5f;
                    GameObject.Find("DISK").transform.position = pozicijaMax;
                }

                Vector3 pos = GameObject.Find("DISK").transform.position;
                pos.y -= 0.5f;
                GameObject.Find("STRELA").transform.position = pos;
            }
        }
    }


    /// <summary>
    /// The first press drops the disc. After that, a press shows an ad if the countdown has
    /// expired and the ad has loaded. Otherwise it reloads the scene for a new round.
    /// </summary>
    public void Button()
    {
        GameObject.Find("Sound").GetComponent<SoundManager>().PlayClick();
        if (!DROP)
        {
            // Gravity is switched on here, so the physics engine drops the disc.
            GameObject.Find("DISK").GetComponent<Rigidbody>().useGravity = true;
            DROP = true;

            // Safe to destroy because Update stops dragging, and so stops touching the arrow, once
            // DROP is true.
            Destroy(GameObject.Find("STRELA"));

            GameObject.Find("Button").transform.Find("Text").GetComponent<Text>().text = "REPEAT";

            mainCamera.GetComponent<Glow11.Glow11>().enabled = false;
            Material mat = Resources.Load("DiscNew", typeof(Material)) as Material;
            GameObject.Find("DISK").GetComponent<MeshRenderer>().material = mat;
            mat = Resources.Load("CaseNotGlow", typeof(Material)) as Material;
            for (int i = 0; i < NUMBER_OF_DRINKS; i++)
            {
                // Relies on the casaN names from Start and a child called object_1 on each cup.
                GameObject.Find("casa" + (i + 1)).transform.Find("object_1").GetComponent<MeshRenderer>().material = mat;
            }
        }
        else if ((PlayerPrefs.GetInt("VUDrinkoCom") <= 0) && !adShow)
        {
            // If the ad has not loaded, this press reloads the scene. Once it has shown, adShow
            // sends later presses to the reload.
            if (interstitial.IsLoaded())
            {
                // Random.Range with ints excludes the upper bound, so the next ad is due after 5,
                // 6 or 7 more scene starts.
                PlayerPrefs.SetInt("VUDrinkoCom", Random.Range(5, 8));
                   adShow = true;
                interstitial.Show();
            }
            else
            {
                // Reloading creates a new instance whose Start decrements the countdown again.
                StartCoroutine(PromenaScene("Igra"));
            }
        }
       else
        {
            StartCoroutine(PromenaScene("Igra"));
        }
    }

    public void Back()
    {
        GameObject.Find("Sound").GetComponent<SoundManager>().PlayClick();
        // PromenaScene here plays no click, so each caller plays it first.
        StartCoroutine(PromenaScene("Podesavanje"));
    }


    IEnumerator PromenaScene(string naziv)
    {
        Application.LoadLevelAsync(naziv);
        yield return null;
    }

    public void CallSoundChange()
    {
        GameObject.Find("Sound").GetComponent<SoundManager>().ChangeZvuk();
    }

    void OnDestroy()
    {
        // Releases the interstitial created in Start.
        interstitial.Destroy();
    }
}

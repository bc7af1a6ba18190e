/*
 * Drives a physics disk that wins once it stays inside a "DETEKTOR" trigger for over one second.
 * On a win it freezes the "DISK" object, sets the button label to REPEAT, plays the win sound and
 * shows "DrinkUp" text below the chosen glass. It also turns on the camera glow, swaps the glass
 * material, hides every other glass's drink and tips the chosen drink. Trigger callbacks set the
 * shared enter, timeEnter and casa state, and FixedUpdate reads it. Collisions play sounds and
 * kick the disk randomly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Disk : MonoBehaviour
{
    /// <summary>
    /// Pulse state for the "DrinkUp" text: size starts at 0.35, and direction is +1 or -1.
    /// </summary>
    bool animate = false;
    float charSize = 0.35f;
    int direction = 1;

    bool enter = false;
    /// <summary>
    /// Set on the win so the win block runs at most once.
    /// </summary>
    bool END = false;
    float timeEnter;

    GameObject casa;

    void Start()
    {
    }

    void FixedUpdate()
    {
        if(enter && END == false)
        {
            // Seconds since the disk entered; leaving resets enter, so only an uninterrupted stay
            // over 1 second counts.
            float trenutno = (Time.time - timeEnter);
            Debug.Log("TIme: " + trenutno);
            if(trenutno > 1)
            {
                GameObject.Find("DISK").GetComponent<Rigidbody>().isKinematic = true;
                END = true;
                enter = false;

                GameObject.Find("Button").transform.Find("Text").GetComponent<Text>().text = "REPEAT";

                GameObject.Find("Sound").GetComponent<SoundManager>().PlayWin();

                Vector3 pozicija = GameObject.Find("DrinkUp").transform.position;
                // Keeps DrinkUp's z and moves it to the glass's x, 3 units below the glass.
                pozicija.x = casa.transform.position.x;
                pozicija.y = casa.transform.position.y - 3;
                GameObject.Find("DrinkUp").transform.position = pozicija;

                GameObject.Find("DrinkUp").GetComponent<MeshRenderer>().enabled = true;

                GameObject.Find("Main Camera").GetComponent<Glow11.Glow11>().enabled = true;

                Material newMat=Resources.Load("CaseGlow",typeof(Material)) as Material;
                casa.transform.Find("object_1").GetComponent<MeshRenderer>().material=newMat;

                animate = true;

                // Glasses are looked up as casa1 to casaN, with N taken from the Igra component on
                // "KONTROLER".
                for(int j = 0; j < GameObject.Find("KONTROLER").GetComponent<Igra>().NUMBER_OF_DRINKS; j++)
                {
                    if(GameObject.Find("casa" + (j+1)) !=  casa)
                    {
                        GameObject.Find("casa" + (j+1)).transform.Find("drink").GetComponent<MeshRenderer>().enabled = false;
                    }
                }

                Transform source = casa.transform.Find("drink").transform;
                casa.transform.Find("drink").transform.Rotate(0, 0, -90);

                Transform dest = casa.transform.Find("drink").transform;

                casa.transform.Find("drink").transform.rotation = Quaternion.Lerp(source.rotation, dest.rotation, Time.time * 0.1f);

                Vector3 stari = casa.transform.Find("drink").transform.position;
                stari.y += 0.1f;
                casa.transform.Find("drink").transform.position  = Vector3.Lerp(casa.transform.Find("drink").transform.position, stari, 0.1f);
            }
        }
        if(animate)
        {
            // Direction flips only after a bound is passed, so the size steps once beyond the
            // range before turning back.
            if(charSize > 0.45f || charSize < 0.35f)
            {
                direction = -direction;
            }
            if(direction > 0)
                charSize += 0.01f;
            else
                charSize -= 0.01f;
    
            GameObject.Find("DrinkUp").GetComponent<EasyFontTextMesh>().Size = charSize;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag.Equals("Casa"))
        {
            GameObject.Find("Sound").GetComponent<SoundManager>().PlayGlass();
        }
        if(other.gameObject.tag.Equals("Stub"))
        {
            GameObject.Find("Sound").GetComponent<SoundManager>().PlayPoll();
        }
        // Every collision adds an impulse of up to 10 units in a random direction in the XY plane.
        GetComponent<Rigidbody>().AddForce(Random.insideUnitCircle * 10, ForceMode.Impulse);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="DETEKTOR")
        {
            Debug.Log("ULAZ");
            this.enter = true;
            timeEnter = Time.time;
            // The glass is the detector's parent object.
            casa = other.gameObject.transform.parent.gameObject;
        }   
    }

    void OnTriggerExit(Collider other)
    {
        if(other.tag == "DETEKTOR")
        {
            Debug.Log("IZLAZ");
            this.enter = false;
        }
    }
}

/*
 * Collects the drink list when Save is called and serves it to other scripts. Save reads the count
 * from the "drinkNum" text and the names from the input fields of "drink1" to "drinkN". The
 * getters return what the last Save stored, and the names are null until Save runs. GetDrinkName
 * shortens one name for display.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DrinksObject : MonoBehaviour
{
    string[] pica;
    int NUMBER_OF_DRINKS = 5;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Save()
    {
        // int.Parse throws if the text is not a whole number.
        NUMBER_OF_DRINKS = int.Parse(GameObject.Find("drinkNum").GetComponent<Text>().text);
        pica = new string[NUMBER_OF_DRINKS];
        for(int i = 0; i < NUMBER_OF_DRINKS; i++)
        {
            pica[i] = GameObject.Find("drink" + (i+1)).transform.Find("InputField").transform.Find("Text").GetComponent<Text>().text;
            Debug.Log(pica[i]);
        }
        Debug.Log("DR " + NUMBER_OF_DRINKS);
    }

    public int GetNumberOfDrinks()
    {
        return NUMBER_OF_DRINKS;
    }

    public string[] GetNameOfDrinks()
    {
        return this.pica;
    }

    /// <summary>
    /// Keeps at most 5 characters of each of the first two space-separated words on separate lines,
    /// e.g. "Blue Lagoon Mix" gives "Blue\nLagoo". A one-word name is cut to 5 characters, so
    /// "Margarita" gives "Marga" and "Rum" stays "Rum".
    /// </summary>
    public string GetDrinkName(int i)
    {
        string pice = this.pica[i];
        string tekst = string.Empty;

        string[] words = pice.Split(' ');

        if(words.Length >= 2)
        {
            if(words[0].Length >= 5)
            {
                tekst += words[0].Substring(0, 5);
            }
            else
            {
                tekst += words[0];
            }
            tekst += "\n";
            if(words[1].Length >= 5)
            {
                tekst += words[1].Substring(0, 5);
            }
            else
            {
                tekst += words[1];
            }
        }
        else
        {
            if(this.pica[i].Length >= 5)
            {
                tekst += this.pica[i].Substring(0, 5);
            }
            else{tekst = this.pica[i];}
        }

        return tekst;
    }
}
